// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Vector2.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Only a subset of XNA's Vector2 members exists here: there are no One or Unit vectors, no
    /// static Normalize, Lerp or Transform, and no LengthSquared.
    /// </summary>
    [Serializable]
    public struct Vector2 : IEquatable<Vector2>
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public Vector2(float value)
        {
            X = Y = value;
        }

        public static Vector2 Zero => new Vector2();

        public float Length()
        {
            return (float)Math.Sqrt(X * X + Y * Y);
        }

        public void Normalize()
        {
            float num = 1f / (float)Math.Sqrt(X * X + Y * Y);
            X *= num;
            Y *= num;
        }

        public static float Distance(Vector2 value1, Vector2 value2)
        {
            float x = value1.X - value2.X;
            float y = value1.Y - value2.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }

        public static float Dot(Vector2 value1, Vector2 value2)
        {
            return value1.X * value2.X + value1.Y * value2.Y;
        }

        public static Vector2 operator +(Vector2 value1, Vector2 value2) => new Vector2(value1.X + value2.X, value1.Y + value2.Y);
        public static Vector2 operator -(Vector2 value1, Vector2 value2) => new Vector2(value1.X - value2.X, value1.Y - value2.Y);
        public static Vector2 operator -(Vector2 value) => new Vector2(-value.X, -value.Y);
        public static Vector2 operator *(Vector2 value1, Vector2 value2) => new Vector2(value1.X * value2.X, value1.Y * value2.Y);
        public static Vector2 operator *(Vector2 value, float scaleFactor) => new Vector2(value.X * scaleFactor, value.Y * scaleFactor);
        public static Vector2 operator *(float scaleFactor, Vector2 value) => new Vector2(value.X * scaleFactor, value.Y * scaleFactor);
        public static Vector2 operator /(Vector2 value1, Vector2 value2) => new Vector2(value1.X / value2.X, value1.Y / value2.Y);
        public static Vector2 operator /(Vector2 value, float divider)
        {
            float num = 1f / divider;
            return new Vector2(value.X * num, value.Y * num);
        }
        public static bool operator ==(Vector2 value1, Vector2 value2) => value1.X == value2.X && value1.Y == value2.Y;
        public static bool operator !=(Vector2 value1, Vector2 value2) => !(value1 == value2);

        public bool Equals(Vector2 other) => this == other;
        public override bool Equals(object obj) => obj is Vector2 other && this == other;
        public override int GetHashCode() => X.GetHashCode() + Y.GetHashCode();

        public override string ToString()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            return string.Format(culture, "{{X:{0} Y:{1}}}", X.ToString(culture), Y.ToString(culture));
        }
    }
}
