/*
 * Handles deleting boreholes with the mouse. Only the two 3D mouse-button handlers do anything:
 * each maps the clicked TubeLineVisual3D back to a borehole by its Ab3dVisual. A right-button
 * press removes the borehole and then its connections, and a left-button release removes only the
 * connections.
 */
using System.Windows.Input;
using WpfApp.Model.Blast.Path;

namespace WpfApp.Model.Blast.Status;

public class DeleteBorehole : Status
{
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

    /// <summary>
    /// Only hits on a TubeLineVisual3D count; any other hit object returns early.
    /// </summary>
    public override void VisualEventSource3D_MouseDown(object sender, Ab3d.Common.EventManager3D.MouseButton3DEventArgs e, object data = null)
    {
        if (e.MouseData.ChangedButton == MouseButton.Right && data is Blast blast)
        {
            var myShape = e.HitObject as Ab3d.Visuals.TubeLineVisual3D;
            if (myShape == null)
            {
                return;
            }

            // If no borehole owns the clicked visual, null is passed to both delete calls.
            Borehole.Borehole borehole = blast.Boreholes.FirstOrDefault(hole => hole.Ab3dVisual == myShape);
            
            // The borehole is deleted before its connections.
            DeleteBoreholes(blast, borehole);
            DeleteConnections(blast, borehole);
        }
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

    /// <summary>
    /// On a left-button release the borehole stays in place and only DeleteConnections runs for it.
    /// </summary>
    public override void VisualEventSource3D_MouseUp(object sender, Ab3d.Common.EventManager3D.MouseButton3DEventArgs e, object data = null)
    {
        if (e.MouseData.ChangedButton == MouseButton.Left && data is Blast blast)
        {
            var myShape = e.HitObject as Ab3d.Visuals.TubeLineVisual3D;
            if (myShape == null)
            {
                return;
            }
            Borehole.Borehole borehole = blast.Boreholes.FirstOrDefault(hole => hole.Ab3dVisual == myShape);
            DeleteConnections(blast, borehole);
        }
    }
}
