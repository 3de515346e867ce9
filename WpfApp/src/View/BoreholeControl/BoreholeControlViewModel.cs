/*
 * Backs the borehole control window. Each property reads the blast's configuration through
 * getBlast on every access, and falls back to a fixed default when there is no blast or
 * configuration. Each setter writes back to the configuration, applies any visibility change to
 * the scene, and then raises PropertyChanged with its own name. Because the getters read live
 * values, the window shows another blast's settings only after a change notification.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using WpfApp.Model.Blast;
using WpfApp.Model.Blast.Status;

namespace WpfApp.View.BoreholeControl
{
    /// <summary>
    /// Settings of the borehole control window; each change goes into the blast's configuration
    /// and to the scene.
    /// </summary>
    public class BoreholeControlViewModel : INotifyPropertyChanged
    {
        private readonly Func<Blast> getBlast;

        public BoreholeControlViewModel(Func<Blast> getBlast)
        {
            this.getBlast = getBlast;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is evaluated on each access and is null when getBlast returns no blast.
        /// </summary>
        private Model.Blast.Configuration.Configuration Configuration => getBlast()?.Configuration;

        /// <summary>
        /// CallerMemberName fills in the name of the calling property, so each setter just calls
        /// Changed().
        /// </summary>
        private void Changed([CallerMemberName] string name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        /// <summary>
        /// A factor: the size of a text is the camera distance times this.
        /// </summary>
        public double FontSize
        {
            // With the 0.005 default, text at a camera distance of 1000 is 5 units high.
            get => Configuration?.DefaultFontSize ?? 0.005;
            set
            {
                if (Configuration != null) Configuration.DefaultFontSize = value;
                // The notification is raised even without a configuration, in which case the
                // getter returns the default again and the window shows it.
                Changed();
            }
        }

        public int IsolinesInterval
        {
            // The interval is only stored here; no isolines are redrawn by this setter.
            get => Configuration?.IsolinesInterval ?? 10;
            set
            {
                if (Configuration != null) Configuration.IsolinesInterval = value;
                Changed();
            }
        }

        public bool ShowNumber
        {
            get => Configuration?.ShowNumber ?? true;
            set
            {
                if (Configuration != null) Configuration.ShowNumber = value;
                // The scene is updated even when there is no configuration to store the value in.
                getBlast()?.SetVisibilityForNumber(value);
                Changed();
            }
        }

        public bool ShowLabel
        {
            get => Configuration?.ShowLabel ?? true;
            set
            {
                if (Configuration != null) Configuration.ShowLabel = value;
                getBlast()?.SetVisibilityForLabel(value);
                Changed();
            }
        }

        public bool ShowTiming
        {
            get => Configuration?.ShowTiming ?? true;
            set
            {
                if (Configuration != null) Configuration.ShowTiming = value;
                getBlast()?.ShowHideBoreHolesTimming(value);
                Changed();
            }
        }

        public bool ShowConnection
        {
            get => Configuration?.ShowConnection ?? false;
            set
            {
                if (Configuration != null) Configuration.ShowConnection = value;
                // The null-conditional skips the lookup when there is no blast; connection lines
                // and group names are switched together.
                if (getBlast()?.DictStatus[typeof(AddPath)] is AddPath addPath) addPath.SetVisibilityConnections(value);
                getBlast()?.SetVisibilityForGroupName(value);
                Changed();
            }
        }

        public bool ShowDragConnection
        {
            get => Configuration?.ShowDragConnection ?? false;
            set
            {
                if (Configuration != null) Configuration.ShowDragConnection = value;
                getBlast()?.SetVisibilityFordDragConnections(value);
                Changed();
            }
        }

        public bool ShowIsolines
        {
            get => Configuration?.ShowIsolines ?? false;
            set
            {
                if (Configuration != null) Configuration.ShowIsolines = value;
                // Only the isolines' visibility changes here; their interval is left alone.
                if (getBlast()?.DictStatus[typeof(AddDragPath)] is AddDragPath addDragPath) addDragPath.SetVisibilityIsolines(value);
                Changed();
            }
        }
    }
}
