using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using Ab3d.Common.EventManager3D;
using Ab3d.Visuals;
using WpfApp.Util;

namespace WpfApp.Model.Blast.Status;

/// <summary>
/// Base of the path modes: a left press on a borehole starts a ghost line that follows the mouse;
/// moving onto another borehole with the button down hands both holes to GhostLineChangeHole and
/// goes on from the new hole, so one drag can join several holes. Releasing the button ends it.
/// </summary>
public abstract class GhostLine : Status
{
    private Borehole.Borehole holeFrom;
    private LineVisual3D ghostLineVisual;

    public abstract void GhostLineChangeHole(Borehole.Borehole holeFrom, Borehole.Borehole holeTo, Blast blast);

    public override void VisualEventSource3D_MouseDown(object sender, MouseButton3DEventArgs e, object data = null)
    {
        if (e.MouseData?.ChangedButton != MouseButton.Left || data is not Blast blast || e.HitObject is not TubeLineVisual3D shape) return;

        holeFrom = blast.Boreholes.FirstOrDefault(hole => hole.Ab3dVisual == shape);
        if (holeFrom == null) return;

        ghostLineVisual = new LineVisual3D
        {
            StartPosition = holeFrom.StartPosition,
            EndPosition = holeFrom.StartPosition,
            LineColor = (blast.Configuration?.ColorGhostLine ?? System.Windows.Media.Colors.Pink.ToString()).ToColor(),
            LineThickness = 2
        };
        blast.GetXaml?.Invoke()?.MainModelVisual3D.Children.Add(ghostLineVisual);
        // The camera stays still while a line is dragged.
        var controller = blast.GetXaml?.Invoke()?.MouseCameraController1;
        if (controller != null) controller.IsEnabled = false;
    }

    public override void MainViewport_MouseMove(object sender, MouseEventArgs e, object data = null)
    {
        if (ghostLineVisual != null && data is Blast blast && blast.Configuration != null)
        {
            ghostLineVisual.EndPosition = blast.Configuration.LastMouseMovePosition;
        }
    }

    public override void VisualEventSource3D_MouseMove(object sender, Mouse3DEventArgs e, object data = null)
    {
        if (holeFrom == null || data is not Blast blast || e.HitObject is not TubeLineVisual3D shape) return;
        if (e.MouseData != null && e.MouseData.LeftButton != MouseButtonState.Pressed) return;

        var holeTo = blast.Boreholes.FirstOrDefault(hole => hole.Ab3dVisual == shape);
        if (holeTo == null || holeTo == holeFrom) return;

        GhostLineChangeHole(holeFrom, holeTo, blast);
        holeFrom = holeTo;
        if (ghostLineVisual != null) ghostLineVisual.StartPosition = holeTo.StartPosition;
    }

    public override void ViewportBorder_MouseUp(object sender, MouseButtonEventArgs e, object data = null)
    {
        if (e.ChangedButton != MouseButton.Left) return;
        var blast = data as Blast;
        if (ghostLineVisual != null) blast?.GetXaml?.Invoke()?.MainModelVisual3D.Children.Remove(ghostLineVisual);
        ghostLineVisual = null;
        holeFrom = null;
        var controller = blast?.GetXaml?.Invoke()?.MouseCameraController1;
        if (controller != null) controller.IsEnabled = true;
    }
}
