/*
 * Geometry tests built on AnalyticGeometry's point-to-line projection: whether a point lies on a
 * segment, and the angle between two vectors.
 */
using SharpDX;
using System;

namespace WpfApp.Util.Mathes
{
    public static class LinearAlgebra
    {

        /// <summary>
        /// A point counts as inside when its perpendicular distance to the line is at most
        /// tolerance and its projection lies between the ends. The second test checks that the two
        /// end distances sum to at most the length plus 0.01. Example: for segment (0,0,0)-(10,0,0)
        /// and point (12,0.1,0), the projection (12,0,0) passes the first test, but 12 + 2 &gt;
        /// 10.01, so the result is false.
        /// </summary>
        public static (bool Result, string Error, bool IsInsideSegment) VerifyIfPointIsInsideLineSegment(Vector3 point, Vector3 segment1, Vector3 segment2,float tolerance)
        {
            try
            {
                (bool Sucess, string Error, Vector3? Vector) projection = AnalyticGeometry.ProjectionPointInLine(point, segment1, segment2);
                if (!projection.Sucess)
                {
                    return (false, projection.Error, false);
                }
                if (Vector3.Distance(point, (Vector3)projection.Vector) > tolerance)
                {
                    return (true, "", false);
                }
                if (Vector3.Distance(segment1, (Vector3)projection.Vector) + Vector3.Distance(segment2, (Vector3)projection.Vector) > Vector3.Distance(segment1, segment2) + 0.01f)
                {
                    return (true, "", false);
                }
                return (true, "", true);
            }
            catch (Exception e)
            {
                return (false, e.Message, false);
            }




        }

        public static double AngleBetweenVectors(Vector3 v1, Vector3 v2)
        {
            // The cosine is clamped to [-1,1] so float rounding cannot push Acos out of its
            // domain. The result is in degrees.
            return (float)(Math.Acos(Math.Max(-1.0, Math.Min(1.0, Vector3.Dot(v1, v2) / (v1.Length() * v2.Length())))) * 180.0 / Math.PI);
        }


    }
}
