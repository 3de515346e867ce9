/*
 * Vector helpers for 3D points and lines: intersecting a ray with the plane through three points
 * by solving a 3x3 linear system, projecting a point onto a line, and differences or distances
 * between WPF points. The two projection methods do not throw; they report failure through a tuple
 * whose Result is false and whose Error holds the exception message.
 */
using SharpDX;
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Matrix = NGenerics.DataStructures.Mathematical.Matrix;

namespace WpfApp.Util.Mathes
{
    public static class AnalyticGeometry
    {
    
        /// <summary>
        /// Solves P0 + a·u + b·v = P + t·d for (a, b, t), where u and v span the plane from
        /// planePoints[0]. Only t is used, which gives the hit point along the ray. Only the first
        /// three points are read. Any exception, such as one from inverting the matrix, is returned
        /// in Error.
        /// </summary>
        public static (bool Result,string Error, Vector3? Vector)  ProjectionRayInPlane(List<Vector3> planePoints, Ray ray) {
            try {
                Vector3 u = planePoints[1] - planePoints[0];
                Vector3 v = planePoints[2] - planePoints[0];
                Vector3 d = ray.Direction;

                Matrix m = new Matrix(3, 3);
                m[0, 0] = u.X;
                m[0, 1] = v.X;
                m[0, 2] = -d.X;
                m[1, 0] = u.Y;
                m[1, 1] = v.Y;
                m[1, 2] = -d.Y;
                m[2, 0] = u.Z;
                m[2, 1] = v.Z;
                m[2, 2] = -d.Z;

                Matrix im = m;
                im = im.Inverse();
                Matrix pv = new Matrix(3,1);
                pv[0, 0] = ray.Position.X - planePoints[0].X;
                pv[1, 0] = ray.Position.Y - planePoints[0].Y;
                pv[2, 0] = ray.Position.Z - planePoints[0].Z;
                Matrix soluction = (im * pv);
                float t =(float) soluction[2, 0];
                Vector3 projection = ray.Position + (t * ray.Direction);
                return (true, "", projection);
            } catch (Exception e) {
                return (false, e.Message, null);
            }
        }
        /// <summary>
        /// Example: for point (3,4,0) and the line (0,0,0)-(10,0,0), the dot product 30 divided by
        /// the length 10 gives 3, so the result is (3,0,0).
        /// </summary>
        public static (bool Result, string Error, Vector3? Vector) ProjectionPointInLine(Vector3 point, Vector3 linePoint1, Vector3 linePoint2) {
            try {
                Vector3 pointToPoint1 = point - linePoint1;
                Vector3 point2ToPoint1 = linePoint2 - linePoint1;
                Vector3 lineDirection = linePoint2 - linePoint1;
                lineDirection.Normalize();
                return (true, "", linePoint1 + (Vector3.Dot(pointToPoint1, point2ToPoint1) / (point2ToPoint1).Length()) * lineDirection);
            } catch (Exception e) {
                return (false, e.Message, null);
            } 
        }
        public static Vector3D VectorDistanceBetweenTwoVector(Point3D vector3DFrom, Point3D vector3DTo) {
            return new Vector3D(vector3DTo.X - vector3DFrom.X, vector3DTo.Y - vector3DFrom.Y, vector3DTo.Z - vector3DFrom.Z);
        }
        public static double DistanceBetweenTwoVector(Point3D vector3DFrom, Point3D vector3DTo) {
            return Math.Sqrt(Math.Pow(vector3DTo.X - vector3DFrom.X, 2) + Math.Pow(vector3DTo.Y - vector3DFrom.Y, 2));
        }
    }
}
