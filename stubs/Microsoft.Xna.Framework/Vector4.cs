// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Vector4.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    [Serializable]
    public struct Vector4 : IEquatable<Vector4>
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public Vector4(Vector3 value, float w)
        {
            X = value.X;
            Y = value.Y;
            Z = value.Z;
            W = w;
        }

        public static bool operator ==(Vector4 value1, Vector4 value2) => value1.X == value2.X && value1.Y == value2.Y && value1.Z == value2.Z && value1.W == value2.W;
        public static bool operator !=(Vector4 value1, Vector4 value2) => !(value1 == value2);

        public bool Equals(Vector4 other) => this == other;
        public override bool Equals(object obj) => obj is Vector4 other && this == other;
        public override int GetHashCode() => X.GetHashCode() + Y.GetHashCode() + Z.GetHashCode() + W.GetHashCode();

        public override string ToString()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            return string.Format(culture, "{{X:{0} Y:{1} Z:{2} W:{3}}}", X.ToString(culture), Y.ToString(culture), Z.ToString(culture), W.ToString(culture));
        }
    }
}
