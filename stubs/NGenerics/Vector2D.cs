// Stands in for NGenerics.DataStructures.Mathematical.Vector2D of the NGenerics library, which no
// registry serves. Only the members this repository calls.
using System;

namespace NGenerics.DataStructures.Mathematical
{
    public class Vector2D
    {
        public Vector2D()
        {
        }

        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double DotProduct(Vector2D other) => X * other.X + Y * other.Y;

        public double Magnitude() => Math.Sqrt(X * X + Y * Y);

        /// <summary>
        /// The cross product of the two vectors taken in the XY plane, so only Z can be non-zero.
        /// </summary>
        public Vector3D CrossProduct(Vector2D other) => new Vector3D(0, 0, X * other.Y - Y * other.X);

        public static Vector2D operator +(Vector2D left, Vector2D right) => new Vector2D(left.X + right.X, left.Y + right.Y);

        public static Vector2D operator -(Vector2D left, Vector2D right) => new Vector2D(left.X - right.X, left.Y - right.Y);

        /// <summary>
        /// The vector as a 2 × 1 column matrix.
        /// </summary>
        public static implicit operator Matrix(Vector2D vector)
        {
            Matrix matrix = new Matrix(2, 1);
            matrix[0, 0] = vector.X;
            matrix[1, 0] = vector.Y;
            return matrix;
        }
    }
}
