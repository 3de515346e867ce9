using System;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// A float 3D vector for the plan geometry of the PDF report. Unit vectors and zero are
    /// methods; Normalize works in place.
    /// </summary>
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Zero() => new Vector3(0, 0, 0);

        public static Vector3 UnitX() => new Vector3(1, 0, 0);

        public static Vector3 UnitY() => new Vector3(0, 1, 0);

        public static Vector3 UnitZ() => new Vector3(0, 0, 1);

        public float Length() => (float)Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>
        /// Scales the vector to length 1. A zero vector is left as it is.
        /// </summary>
        public void Normalize()
        {
            float length = Length();
            if (length == 0) return;
            X /= length;
            Y /= length;
            Z /= length;
        }

        public static Vector3 Minus(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => Minus(a, b);

        public static Vector3 operator *(Vector3 a, float scale) => new Vector3(a.X * scale, a.Y * scale, a.Z * scale);
    }
}
