// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.BoundingBox (axis-aligned box).
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Unlike XNA's BoundingBox, this stub offers only the ray test and equality, with no Contains,
    /// CreateFromPoints, GetCorners or other Intersects overloads.
    /// </summary>
    [Serializable]
    public struct BoundingBox : IEquatable<BoundingBox>
    {
        public Vector3 Min;
        public Vector3 Max;

        public BoundingBox(Vector3 min, Vector3 max)
        {
            Min = min;
            Max = max;
        }

        /// <summary>Slab test as XNA: the entry distance along the ray (0 when it starts inside), or null.</summary>
        public float? Intersects(Ray ray)
        {
            float near = 0f;
            float far = float.MaxValue;
            if (!IntersectsSlab(ray.Position.X, ray.Direction.X, Min.X, Max.X, ref near, ref far)
                || !IntersectsSlab(ray.Position.Y, ray.Direction.Y, Min.Y, Max.Y, ref near, ref far)
                || !IntersectsSlab(ray.Position.Z, ray.Direction.Z, Min.Z, Max.Z, ref near, ref far))
                return null;
            return near;
        }

        private static bool IntersectsSlab(float position, float direction, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(direction) < 1E-06f)
                return position >= min && position <= max;
            float inverse = 1f / direction;
            float enter = (min - position) * inverse;
            float leave = (max - position) * inverse;
            if (enter > leave)
            {
                float swap = enter;
                enter = leave;
                leave = swap;
            }
            near = Math.Max(enter, near);
            far = Math.Min(leave, far);
            return near <= far;
        }

        public static bool operator ==(BoundingBox a, BoundingBox b) => a.Min == b.Min && a.Max == b.Max;
        public static bool operator !=(BoundingBox a, BoundingBox b) => !(a == b);

        public bool Equals(BoundingBox other) => this == other;
        public override bool Equals(object obj) => obj is BoundingBox other && this == other;
        public override int GetHashCode() => Min.GetHashCode() + Max.GetHashCode();

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{Min:{0} Max:{1}}}", Min, Max);
        }
    }
}
