/*
 * Serves as a status with no behaviour of its own: every override, including entering and leaving
 * the status, has an empty body, so mouse, camera and key events reach it and produce no changes.
 */
using System.Windows.Input;

namespace WpfApp.Model.Blast.Status;

public class FreeCam : Status
{
    /// <summary>
    /// Entering or leaving this status changes nothing in the blast or its visuals.
    /// </summary>
    public override void AfterBeMainStatus(Blast blast)
    {
    }

    public override void BeforeLeaveMainStatus(Blast blast)
    {
    }

    public override void Camera1_PreviewCameraChanged(object sender, Ab3d.Common.Cameras.PreviewCameraChangedRoutedEventArgs e)
    {
    }

    public override void KeyDownY(object data)
    {
        
    }

    public override void KeyDownZ(object data)
    {
       
        
    }

    public override void MainViewport_MouseMove(object sender, MouseEventArgs e, object data = null)
    {
        
    }

    public override void ViewportBorder_MouseDown(object sender, MouseButtonEventArgs e, object data = null)
    {
        
    }

    public override void ViewportBorder_MouseUp(object sender, MouseButtonEventArgs e, object data = null)
    {
        
    }

    public override void VisualEventSource3D_MouseDown(object sender, Ab3d.Common.EventManager3D.MouseButton3DEventArgs e, object data = null)
    {
        
    }

    public override void VisualEventSource3D_MouseEnter(object sender, Ab3d.Common.EventManager3D.Mouse3DEventArgs e, object data = null)
    {
        
    }

    public override void VisualEventSource3D_MouseLeave(object sender, Ab3d.Common.EventManager3D.Mouse3DEventArgs e, object data = null)
    {
        
    }

    public override void VisualEventSource3D_MouseMove(object sender, Ab3d.Common.EventManager3D.Mouse3DEventArgs e, object data = null)
    {
        
    }

    public override void VisualEventSource3D_MouseUp(object sender, Ab3d.Common.EventManager3D.MouseButton3DEventArgs e, object data = null)
    {
        
    }
}
