/*
 * Change-of-coordinates and angle helpers for 3D points: MyVector3 is a serializable float triple,
 * while the static methods of Mathes work on Vector3 and share no state. Two helpers work directly
 * on vectors: one gives the angle between them in degrees, the other turns a point about a center
 * in the XY plane. The other two build a 3x3 NGenerics matrix from three basis vectors and
 * multiply it by the point: one maps from that basis to canonical axes, the other maps the reverse
 * way.
 */
using System;
using System.Collections.Generic;

namespace dllWeldetixFileServer
{
    [Serializable]
    public struct MyVector3
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
    }

    /// <summary>
    /// Classe com algumas derivacoes matematicas
    /// para trabalhos com vetores, polinomios e selecoes de malhas
    /// </summary>
    public class Mathes
    {
        /// <summary>
        /// Angulo dentro de um mesmo plano em graus 
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static float angleBetweenVectors(Vector3 v1, Vector3 v2)
        {
            // The cosine is clamped to [-1, 1] because float rounding on parallel vectors can push
            // it just past 1, and Acos would then return NaN. Example: (1,0,0) and (0,1,0) give a
            // dot product of 0, so the angle is 90.
            return (float)(Math.Acos(Math.Max(-1.0, Math.Min(1.0, Vector3.Dot(v1, v2) / (v1.Length() * v2.Length())))) * 180 / Math.PI);
        }

        public static Vector3 RotationXYbyAnyDegrees(Vector3 point, Vector3 center, float degrees)
        {
            Vector3 vector = point - center;
            // This is a counterclockwise rotation by the angle converted to radians. Example:
            // point (2,1), center (1,1) and 90 degrees give offset (1,0), which turns to (0,1);
            // adding the center back yields X=1, Y=2.
            Vector3 rotated = new Vector3((float)Math.Cos(degrees * Math.PI / 180) * vector.X - (float)Math.Sin(degrees * Math.PI / 180) * vector.Y,
                                    (float)Math.Sin(degrees * Math.PI / 180) * vector.X + (float)Math.Cos(degrees * Math.PI / 180) * vector.Y, point.Z);
            rotated += center;
            return rotated;
        }

        public static Vector3 getPointInCanonicBase(Vector3 MyPoint, List<Vector3> Base)
        {
            NGenerics.DataStructures.Mathematical.Matrix X = new NGenerics.DataStructures.Mathematical.Matrix(3, 3);
            // Each basis vector fills one column. Only the first three list entries are read.
            X[0, 0] = Base[0].X;
            X[1, 0] = Base[0].Y;
            X[2, 0] = Base[0].Z;

            X[0, 1] = Base[1].X;
            X[1, 1] = Base[1].Y;
            X[2, 1] = Base[1].Z;

            X[0, 2] = Base[2].X;
            X[1, 2] = Base[2].Y;
            X[2, 2] = Base[2].Z;


            NGenerics.DataStructures.Mathematical.Matrix _MyPoint = new NGenerics.DataStructures.Mathematical.Matrix(3, 1);
            _MyPoint[0, 0] = MyPoint.X;
            _MyPoint[1, 0] = MyPoint.Y;
            _MyPoint[2, 0] = MyPoint.Z;

            NGenerics.DataStructures.Mathematical.Matrix _NewPoint = new NGenerics.DataStructures.Mathematical.Matrix(3, 1);
            // The product sums the base vectors weighted by the point's values. Example: base
            // (0,1,0), (-1,0,0), (0,0,1) sends (1,0,0) to (0,1,0).
            _NewPoint = X * _MyPoint;

            return new Vector3((float)_NewPoint[0, 0], (float)_NewPoint[1, 0], (float)_NewPoint[2, 0]);
        }

        public static Vector3 getPointInNewBase(Vector3 MyPoint, List<Vector3> NewBase)
        {
            NGenerics.DataStructures.Mathematical.Matrix X = new NGenerics.DataStructures.Mathematical.Matrix(3, 3);
            X[0, 0] = NewBase[0].X;
            X[1, 0] = NewBase[0].Y;
            X[2, 0] = NewBase[0].Z;

            X[0, 1] = NewBase[1].X;
            X[1, 1] = NewBase[1].Y;
            X[2, 1] = NewBase[1].Z;

            X[0, 2] = NewBase[2].X;
            X[1, 2] = NewBase[2].Y;
            X[2, 2] = NewBase[2].Z;

            // Inverting the column matrix turns canonical coordinates into coordinates in NewBase,
            // so the three vectors must be linearly independent.
            X = X.Inverse();

            NGenerics.DataStructures.Mathematical.Matrix _MyPoint = new NGenerics.DataStructures.Mathematical.Matrix(3, 1);
            _MyPoint[0, 0] = MyPoint.X;
            _MyPoint[1, 0] = MyPoint.Y;
            _MyPoint[2, 0] = MyPoint.Z;

            NGenerics.DataStructures.Mathematical.Matrix _NewPoint = new NGenerics.DataStructures.Mathematical.Matrix(3, 1);
            _NewPoint = X * _MyPoint;

            return new Vector3((float)_NewPoint[0, 0], (float)_NewPoint[1, 0], (float)_NewPoint[2, 0]);
        }
    }
}
