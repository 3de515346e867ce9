/*
 * Lets the user drag a borehole to a new place with the left mouse button. A press on a
 * TubeLineVisual3D stores the shape and its start point and turns off the camera controller. Mouse
 * moves then drag the shape, and the release records an undo entry, restores the labels and
 * re-enables the camera. After every left release, path and drag-path connections are rebuilt from
 * the new positions. The shape field links these handlers and is cleared only when the release
 * finds its borehole.
 */
using System.Windows.Input;
using Ab3d.Visuals;
using System.Windows.Media.Media3D;
using WpfApp.Model.Blast.Path;
using WpfApp.Util.UndoRedo;

namespace WpfApp.Model.Blast.Status;

public class MoveBorehole : Status
{
    /// <summary>
    /// Holds the tube picked on mouse-down; it stays null outside a drag, so mouse moves do
    /// nothing.
    /// </summary>
    private TubeLineVisual3D shape;
    private Point3D position = new Point3D();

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
        if(shape != null && data is Blast blast && e.LeftButton == MouseButtonState.Pressed)
        {
            if(blast != null)
                if (blast.Configuration != null)
                {
                    shape.StartPosition = blast.Configuration.LastMouseMovePosition;
                    // The tube is redrawn one unit long along +Z from the cursor point, for
                    // example a cursor at (5, 3, 0) gives an end point of (5, 3, 1).
                    shape.EndPosition = new Point3D(shape.StartPosition.X, shape.StartPosition.Y, shape.StartPosition.Z + 1);
                }
        }
    }

    public override void ViewportBorder_MouseDown(object sender, MouseButtonEventArgs e, object data = null)
    {

        
        // Labels of the dragged hole are hidden during the drag and shown again on release
        // according to the configuration.
        if (e.ChangedButton == MouseButton.Left && data is Blast blast)
        {
            var borehole = blast.Boreholes
                .FirstOrDefault(hole => hole.Ab3dVisual == shape);

          

             borehole?.LabelHole?.NumberBoreholeInstanceTextUp?.Hide();
             borehole?.LabelHole?.LabelBoreholeInstanceTextUp?.Hide();
             borehole?.LabelHole?.TimingInstanceTextDown?.Hide();
        }
    }

    public override void ViewportBorder_MouseUp(object sender, MouseButtonEventArgs e, object data = null)
    {
        if (e.ChangedButton == MouseButton.Left && data is Blast blast)
        {

            var statusDragPath = (AddDragPath)blast.DictStatus[new AddDragPath().GetType()];
            var statusAddPath = (AddPath)blast.DictStatus[new AddPath().GetType()];

            Borehole.Borehole borehole = blast.Boreholes.FirstOrDefault(hole => hole.Ab3dVisual == shape);
            if (borehole != null)
            {
                // The entry holds the start point, the new point (or the start point when
                // Configuration is null), the diameter visual and the Id; the same MoveBorehole
                // action is used for undo and redo.
                blast.Caretaker.Backup(blast,
                    BackupActions: new()
                    {
                        ((position, blast.Configuration?.LastMouseMovePosition ?? position, borehole.DiameterVisual, borehole.Id),
                            borehole.ActionsDictionary[MementoActions.MoveBorehole], borehole.ActionsDictionary[MementoActions.MoveBorehole]),
                    }, false);
                borehole.LabelHole?.UpdatePositionRotationLabel();

                if (blast.Configuration.ShowNumber)
                {
                    borehole.LabelHole?.NumberBoreholeInstanceTextUp?.Show();

                }

                if (blast.Configuration.ShowLabel)
                {
                    borehole.LabelHole?.LabelBoreholeInstanceTextUp?.Show();

                }

                if (blast.Configuration.ShowTiming)
                {
                    borehole?.LabelHole?.TimingInstanceTextDown?.Show();
                }
                       
               
                shape = null;
                // Camera control comes back only when the dragged borehole is found.
                blast.GetXaml().MouseCameraController1.IsEnabled = true;
            }
            
            // Runs even without a drag, so connection lines and drag connections are refreshed on
            // every left-button release.
            statusAddPath.UpdatePathConections(blast);
            
            statusDragPath.RecreateConnections(blast);
                
            if (blast.Configuration != null)
            {
                statusDragPath.SetVisibilityDragConnections(blast.Configuration.ShowDragConnection);
            }

        }
    }

    public override void VisualEventSource3D_MouseDown(object sender, Ab3d.Common.EventManager3D.MouseButton3DEventArgs e, object data = null)
    {
        if (e.MouseData.ChangedButton == MouseButton.Left && data is Blast blast)
        {
            var myShape = e.HitObject as TubeLineVisual3D;
            if (myShape == null)
            {
                return;
            }
           
            // The start point is saved before the drag begins so the backup can return the hole to
            // it.
            position = myShape.StartPosition;
            shape = myShape;

            

            blast.GetXaml().MouseCameraController1.IsEnabled = false;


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

    public override void VisualEventSource3D_MouseUp(object sender, Ab3d.Common.EventManager3D.MouseButton3DEventArgs e, object data = null)
    {
    }
}
