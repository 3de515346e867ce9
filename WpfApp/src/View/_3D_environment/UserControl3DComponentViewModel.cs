/*
 * Owns the Blast behind one 3D view and relays the view's input to it. Each mouse handler projects
 * the cursor onto the XZ plane with MouseOperations, and when a point is found, stores that point
 * and the screen point for its event kind in the configuration. It then passes the event to the
 * current Status. Key and camera events go straight to the Status. Loading raises a notification
 * for binding.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Ab3d.Common.Cameras;
using WpfApp.Model.Blast;
using WpfApp.Util.ImportExport;
using WpfApp.Util.Mathes;

namespace WpfApp.View._3D_environment
{
    /// <summary>
    /// Holds the blast of the 3D view and hands the view's events to its current edit mode, after
    /// keeping the mouse position on the ground plane in the configuration.
    /// </summary>
    public class UserControl3DComponentViewModel : INotifyPropertyChanged
    {
        private readonly UserControl3DComponent view;
        /// <summary>
        /// This optional callback is set by the view; while it is null, no position text is shown.
        /// </summary>
        private Action<string> setTextWithMouseMovePosition;

        public UserControl3DComponentViewModel(UserControl3DComponent view)
        {
            this.view = view;
            // Blast is given a function returning the view, so it reaches the viewport and camera
            // only when it needs them.
            Blast = new Blast(() => this.view);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Blast Blast { get; }

        private bool loading;

        /// <summary>
        /// True while the isolines are being computed.
        /// </summary>
        public bool Loading
        {
            get => loading;
            set
            {
                loading = value;
                // The notification is raised on every set.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Loading)));
            }
        }

        public void SetActionSetTextWithMouseMovePosition(Action<string> action)
        {
            setTextWithMouseMovePosition = action;
        }

        public void ImportHoleJson(string path)
        {
            // The view is centred only when the import reports success.
            if (Import.ImportJson(path, Blast))
            {
                Blast.Configuration?.CameraConfiguration?.CenterView(Blast);
            }
        }

        /// <summary>
        /// Keeps where the mouse is on the ground, in the model's base and on the screen; a
        /// position that cannot be found keeps the last one.
        /// </summary>
        private System.Windows.Media.Media3D.Point3D? MousePositionOnGround(MouseEventArgs e, out System.Windows.Point screenPosition)
        {
            // The screen point is measured relative to the viewport.
            screenPosition = e.GetPosition(view.MainViewport);
            var (found, _, position) = MouseOperations.GetMousePositionOnXZPlane(screenPosition, view.Camera1);
            // The middle value is discarded; null means no point on the plane was found.
            return found ? position : null;
        }

        public void MainViewport_MouseMove(object sender, MouseEventArgs e)
        {
            var position = MousePositionOnGround(e, out var screenPosition);
            // Both a point and a configuration are needed; otherwise the previously stored
            // positions stay.
            if (position != null && Blast.Configuration != null)
            {
                Blast.Configuration.LastMouseMovePosition = position.Value;
                Blast.Configuration.LastMouseMovePositionScreen = screenPosition;
                // Two decimals are shown, e.g. 12.345 appears as "12.35".
                setTextWithMouseMovePosition?.Invoke($"X: {position.Value.X:0.00}  Y: {position.Value.Y:0.00}");
            }
            // The event reaches the mode even when no point was found, so modes work from the
            // stored last positions.
            Blast.Status?.MainViewport_MouseMoveGeneral(sender, e, Blast);
        }

        public void ViewportBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The view takes keyboard focus, so that key presses after a click reach
            // Component3D_KeyDown.
            view.Focus();
            var position = MousePositionOnGround(e, out var screenPosition);
            if (position != null && Blast.Configuration != null)
            {
                Blast.Configuration.LastMouseDownPosition = position.Value;
                Blast.Configuration.LastMouseDownPositionScreen = screenPosition;
            }
            Blast.Status?.ViewportBorder_MouseDownGeneral(sender, e, Blast);
        }

        public void ViewportBorder_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var position = MousePositionOnGround(e, out var screenPosition);
            if (position != null && Blast.Configuration != null)
            {
                Blast.Configuration.LastMouseUpPosition = position.Value;
                Blast.Configuration.LastMouseUpPositionScreen = screenPosition;
            }
            Blast.Status?.ViewportBorder_MouseUpGeneral(sender, e, Blast);
        }

        public void Component3D_KeyDown(object sender, KeyEventArgs e)
        {
            Blast.Status?.Component3D_KeyDown(sender, e, Blast);
        }

        public void Camera1_PreviewCameraChanged(object sender, PreviewCameraChangedRoutedEventArgs e)
        {
            Blast.Status?.Camera1_PreviewCameraChangedGeneral(sender, e, Blast);
        }
    }
}
