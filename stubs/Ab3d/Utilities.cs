// Stand-in for Ab3d.PowerToys mouse events on 3D objects (Ab3d.Utilities.EventManager3D,
// VisualEventSource3D, LineSelectorData; Ab3d.Common.EventManager3D event args) and the wireframe
// factory (Ab3d.Models). Plain: the manager keeps the registered sources; no hit testing is done.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Ab3d.Cameras;
using Ab3d.Common.EventManager3D;
using Ab3d.Visuals;

namespace Ab3d.Common.EventManager3D
{
    public class Mouse3DEventArgs : EventArgs
    {
        public object HitObject { get; set; }
        public RayMeshGeometry3DHitTestResult RayHitResult { get; set; }
        public MouseEventArgs MouseData { get; set; }
    }

    public class MouseButton3DEventArgs : Mouse3DEventArgs
    {
        public new MouseButtonEventArgs MouseData { get; set; }
    }

    public delegate void Mouse3DEventHandler(object sender, Mouse3DEventArgs e);
    public delegate void MouseButton3DEventHandler(object sender, MouseButton3DEventArgs e);
}

namespace Ab3d.Utilities
{
    public class VisualEventSource3D
    {
        public VisualEventSource3D(ModelVisual3D targetVisual3D)
        {
            TargetVisual3D = targetVisual3D;
        }

        public ModelVisual3D TargetVisual3D { get; set; }

        public event Mouse3DEventHandler MouseEnter;
        public event Mouse3DEventHandler MouseLeave;
        public event Mouse3DEventHandler MouseMove;
        public event MouseButton3DEventHandler MouseDown;
        public event MouseButton3DEventHandler MouseUp;

        /// <summary>
        /// These raisers are internal, so handlers attached from outside this assembly run only if
        /// code in this assembly calls them; in Ab3d.PowerToys the EventManager3D raises these
        /// events as the mouse moves over or clicks the target visual.
        /// </summary>
        internal void RaiseMouseEnter(Mouse3DEventArgs e) => MouseEnter?.Invoke(this, e);
        internal void RaiseMouseLeave(Mouse3DEventArgs e) => MouseLeave?.Invoke(this, e);
        internal void RaiseMouseMove(Mouse3DEventArgs e) => MouseMove?.Invoke(this, e);
        internal void RaiseMouseDown(MouseButton3DEventArgs e) => MouseDown?.Invoke(this, e);
        internal void RaiseMouseUp(MouseButton3DEventArgs e) => MouseUp?.Invoke(this, e);
    }

    public class EventManager3D
    {
        private readonly List<VisualEventSource3D> eventSources = new();

        public EventManager3D(Viewport3D targetViewport3D)
        {
            TargetViewport3D = targetViewport3D;
        }

        public Viewport3D TargetViewport3D { get; }

        public IReadOnlyList<VisualEventSource3D> EventSources => eventSources;

        public void RegisterEventSource3D(VisualEventSource3D eventSource3D)
        {
            if (eventSource3D != null && !eventSources.Contains(eventSource3D)) eventSources.Add(eventSource3D);
        }

        public bool RemoveEventSource3D(VisualEventSource3D eventSource3D) => eventSources.Remove(eventSource3D);
    }

    /// <summary>Keeps a line and the camera it is seen through, for picking the line.</summary>
    public class LineSelectorData
    {
        public LineSelectorData(LineVisual3D lineVisual3D, BaseCamera camera, bool adjustLineDistanceWithLineThickness)
        {
            LineVisual3D = lineVisual3D;
            Camera = camera;
            AdjustLineDistanceWithLineThickness = adjustLineDistanceWithLineThickness;
        }

        public LineVisual3D LineVisual3D { get; }
        public BaseCamera Camera { get; }
        public bool AdjustLineDistanceWithLineThickness { get; }
    }
}

namespace Ab3d.Models
{
    public static class WireframeFactory
    {
        /// <summary>Plain: gives the mesh back with a material of the line colour.</summary>
        public static GeometryModel3D CreateWireframe(MeshGeometry3D mesh, double thickness, Color lineColor, Viewport3D parentViewport3D)
        {
            if (mesh == null) return null;
            // The thickness and parentViewport3D arguments are ignored, so the result is a filled
            // mesh rather than lines of the given thickness.
            return new GeometryModel3D(mesh, new EmissiveMaterial(new SolidColorBrush(lineColor)));
        }
    }
}

namespace Ab3d.Controls
{
    /// <summary>Stand-in for the mouse camera controller: it keeps its camera and can be switched off through IsEnabled.</summary>
    public class MouseCameraController : System.Windows.FrameworkElement
    {
        public BaseCamera TargetCamera { get; set; }
        public System.Windows.FrameworkElement EventsSourceElement { get; set; }
    }
}
