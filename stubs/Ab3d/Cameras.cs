// Stand-in for Ab3d.PowerToys cameras (Ab3d.Cameras.TargetPositionCamera) and the camera-change event
// (Ab3d.Common.Cameras). The camera keeps heading, attitude, bank, distance, offset and target and
// computes its position and orientation from them (Y up, heading 0 and attitude 0 look along -Z).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using Ab3d.Common.Cameras;

namespace Ab3d.Common.Cameras
{
    public class PreviewCameraChangedRoutedEventArgs : RoutedEventArgs
    {
        public PreviewCameraChangedRoutedEventArgs(DependencyProperty property, object oldValue, object newValue)
        {
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public DependencyProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public delegate void PreviewCameraChangedRoutedEventHandler(object sender, PreviewCameraChangedRoutedEventArgs e);
}

namespace Ab3d.Cameras
{
    public abstract class BaseCamera : FrameworkElement
    {
        public Viewport3D TargetViewport3D { get; set; }

        /// <summary>Raised before a camera property changes; a handler that sets Handled keeps the old value.</summary>
        public event PreviewCameraChangedRoutedEventHandler PreviewCameraChanged;

        protected static object CoerceWithPreview(DependencyObject d, DependencyProperty property, object baseValue)
        {
            var camera = (BaseCamera)d;
            var oldValue = d.GetValue(property);
            if (Equals(oldValue, baseValue) || camera.PreviewCameraChanged == null) return baseValue;
            var args = new PreviewCameraChangedRoutedEventArgs(property, oldValue, baseValue);
            camera.PreviewCameraChanged(camera, args);
            return args.Handled ? oldValue : baseValue;
        }

        public abstract Point3D GetCameraPosition();

        /// <summary>Gives the looking direction, the right (width) direction and the up (height) direction.</summary>
        public abstract void GetCameraPlaneOrientation(out Vector3D planeNormalVector3D, out Vector3D widthVector3D, out Vector3D heightVector3D);
    }

    /// <summary>
    /// This stub only computes position and orientation from its properties and never assigns a
    /// camera to TargetViewport3D. The PowerToys TargetPositionCamera, by contrast, creates and
    /// updates the WPF camera of that viewport.
    /// </summary>
    public class TargetPositionCamera : BaseCamera
    {
        private static DependencyProperty Register(string name, Type type, object defaultValue) =>
            DependencyProperty.Register(name, type, typeof(TargetPositionCamera),
                new PropertyMetadata(defaultValue, null, (d, v) => CoerceWithPreview(d, Lookup(name), v)));

        private static readonly Dictionary<string, DependencyProperty> properties = new();
        private static DependencyProperty Lookup(string name) => properties[name];
        private static DependencyProperty Keep(DependencyProperty property) { properties[property.Name] = property; return property; }

        public static readonly DependencyProperty HeadingProperty = Keep(Register(nameof(Heading), typeof(double), 0d));
        public static readonly DependencyProperty AttitudeProperty = Keep(Register(nameof(Attitude), typeof(double), 0d));
        public static readonly DependencyProperty BankProperty = Keep(Register(nameof(Bank), typeof(double), 0d));
        public static readonly DependencyProperty DistanceProperty = Keep(Register(nameof(Distance), typeof(double), 10d));
        public static readonly DependencyProperty CameraWidthProperty = Keep(Register(nameof(CameraWidth), typeof(double), 100d));
        public static readonly DependencyProperty OffsetProperty = Keep(Register(nameof(Offset), typeof(Vector3D), new Vector3D()));
        public static readonly DependencyProperty TargetPositionProperty = Keep(Register(nameof(TargetPosition), typeof(Point3D), new Point3D()));

        public double Heading { get => (double)GetValue(HeadingProperty); set => SetValue(HeadingProperty, value); }
        public double Attitude { get => (double)GetValue(AttitudeProperty); set => SetValue(AttitudeProperty, value); }
        public double Bank { get => (double)GetValue(BankProperty); set => SetValue(BankProperty, value); }
        public double Distance { get => (double)GetValue(DistanceProperty); set => SetValue(DistanceProperty, value); }
        public double CameraWidth { get => (double)GetValue(CameraWidthProperty); set => SetValue(CameraWidthProperty, value); }
        public Vector3D Offset { get => (Vector3D)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
        public Point3D TargetPosition { get => (Point3D)GetValue(TargetPositionProperty); set => SetValue(TargetPositionProperty, value); }

        public double FieldOfView { get; set; } = 45;

        private Matrix3D Rotation()
        {
            var matrix = new Matrix3D();
            matrix.Rotate(new Quaternion(new Vector3D(0, 0, -1), Bank));
            matrix.Rotate(new Quaternion(new Vector3D(1, 0, 0), Attitude));
            matrix.Rotate(new Quaternion(new Vector3D(0, 1, 0), Heading));
            return matrix;
        }

        public override void GetCameraPlaneOrientation(out Vector3D planeNormalVector3D, out Vector3D widthVector3D, out Vector3D heightVector3D)
        {
            var rotation = Rotation();
            planeNormalVector3D = rotation.Transform(new Vector3D(0, 0, -1));
            widthVector3D = rotation.Transform(new Vector3D(1, 0, 0));
            heightVector3D = rotation.Transform(new Vector3D(0, 1, 0));
        }

        public override Point3D GetCameraPosition()
        {
            GetCameraPlaneOrientation(out var lookDirection, out _, out _);
            return TargetPosition + Offset - lookDirection * Distance;
        }

        /// <summary>Centres the target on the points and sets the distance so that their extent fits the field of view.</summary>
        public void FitIntoView(List<Point3D> positions, bool adjustTargetPosition, double adjustmentFactor, bool waitUntilCameraIsValid)
        {
            if (positions == null || positions.Count == 0) return;
            var bounds = new Rect3D(positions[0], new Size3D());
            positions.Skip(1).ToList().ForEach(p => bounds.Union(p));
            if (adjustTargetPosition)
            {
                TargetPosition = new Point3D(bounds.X + bounds.SizeX / 2, bounds.Y + bounds.SizeY / 2, bounds.Z + bounds.SizeZ / 2);
                Offset = new Vector3D();
            }
            var diagonal = new Vector3D(bounds.SizeX, bounds.SizeY, bounds.SizeZ).Length;
            if (diagonal > 0)
            {
                Distance = diagonal / 2 / Math.Tan(FieldOfView * Math.PI / 360) * Math.Max(1, adjustmentFactor);
                CameraWidth = Math.Min(5000, Math.Max(1, diagonal * Math.Max(1, adjustmentFactor)));
            }
        }

        /// <summary>Ray from the camera through a point of the viewport, for a perspective view of FieldOfView degrees.</summary>
        public bool CreateMouseRay3D(Point mousePosition, out Point3D rayOrigin, out Vector3D rayDirection)
        {
            // Only a perspective ray is built here, and the stub has no camera type setting. The
            // PowerToys camera also supports an orthographic camera type.
            rayOrigin = GetCameraPosition();
            rayDirection = new Vector3D();
            double width = TargetViewport3D?.ActualWidth ?? 0, height = TargetViewport3D?.ActualHeight ?? 0;
            if (width <= 0 || height <= 0) return false;
            GetCameraPlaneOrientation(out var look, out var right, out var up);
            double halfWidth = Math.Tan(FieldOfView * Math.PI / 360);
            double x = (2 * mousePosition.X / width - 1) * halfWidth;
            double y = (1 - 2 * mousePosition.Y / height) * halfWidth * height / width;
            rayDirection = look + right * x + up * y;
            rayDirection.Normalize();
            return true;
        }
    }
}
