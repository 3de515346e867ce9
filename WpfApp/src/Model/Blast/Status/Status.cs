/*
 * Abstract base for editor modes. Its public "General" handlers take viewport, camera and
 * 3D-object events, apply shared behaviour, and then forward to the abstract per-mode handlers.
 * Camera changes are filtered by setting Handled for out-of-range values. A heading change hides
 * all texts and hands their restoration to a Stoplight. A right click on a borehole removes its
 * path connections, and Ctrl+right also deletes the borehole with an undo backup. Subclasses also
 * implement the hooks run when a mode stops or becomes the blast's main status.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using Ab3d.Cameras;
using Ab3d.Common.Cameras;
using Ab3d.Common.EventManager3D;
using WpfApp.Util;
using WpfApp.Util.Stoplight;
using WpfApp.Util.UndoRedo;
using Ab3d.Visuals;

namespace WpfApp.Model.Blast.Status;

public abstract class Status : KeyboardEvents
{
    private readonly Stoplight stoplightCameraChangeHeading = new();

    public Status()
    {
    }

    #region Visual3D Events

    /// <summary>
    /// Setting e.Handled to true rejects the proposed camera change. The derived handler is still
    /// called afterwards, whether or not the change was rejected.
    /// </summary>
    public void Camera1_PreviewCameraChangedGeneral(object sender, PreviewCameraChangedRoutedEventArgs e,
        Blast blast = null)
    {
        switch (e.Property.Name)
        {
            case "Attitude":
                // |v+90| > 0 holds for every value except -90, so in 2D view every attitude but
                // -90 is blocked. For example, -90 passes and -45 is rejected. A missing
                // configuration counts as 2D view.
                e.Handled = Math.Abs((double)e.NewValue + 90) > 0 &&
                            (blast?.Configuration?.CameraConfiguration?.View2D ?? true);
                break;
            case "Offset":
                var vector3D = (Vector3D)e.NewValue;
                // Each offset component is limited to ±4000, so for example (4001, 0, 0) is
                // rejected.
                e.Handled = Math.Abs(vector3D.X) > 4000 || Math.Abs(vector3D.Y) > 4000 ||
                            Math.Abs(vector3D.Z) > 4000;
                break;
            case "CameraWidth":
                var cameraWidth = (double)e.NewValue;
                // The width must fall between 1 and 5000: 0.5 and 6000 are both rejected.
                e.Handled = Math.Abs(cameraWidth) is > 5000 or < 1;
                break;
            case "Heading":
                // All texts are hidden while the heading changes. The callbacks given to the
                // Stoplight restore each text group from the configuration and refresh the
                // camera-dependent lists, and the Stoplight, given 100, decides when they run.
                blast?.SetVisibilityForAllTexts(false);
                stoplightCameraChangeHeading.StartOperation(null, () =>
                {
                    if (blast?.Configuration != null)
                    {
                        blast.ShowHideBoreHolesTimming(blast.Configuration.ShowTiming);
                        blast.SetVisibilityForNumber(blast.Configuration.ShowNumber);
                        blast.SetVisibilityForLabel(blast.Configuration.ShowLabel);
                        blast.SetVisibilityFordDragConnections(blast.Configuration.ShowDragConnection);
                        blast.SetVisibilityForGroupName(blast.Configuration.ShowConnection);
                    }
                }, () => { blast?.UpdateListsDueCameraChange(); }, 100);
                break;
        }

        Camera1_PreviewCameraChanged(sender, e);
    }

    public void MainViewport_MouseMoveGeneral(object sender, MouseEventArgs e, object data = null)
    {
        MainViewport_MouseMove(sender, e, data);
    }

    public void ViewportBorder_MouseDownGeneral(object sender, MouseButtonEventArgs e, object data = null)
    {
        ViewportBorder_MouseDown(sender, e, data);
    }

    public void ViewportBorder_MouseUpGeneral(object sender, MouseButtonEventArgs e, object data = null)
    {
        ViewportBorder_MouseUp(sender, e, data);
    }

    // Boreholes
    public void VisualEventSource3D_MouseUpGeneral(object sender, MouseButton3DEventArgs e, object data = null)
    {
        VisualEventSource3D_MouseUp(sender, e, data);
    }

    public void VisualEventSource3D_MouseDownGeneral(object sender, MouseButton3DEventArgs e, object data = null)
    {
        // Hits on anything other than a TubeLineVisual3D return early, so the derived handler is
        // not called for them.
        if (e.HitObject is not TubeLineVisual3D myShape) return;

        // Ctrl+right click removes the borehole's connections in both path modes and then deletes
        // the borehole.
        if (e.MouseData.ChangedButton == MouseButton.Right &&
            IsCtrlPressed() &&
            data is Blast blast)
        {
            var borehole =
                blast.Boreholes.FirstOrDefault(hole => hole.Ab3dVisual == myShape);
            if (borehole != null)
            {
                DeleteConnections(blast, borehole);
                DeleteBoreholes(blast, borehole);
            }
        }

        // This check also matches Ctrl+right clicks, so it runs after the block above on the same
        // click. It removes connections only for the path mode that is currently active.
        if (e.MouseData.ChangedButton == MouseButton.Right &&
            data is Blast blast1)
        {
            var borehole =
                blast1.Boreholes.FirstOrDefault(hole => hole.Ab3dVisual == myShape);
            if (borehole != null)
            {
                if (blast1.Status is AddPath addPath) addPath.DeleteConnectionsFromHole(borehole);
                if (blast1.Status is AddDragPath addDragPath) addDragPath.DeleteConnectionsFromHole(borehole);
            }
        }

        VisualEventSource3D_MouseDown(sender, e, data);
    }

    /// <summary>
    /// Clears the hole's connections in both AddPath and AddDragPath, whatever mode is active. The
    /// indexer throws KeyNotFoundException if either mode is missing from DictStatus.
    /// </summary>
    public void DeleteConnections(Blast blast, Borehole.Borehole first)
    {
        var status = (AddPath)blast.DictStatus[typeof(AddPath)];
        var dragStatus = (AddDragPath)blast.DictStatus[typeof(AddDragPath)];

        status.DeleteConnectionsFromHole(first);
        dragStatus.DeleteConnectionsFromHole(first);
    }


    /// <summary>
    /// Deletion happens only outside AddDragPath mode. A backup holding a copy of the borehole and
    /// its delete/add actions is recorded before DeleteMe so the step can be undone. Drag
    /// connections are rebuilt only when they are shown and at least 3 boreholes are counted.
    /// </summary>
    public static void DeleteBoreholes(Blast blast, Borehole.Borehole first)
    {
        if (first == null) return;

        // A new AddDragPath is created only to get its type as the dictionary key.
        var dragStatus = (AddDragPath)blast.DictStatus[new AddDragPath().GetType()];
        if (blast.Status is not AddDragPath)
        {
            blast.Caretaker.Backup(blast, new()
            {
                (first.GetCopy(), first.ActionsDictionary[MementoActions.DeleteBorehole],
                    first.ActionsDictionary[MementoActions.AddBorehole])
            }, false);
            first.DeleteMe();

            if (blast.Configuration is { ShowDragConnection: true } && blast.Boreholes.Count >= 3)
            {
                dragStatus.RecreateConnections(blast);
            }
        }
    }

    public void VisualEventSource3D_MouseLeaveGeneral(object sender, Mouse3DEventArgs e, object data = null)
    {
        VisualEventSource3D_MouseLeave(sender, e, data);
    }

    public void VisualEventSource3D_MouseMoveGeneral(object sender, Mouse3DEventArgs e, object data = null)
    {
        VisualEventSource3D_MouseMove(sender, e, data);
    }

    public void VisualEventSource3D_MouseEnterGeneral(object sender, Mouse3DEventArgs e, object data = null)
    {
        VisualEventSource3D_MouseEnter(sender, e, data);
    }

    /// <summary>
    /// The abstract handlers below receive each event after the matching General method has run.
    /// </summary>
    public abstract void Camera1_PreviewCameraChanged(object sender, PreviewCameraChangedRoutedEventArgs e);
    public abstract void MainViewport_MouseMove(object sender, MouseEventArgs e, object data = null);
    public abstract void ViewportBorder_MouseDown(object sender, MouseButtonEventArgs e, object data = null);
    public abstract void ViewportBorder_MouseUp(object sender, MouseButtonEventArgs e, object data = null);
    public abstract void VisualEventSource3D_MouseUp(object sender, MouseButton3DEventArgs e, object data = null);
    public abstract void VisualEventSource3D_MouseDown(object sender, MouseButton3DEventArgs e, object data = null);
    public abstract void VisualEventSource3D_MouseMove(object sender, Mouse3DEventArgs e, object data = null);
    public abstract void VisualEventSource3D_MouseLeave(object sender, Mouse3DEventArgs e, object data = null);
    public abstract void VisualEventSource3D_MouseEnter(object sender, Mouse3DEventArgs e, object data = null);

    #endregion

    #region Abstract methods

    /// <summary>
    /// Run on a mode as it stops being the blast's main status; AfterBeMainStatus runs when a mode
    /// becomes it.
    /// </summary>
    public abstract void BeforeLeaveMainStatus(Blast blast);
    public abstract void AfterBeMainStatus(Blast blast);

    #endregion
}
