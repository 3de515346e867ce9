/*
 * Holds the values of the drag-and-connect dialog in its own fields rather than reading them live
 * from the configuration. LoadDeafultData copies them in from the configuration. The visibility
 * setters also act on the scene, so loading applies those settings too. Apply,
 * DeactivateNonConnected and ClearAllDragConnections hand their work to the blast's AddDragPath
 * mode, which is looked up again on each use.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using WpfApp.Model.Blast;
using WpfApp.Model.Blast.Status;

namespace WpfApp.View.DragConnection
{
    /// <summary>
    /// State of the drag &amp; connect dialog, shared with the AddDragPath mode.
    /// </summary>
    public class DragConnectionViewModel : INotifyPropertyChanged
    {
        private readonly Func<Blast> getBlast;

        public DragConnectionViewModel(Func<Blast> getBlast)
        {
            this.getBlast = getBlast;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// There is no equality check, so PropertyChanged is raised on every set, even when the
        /// value does not change.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// This is null when there is no blast or when the entry is not an AddDragPath.
        /// </summary>
        private AddDragPath AddDragPath => getBlast()?.DictStatus[typeof(AddDragPath)] as AddDragPath;

        private int startTime;
        /// <summary>Time of the first hole of a new drag path.</summary>
        public int StartTime { get => startTime; set => Set(ref startTime, value); }

        private int delay;
        /// <summary>Delay of a new drag connection.</summary>
        public int Delay { get => delay; set => Set(ref delay, value); }

        /// <summary>
        /// The interval is 10 until LoadDeafultData copies it from the configuration.
        /// </summary>
        private int isolines = 10;
        /// <summary>Interval between isolines.</summary>
        public int Isolines { get => isolines; set => Set(ref isolines, value); }

        private int nonConnectedHoles;
        public int NonConnectedHoles { get => nonConnectedHoles; set => Set(ref nonConnectedHoles, value); }

        private bool isOpen;
        public bool IsOpen { get => isOpen; set => Set(ref isOpen, value); }

        private bool showIsolines;
        public bool ShowIsolines
        {
            get => showIsolines;
            set
            {
                Set(ref showIsolines, value);
                AddDragPath?.SetVisibilityIsolines(value);
            }
        }

        private bool showBoreholeNumber = true;
        public bool ShowBoreholeNumber
        {
            get => showBoreholeNumber;
            set
            {
                Set(ref showBoreholeNumber, value);
                getBlast()?.SetVisibilityForNumber(value);
            }
        }

        private bool showBoreholeLabel = true;
        public bool ShowBoreholeLabel
        {
            get => showBoreholeLabel;
            set
            {
                Set(ref showBoreholeLabel, value);
                getBlast()?.SetVisibilityForLabel(value);
            }
        }

        /// <summary>
        /// Takes the dialog's values from the configuration.
        /// </summary>
        public void LoadDeafultData()
        {
            var configuration = getBlast()?.Configuration;
            if (configuration == null) return;
            // StartTime is not loaded and keeps its current value; the three visibility
            // assignments below also update the scene through their setters.
            Delay = configuration.DelayDefault;
            Isolines = configuration.IsolinesInterval;
            ShowIsolines = configuration.ShowIsolines;
            ShowBoreholeNumber = configuration.ShowNumber;
            ShowBoreholeLabel = configuration.ShowLabel;
        }

        public void Apply()
        {
            if (getBlast() is Blast blast) AddDragPath?.ApplyDragPathToBoreholes(blast);
        }

        public void DeactivateNonConnected()
        {
            if (getBlast() is Blast blast) AddDragPath?.DeactivateNonConnectedBoreholes(blast);
        }

        /// <summary>
        /// Removes every drag connection; all holes count as not connected afterwards.
        /// </summary>
        public void ClearAllDragConnections()
        {
            // The method needs both a blast and the mode, and does nothing without either.
            if (getBlast() is not Blast blast || AddDragPath == null) return;
            AddDragPath.DeleteAllDragConnections(blast);
            // Each hole's flag is recomputed from the mode rather than just set to false.
            blast.Boreholes.ForEach(hole => hole.IsConnected = AddDragPath.HoleHasConnection(hole.Id));
            // With 12 holes and none connected, this gives 12.
            NonConnectedHoles = blast.Boreholes.Count(hole => !hole.IsConnected);
        }
    }
}
