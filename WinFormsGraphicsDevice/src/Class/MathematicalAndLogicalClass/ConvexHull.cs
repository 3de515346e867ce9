/*
 * Computes 2D convex hulls in the XY plane by gift wrapping. The walk starts from a point with the
 * smallest X. At each step it scans every input point and keeps the one that leaves no point to
 * the left of the edge from the current hull point, and it stops once the walk returns to the
 * start. The walk is repeated for triangulation vertices, returned as vertices or as their list
 * positions, and for plain Vector3 points, with Orientation supplying the left/right test. Other
 * methods build on the Vector3 walk: one prunes and resamples the hull, one hulls circles around
 * points, and one splits large sets into parts whose hulls are merged. The walking methods catch
 * exceptions, report them to ErrorManagement and hand back their input in place of a hull.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.Triangulation;
using MyTriangulationStructure = WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
namespace WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass
{

    public class ConvexHull
    {
        /// <summary>
        /// Gift-wrapping hull over triangulation vertices using their positions. Fewer than 3
        /// points throws into the catch, which logs the error and returns the original list, so
        /// callers get their input back rather than an exception.
        /// </summary>
        public static List<MyTriangulationStructure.Vertex> getPoly(List<MyTriangulationStructure.Vertex> points)
        {
            try
            {
                if (points.Count < 3)
                    throw new ArgumentException("At least 3 Vector3s reqired", "Vector3s");
                List<MyTriangulationStructure.Vertex> hull =
                    new List<MyTriangulationStructure.Vertex>();

                // find the left most Vector3 (which is guaranteed to be
                // on the hull)
                float minX = points.Min(min => min.getPosition().X);
                // When several points share the minimum X within 0.0001, the first in list order
                // becomes the start. hull[0] also serves as the stop marker for the walk.
                MyTriangulationStructure.Vertex point =
                    points.Where(p =>
                        System.Math.Abs(p.getPosition().X - minX) < 0.0001).First();
                MyTriangulationStructure.Vertex endPoint;
                do
                {
                    // add current Vector3 to result
                    hull.Add(point);

                    // pick next Vector3 in counter clock wise order
                    endPoint = points[0];
                    // After this scan no point lies strictly left of the edge from point to
                    // endPoint. The point == endPoint test replaces the first candidate when it is
                    // the current hull point itself, since a zero-length edge gives no direction.
                    // Points exactly on the edge (orientation 0) keep the current candidate.
                    for (int i = 1; i < points.Count; i++)
                        if ((point == endPoint) ||
                            (Orientation(point.getPosition(), endPoint.getPosition(), points[i].getPosition()) == -1))
                            endPoint = points[i];
                    point = endPoint;
                    // A closed hull has at most as many vertices as there are input points, so a
                    // longer hull means the walk is cycling without reaching hull[0]. The
                    // exception ends the loop through the catch.
                    if (hull.Count > points.Count)
                        throw new InvalidOperationException("Hull walk did not close");
                } while (endPoint != hull[0]);
                return hull;
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                return points;
            }
        }


        /// <summary>
        /// Same walk as the vertex overload of getPoly, but returns each hull vertex's
        /// getPositionInList value so the caller can map the hull back into its own vertex list.
        /// </summary>
        public static List<int> getPolyByIndex(List<MyTriangulationStructure.Vertex> points)
        {
            try
            {
                // Distinct uses the vertex type's equality, so duplicate entries are dropped
                // before the count check. If fewer than 3 remain, the catch returns indices of the
                // deduplicated list.
                points = points.Distinct().ToList();
                if (points.Count < 3)
                    throw new ArgumentException("At least 3 Vector3s reqired", "Vector3s");
                List<MyTriangulationStructure.Vertex> hull = new List<MyTriangulationStructure.Vertex>();
                float minX = points.Min(min => min.getPosition().X);
                MyTriangulationStructure.Vertex point = points.Where(p => System.Math.Abs(p.getPosition().X - minX) < 0.0001).First();
                MyTriangulationStructure.Vertex endPoint;
                do
                {
                    hull.Add(point);
                    endPoint = points[0];
                    for (int i = 1; i < points.Count; i++)
                        if ((point == endPoint) ||
                            (Orientation(point.getPosition(), endPoint.getPosition(), points[i].getPosition()) == -1))
                            endPoint = points[i];
                    point = endPoint;
                    if (hull.Count > points.Count)
                        throw new InvalidOperationException("Hull walk did not close");
                } while (endPoint != hull[0]);
                return indexFromHull(hull);
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                return indexFromHull(points);
            }
        }

        /// <summary>
        /// Maps vertices to their stored list positions in the same order. An empty list gives an
        /// empty result.
        /// </summary>
        private static List<int> indexFromHull(List<MyTriangulationStructure.Vertex> hull)
        {
            List<int> indexs = new List<int>();
            for (int i = 0; i < hull.Count; i++)
                indexs.Add(hull[i].getPositionInList());
            return indexs;
        }

        /// <summary>
        /// Vector3 overload, which ignores Z in every test. It is also the fallback and base for
        /// the other Vector3 methods in this class.
        /// </summary>
        public static List<Vector3> getPoly(List<Vector3> points)
        {
            try
            {
                if (points.Count < 3)
                    throw new ArgumentException("At least 3 Vector3s reqired", "Vector3s");
                // Checks whether every point lies on the line through points[0] and points[1],
                // using the 2D cross product of the two offsets. Only an exact zero counts, so one
                // off-line point, however close, lets the walk run. Example: (0,0), (1,1), (2,2)
                // give 1*2 - 1*2 = 0, so the input is returned as it is. If points[1] equals
                // points[0], every product is zero and the input is also returned.
                bool validCollinear = false;
                for (int i = 2; i < points.Count; i++)
                {
                    Vector3 A = points[1] - points[0], B = points[i] - points[0];
                    if (((A.X * B.Y) - (A.Y * B.X)) != 0)
                    {
                        validCollinear = true;
                        break;
                    }
                }
                if (!validCollinear)
                    return points;
                List<Vector3> hull = new List<Vector3>();

                // find the left most Vector3 (which is guaranteed to be
                // on the hull)
                float minX = points.Min(min => min.X);
                Vector3 point = points.Where(p => System.Math.Abs(p.X - minX) < 0.001).First();
                Vector3 endPoint;
                do
                {
                    // add current Vector3 to result
                    hull.Add(point);

                    // pick next Vector3 in counter clock wise order
                    endPoint = points[0];
                    for (int i = 1; i < points.Count; i++)
                        if ((point == endPoint) || (Orientation(point, endPoint, points[i]) == -1))
                            endPoint = points[i];
                    point = endPoint;
                    // Instead of throwing, this overload retries on a random sample of the
                    // distinct points, asking for 95% of them, truncated: 40 distinct points
                    // request 38. Once the requested size falls below 3, the recursive call
                    // throws, logs and returns that sample. For example, 3 distinct points request
                    // (int)2.85 = 2.
                    if (hull.Count > points.Count)
                    {
                        List<Vector3> temp = points.Distinct().ToList();
                        int maxRandom = (int)(temp.Count * 0.95);
                        return getPoly(RandomSample.getSample<Vector3>(temp, maxRandom));
                    }
                }
                while (endPoint != hull[0]);
                return hull;
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                return points;
            }
        }

        /// <summary>
        /// Builds the same hull as getPoly, then removes nearly straight vertices. On the normal
        /// path it returns points spaced along the hull edges, with Z set to 0.
        /// </summary>
        public static List<Vector3> getPolyVerifingAngle(List<Vector3> points)
        {
            try
            {
                if (points.Count < 3)
                    throw new ArgumentException("At least 3 Vector3s reqired", "Vector3s");
                bool validCollinear = false;
                for (int i = 2; i < points.Count; i++)
                {
                    Vector3 A = points[1] - points[0], B = points[i] - points[0];
                    if (((A.X * B.Y) - (A.Y * B.X)) != 0)
                    {
                        validCollinear = true;
                        break;
                    }
                }
                if (!validCollinear)
                    return points;
                List<Vector3> hull = new List<Vector3>();
                float minX = points.Min(min => min.X);
                Vector3 point = points.Where(p => System.Math.Abs(p.X - minX) < 0.001).First();
                Vector3 endPoint;
                do
                {
                    hull.Add(point);
                    endPoint = points[0];
                    for (int i = 1; i < points.Count; i++)
                        if ((point == endPoint) || (Orientation(point, endPoint, points[i]) == -1))
                            endPoint = points[i];
                    point = endPoint;
                    if (hull.Count > points.Count)
                    {
                        List<Vector3> temp = points.Distinct().ToList();
                        int maxRandom = (int)(temp.Count * 0.95);
                        // The retry goes through getPoly, so a hull found this way is returned
                        // without the pruning and resampling below.
                        return getPoly(RandomSample.getSample<Vector3>(temp, maxRandom));
                    }
                }
                while (endPoint != hull[0]);

                // A middle hull vertex is dropped when its distance to the line through its two
                // neighbours, measured in XY, is under 0.01. Neighbours are read from the unpruned
                // hull, and the first and last hull vertices are never tested.
                List<int> deletePoints = new List<int>();
                for (int i = 1; i <= hull.Count - 2; i++)
                {
                    Vector3 A = new Vector3(hull[i - 1].X, hull[i - 1].Y, 0),
                            B = new Vector3(hull[i + 1].X, hull[i + 1].Y, 0),
                            P = new Vector3(hull[i].X, hull[i].Y, 0);
                    if (Mathes.distancePointAndLine(A, B, P) < 0.01f)
                        deletePoints.Add(i);
                }
                // Removing the largest indices first keeps the smaller stored indices pointing at
                // the same vertices.
                deletePoints = deletePoints.OrderByDescending(x => x).ToList();
                deletePoints.ForEach(x => { hull.RemoveAt(x); });
                // Spacing, in world units, between resampled points along each edge.
                float meters = 3f;
                List<Vector3> output = new List<Vector3>();
                // Walks each edge once; the modulo wraps the closing edge back to the start.
                for (int i = 0; i < hull.Count; i++)
                {
                    Vector3 speed1 = hull[i % hull.Count];
                    Vector3 speed2 = hull[(i + 1) % hull.Count];
                    speed1 = new Vector3(speed1.X, speed1.Y, 0);
                    speed2 = new Vector3(speed2.X, speed2.Y, 0);
                    Vector3 direction = speed2 - speed1;
                    double length = direction.Length();
                    direction.Normalize();
                    Vector3 pos = speed1;
                    // Emits the edge start and then a point every 3 units while each stays short
                    // of the edge length. The edge end is appended when the last point added is
                    // more than 0.001 from it. Example: an edge of length 7 yields offsets 0, 3
                    // and 6, then the end at 7.
                    while (Vector3.Distance(speed1, pos) < length)
                    {
                        output.Add(pos);
                        pos += meters * direction;
                    }
                    if (output.Count > 0 && Vector3.Distance(output.Last(), speed2) > 0.001f)
                        output.Add(speed2);
                }
                return output;
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                return points;
            }
        }
        /// <summary>
        /// Overwrites each entry of the caller's list with Z set to 0. It then surrounds every
        /// point with circle points of radius radio at 20-degree steps and returns the hull of all
        /// of them, approximating the hull of discs around the points. j runs from 0 to 360
        /// inclusive, giving 19 samples per point, the last repeating the 0-degree direction. An
        /// empty list reaches getPoly, which logs the error and returns the empty list.
        /// </summary>
        public static List<Vector3> getPolyFromCenter(List<Vector3> points, float radio)
        {
            List<Vector3> temp = new List<Vector3>();
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Vector3(points[i].X, points[i].Y, 0);
                for (int j = 0; j <= 360; j += 20)
                    temp.Add(points[i] + radio * new Vector3((float)System.Math.Cos((j / 180d) * System.Math.PI), (float)System.Math.Sin((j / 180d) * System.Math.PI), 0));
            }
            return getPoly(temp);
        }

        /// <summary>
        /// Determines the orientation of 3 colinear Vector3s.
        /// </summary>
        /// <param name="p1">Start Vector3 of the line.</param>
        /// <param name="p2">End Vector3 of the line.</param>
        /// <param name="p">Candidate Vector3.</param>
        /// <returns>
        /// -1  Vector3 is left of line,
        ///  1  Vector3 is right of line,
        ///  0  Vector3 is on the line.
        /// </returns>
        private static int Orientation(Vector3 p1, Vector3 p2, Vector3 p)
        {
            //The cross product C = A x B of two vectors is calculated as:
            //Cx = AYBZ – AZBY
            //Cy = AZBX – AXBZ
            //Cz = AXBY – AYBX
            //The cross product is anticommutative, e.g. A x B = -B x A, because ABsin(θ)n = -BAsin(θ)n

            //We have vectors :
            //A = (P2–P1)
            //B = (P-P1)
            //then :
            //C = (P2–P1) x (P-P1)
            //So :
            //Cx = 0
            //Cy = 0
            //Cz = (P2x–P1x)(Py-P1y)-(Px-P1x)(P2y–P1y)
            float orientation = (p2.X - p1.X) * (p.Y - p1.Y) - (p.X - p1.X) * (p2.Y - p1.Y);
            // The returned sign is the opposite of the cross product's sign. Example: p1 = (0,0),
            // p2 = (1,0), p = (0,1) gives 1*1 - 0*0 = 1, so -1 (left). There is no tolerance: only
            // an exact zero returns 0.
            if (orientation > 0)
                return -1;
            if (orientation < 0)
                return 1;
            return 0;
        }

        /// <summary>
        /// Divide-and-conquer hull for large sets. Above 1000 points, the set is split at the
        /// middle of its X range or its Y range, alternating at each level, and the parts are
        /// processed recursively. Every call appends into the shared result list, and the recursive
        /// calls' return values are not used. The outermost call's return is the hull over
        /// everything accumulated.
        /// </summary>
        public static List<Vector3> convexHulllByDivision(List<Vector3> points, List<Vector3> result, bool cutHorizontal)
        {
            if (points.Count > 1000)
            {
                if (cutHorizontal)
                {
                    List<Vector3> left = new List<Vector3>();
                    List<Vector3> right = new List<Vector3>();
                    // Halving each bound before adding keeps the midpoint within float range even
                    // for bounds near its limits. Example: X from 0 to 10 gives 5, and a point at
                    // X = 5 goes to the right part.
                    float xMed = points.Min(x => x.X) / 2 + points.Max(x => x.X) / 2;
                    left = points.Where(x => x.X < xMed).ToList();
                    right = points.Where(x => x.X >= xMed).ToList();

                    // A part with fewer than 3 points cannot form a hull, so its points are
                    // appended as they are.
                    if (left.Count >= 3)
                        convexHulllByDivision(left, result, !cutHorizontal);
                    else
                        result.AddRange(left);
                    if (right.Count >= 3)
                        convexHulllByDivision(right, result, !cutHorizontal);
                    else
                        result.AddRange(right);
                }
                else
                {
                    List<Vector3> up = new List<Vector3>();
                    List<Vector3> doawn = new List<Vector3>();
                    float yMed = points.Min(x => x.Y) / 2 + points.Max(x => x.Y) / 2;
                    up = points.Where(x => x.Y < yMed).ToList();
                    doawn = points.Where(x => x.Y >= yMed).ToList();
                    if (up.Count >= 3)
                        convexHulllByDivision(up, result, !cutHorizontal);
                    else
                        result.AddRange(up);
                    if (doawn.Count >= 3)
                        convexHulllByDivision(doawn, result, !cutHorizontal);
                    else
                        result.AddRange(doawn);
                }
            }
            else if (points.Count > 3)
                result.AddRange(getPoly(points));
            else
                result.AddRange(points);
            // With 3 or fewer accumulated points, the list is returned without calling getPoly.
            if (result.Count > 3)
                return getPoly(result);
            else
                return result;
        }
    }
}
