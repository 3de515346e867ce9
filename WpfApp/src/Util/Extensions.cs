using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using SharpDX;
using Color = System.Windows.Media.Color;

namespace WpfApp.Util
{
    /// <summary>
    /// Conversions between WPF and SharpDX types, and between the canonic base of the model (Z up)
    /// and the base of the Ab3d scene (Y up): canonic (x, y, z) is (x, z, -y) in the scene.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// The camera of the 3D view, used to find where a point shows on the screen.
        /// </summary>
        public static Ab3d.Cameras.TargetPositionCamera Camera { get; set; }

        /// <summary>
        /// The value of the key, or the default of its type when the key is missing (as
        /// Dictionary.GetValueOrDefault of newer frameworks).
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this System.Collections.Generic.Dictionary<TKey, TValue> dictionary, TKey key) =>
            dictionary.TryGetValue(key, out var value) ? value : default;

        public static Vector3 ToVector3(this Point3D point) => new Vector3((float)point.X, (float)point.Y, (float)point.Z);

        public static Vector3 ToVector3(this Vector3D vector) => new Vector3((float)vector.X, (float)vector.Y, (float)vector.Z);

        public static Vector3 ToVector3(this System.Windows.Point point) => new Vector3((float)point.X, (float)point.Y, 0);

        public static Point3D ToPoint3D(this Vector3 vector) => new Point3D(vector.X, vector.Y, vector.Z);

        public static Vector3D ToVector3D(this Vector3 vector) => new Vector3D(vector.X, vector.Y, vector.Z);

        public static Vector3 ToAb4dBase(this Vector3 vector) => new Vector3(vector.X, vector.Z, -vector.Y);

        public static Point3D ToAb4dBase(this Point3D point) => new Point3D(point.X, point.Z, -point.Y);

        public static Vector3 ToCanonicBase(this Vector3 vector) => new Vector3(vector.X, -vector.Z, vector.Y);

        /// <summary>
        /// Reads a colour written as text ("#FF808080" or a colour name), as the configuration stores it.
        /// </summary>
        public static Color ToColor(this string color) => (Color)ColorConverter.ConvertFromString(color);

        /// <summary>
        /// Where a model point (canonic base) shows on the screen of the current view, in pixels;
        /// without a view the point's own X and Y are given.
        /// </summary>
        public static System.Windows.Point ToScreenPointPosition(this Point3D point)
        {
            var camera = Camera;
            var viewport = camera?.TargetViewport3D;
            if (camera == null || viewport == null || viewport.ActualWidth <= 0 || viewport.ActualHeight <= 0)
            {
                return new System.Windows.Point(point.X, point.Y);
            }

            camera.GetCameraPlaneOrientation(out var look, out var right, out var up);
            var fromCamera = point.ToAb4dBase() - camera.GetCameraPosition();
            double depth = Vector3D.DotProduct(fromCamera, look);
            if (depth <= 0) depth = double.Epsilon;
            double halfWidth = System.Math.Tan(camera.FieldOfView * System.Math.PI / 360);
            double x = Vector3D.DotProduct(fromCamera, right) / depth / halfWidth;
            double y = Vector3D.DotProduct(fromCamera, up) / depth / (halfWidth * viewport.ActualHeight / viewport.ActualWidth);
            return new System.Windows.Point((x + 1) / 2 * viewport.ActualWidth, (1 - y) / 2 * viewport.ActualHeight);
        }
    }
}
