// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Ray.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    [Serializable]
    public struct Ray : IEquatable<Ray>
    {
        public Vector3 Position;
        public Vector3 Direction;

        public Ray(Vector3 position, Vector3 direction)
        {
            Position = position;
            Direction = direction;
        }

        /// <summary>Distance along the ray (in units of Direction) to the box, or null when it misses.</summary>
        public float? Intersects(BoundingBox box)
        {
            return box.Intersects(this);
        }

        public static bool operator ==(Ray a, Ray b) => a.Position == b.Position && a.Direction == b.Direction;
        public static bool operator !=(Ray a, Ray b) => !(a == b);

        public bool Equals(Ray other) => this == other;
        public override bool Equals(object obj) => obj is Ray other && this == other;
        public override int GetHashCode() => Position.GetHashCode() + Direction.GetHashCode();

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{Position:{0} Direction:{1}}}", Position, Direction);
        }
    }
}
