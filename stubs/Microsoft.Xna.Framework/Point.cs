// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Point.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Unlike XNA's Point, this stub defines no static Zero; default(Point) gives (0, 0).
    /// </summary>
    [Serializable]
    public struct Point : IEquatable<Point>
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public static bool operator ==(Point a, Point b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(Point a, Point b) => !(a == b);

        public bool Equals(Point other) => this == other;
        public override bool Equals(object obj) => obj is Point other && this == other;
        public override int GetHashCode() => X.GetHashCode() + Y.GetHashCode();

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{X:{0} Y:{1}}}", X, Y);
        }
    }
}
