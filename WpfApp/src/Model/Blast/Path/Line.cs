/*
 * Wraps an Ab3d LineVisual3D as a _3DObject drawn from StartPosition to EndPosition. RegisterMe
 * rebuilds the visual through UpdateMyShape and adds it to the blast's main model visual, but only
 * when that visual can be reached. DeleteMe removes the visual and unregisters its event source.
 * Each UpdateMyShape call replaces Ab3dVisual and LineSelectorData, while one VisualEventSource3D
 * object is kept and pointed at the newest visual.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Ab3d.Cameras;
using Ab3d.Common.EventManager3D;
using Ab3d.DirectX.Controls;
using Ab3d.DirectX.Models;
using Ab3d.Utilities;
using Ab3d.Visuals;
using WpfApp.Model._3D_environment;
using WpfApp.Model.Blast.Configuration;
using WpfApp.Model.Blast.Path;
using WpfApp.Util;
using Vector3 = SharpDX.Vector3;

namespace WpfApp.Model.Blast.Path;

public class Line : _3DObject
{

    public Line(Func<Blast> GetBlast) : base(GetBlast)
    {
    }

    // Model Shape
    public LineSelectorData LineSelectorData;

    public Point3D StartPosition { get; set; }

    public Point3D EndPosition { get; set; }
    private readonly double _selectedLineThickness = 2;

    /// <summary>
    /// Every step is null-conditional, so a missing blast or view makes this a no-op.
    /// </summary>
    public override void DeleteMe()
    {
        var blast = GetBlast?.Invoke();
        var modelVisual3D = blast?.GetXaml.Invoke().MainModelVisual3D;
        modelVisual3D?.Children.Remove(Ab3dVisual);
        blast?.EventManager3D?.RemoveEventSource3D(VisualEventSource3D);
    }


    public override void FillActionsDictionary()
    {
        return;
    }

    public override _3DObject RegisterMe()
    {
        var blast = GetBlast?.Invoke();
        var modelVisual3D = blast?.GetXaml.Invoke().MainModelVisual3D;

        // With no model visual the shape is not rebuilt and nothing is added; this is still
        // returned.
        if (modelVisual3D != null)
        {

            UpdateMyShape();

            modelVisual3D?.Children.Add(Ab3dVisual);
        }

        return this;
    }

    /// <summary>
    /// Each material falls back to a fixed colour when the blast or its configuration is null.
    /// </summary>
    public override void UpdateMaterial()
    {
        NormalMaterial = new DiffuseMaterial(
            new SolidColorBrush(GetBlast.Invoke()?.Configuration?.Color1ProductionBorehole.ToColor() ?? Colors.Gray));
        MouseMoveMaterial = new DiffuseMaterial(
            new SolidColorBrush(GetBlast.Invoke()?.Configuration?.Color2ProductionBorehole.ToColor() ??
                                Colors.Pink));
        SelectedMaterial = new DiffuseMaterial(
            new SolidColorBrush(GetBlast.Invoke()?.Configuration?.Color3ProductionBorehole.ToColor() ?? Colors.Red));
    }

    public override void UpdateMyShape()
    {
        // The line colour comes from the first project base colour and the thickness from the
        // fixed field; Path.Color can later overwrite LineColor on this visual.
        Ab3dVisual = new LineVisual3D()
        {
            StartPosition = StartPosition,
            EndPosition = EndPosition,
            EndLineCap = Ab3d.Common.Models.LineCap.Square,
            LineColor = StaticUtilities.ProjectBaseColors[0],
            LineThickness = _selectedLineThickness,
        };

        // Unlike DeleteMe and RegisterMe, this call expects GetBlast to return a blast with a
        // view.
        LineSelectorData = new LineSelectorData(Ab3dVisual as LineVisual3D, GetBlast.Invoke().GetXaml.Invoke().Camera1, true);

        // The first call creates the event source, and later calls only retarget it to the new
        // visual.
        if (VisualEventSource3D == null)
        {
            VisualEventSource3D = new VisualEventSource3D(Ab3dVisual);
        }
        else
        {
            VisualEventSource3D.TargetVisual3D = Ab3dVisual;
        }
    }

    public override void VisualEventSource3D_MouseEnter(object sender, Mouse3DEventArgs e)
    {
    }

    public override void VisualEventSource3D_MouseMove(object sender, Mouse3DEventArgs e)
    {
    }
}
