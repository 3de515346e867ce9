// Stand-in for Ab3d.PowerToys visuals (Ab3d.Visuals) and line caps (Ab3d.Common.Models). Plain: each
// visual keeps its settings as a ModelVisual3D and draws nothing; the tube tells when its geometry changes.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Ab3d.Cameras;

namespace Ab3d.Common.Models
{
    public enum LineCap { None, Flat, Square, Round, Triangle, ArrowAnchor }
}

namespace Ab3d.Visuals
{
    /// <summary>
    /// Visuals in this stub only keep their properties and add no Model3D content, so nothing is
    /// drawn. PowerToys visuals build their geometry from these settings.
    /// </summary>
    public abstract class BaseVisual3D : ModelVisual3D
    {
        public bool IsVisible { get; set; } = true;

        /// <summary>Raised when a position or size of the visual's geometry changes.</summary>
        public event EventHandler GeometryChanged;

        protected void OnGeometryChanged() => GeometryChanged?.Invoke(this, EventArgs.Empty);
    }

    public class TubeLineVisual3D : BaseVisual3D
    {
        public static readonly DependencyProperty RadiusProperty =
            DependencyProperty.Register(nameof(Radius), typeof(double), typeof(TubeLineVisual3D), new PropertyMetadata(1d, (visual, _) => ((TubeLineVisual3D)visual).OnGeometryChanged()));

        private Point3D startPosition, endPosition;

        public double Radius { get => (double)GetValue(RadiusProperty); set => SetValue(RadiusProperty, value); }
        public Point3D StartPosition { get => startPosition; set { if (startPosition == value) return; startPosition = value; OnGeometryChanged(); } }
        public Point3D EndPosition { get => endPosition; set { if (endPosition == value) return; endPosition = value; OnGeometryChanged(); } }
        public int Segments { get; set; } = 30;
        public Material Material { get; set; }
    }

    public class LineVisual3D : BaseVisual3D
    {
        public Point3D StartPosition { get; set; }
        public Point3D EndPosition { get; set; }
        public Color LineColor { get; set; } = Colors.Black;
        public double LineThickness { get; set; } = 1;
        public Ab3d.Common.Models.LineCap StartLineCap { get; set; }
        public Ab3d.Common.Models.LineCap EndLineCap { get; set; }
    }

    public class LineArcVisual3D : BaseVisual3D
    {
        public Point3D CircleCenterPosition { get; set; }
        public Vector3D CircleNormal { get; set; } = new Vector3D(0, 1, 0);
        public double Radius { get; set; } = 1;
        public double StartAngle { get; set; }
        public double EndAngle { get; set; } = 360;
        public int Segments { get; set; } = 30;
        public Color LineColor { get; set; } = Colors.Black;
    }

    public class TextBlockVisual3D : BaseVisual3D
    {
        public Point3D Position { get; set; }
        public string Text { get; set; }
        public double FontSize { get; set; }
        public Size Size { get; set; }
        public Thickness TextPadding { get; set; }
        public Brush Background { get; set; }
        public Brush Foreground { get; set; }
        public bool IsTwoSidedText { get; set; }
        public Vector3D TextDirection { get; set; } = new Vector3D(1, 0, 0);
        public Vector3D UpDirection { get; set; } = new Vector3D(0, 1, 0);

        /// <summary>Turns the text so that it lies in the camera's plane.</summary>
        public void AlignWithCamera(BaseCamera camera)
        {
            if (camera == null) return;
            camera.GetCameraPlaneOrientation(out _, out var width, out var height);
            TextDirection = width;
            UpDirection = height;
        }
    }
}
