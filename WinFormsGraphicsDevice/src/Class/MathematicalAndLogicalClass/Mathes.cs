/*
 * Geometry and statistics helpers for point sets stored as XNA Vector3, using NGenerics matrices
 * for linear solves and Solver Foundation for least-absolute-deviation fits. A plane passes
 * between methods as a Vector3 (a, b, c) meaning z = a + b·x + c·y. RegresionMMQ3D,
 * RegresionByMinRes3DRevised and getPlaneFrom3Points write that form, and projectionPointInPlane
 * reads it; a line (a, b, 0) means y = a + b·x. sortByRegresion, outliersByVertex and the outlier
 * and clustering methods chain these fits, projections and base changes. Most methods catch
 * exceptions and return a fixed default, such as Vector3.Zero, an empty list or a set boolean. No
 * fields are kept, and the two instance methods use only their arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NGenerics.DataStructures.Mathematical;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Error_Class;
using Microsoft.SolverFoundation.Services;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles.Import;
using Matrix = NGenerics.DataStructures.Mathematical.Matrix;

namespace WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass
{
    public class Mathes
    {
        /// <summary>
        /// Outcome of the two-line intersection methods. isSingular is set when no point is
        /// returned: directions at angle exactly 0, any exception, or, in
        /// IntersectTwoLinesOnlySegment, a crossing that misses the second segment. intersection
        /// always has Z = 0. proportion is filled only by IntersectTwoLinesOnlySegment and stays 0
        /// otherwise.
        /// </summary>
        public struct intersectionTwoLines
        {
            public bool isSingular { get; set; }
            public Microsoft.Xna.Framework.Vector3 intersection { get; set; }
            public double proportion { get; set; }
        }

        /// <summary>
        /// Surrounds a point set with a rectangular frame of 44 extra points lying 5 units outside
        /// its XY bounding box. The input list itself is extended and returned, not copied. An
        /// empty list makes Min throw, and a set whose XY extent is under 0.0001 in width or height
        /// comes back unchanged.
        /// </summary>
        public static List<Microsoft.Xna.Framework.Vector3> AddNewPointsForTerrainSetPoints(List<Microsoft.Xna.Framework.Vector3> points)
        {
            float minX, minY, maxX, maxY;
            minX = (points.Min(x => x.X));
            minY = (points.Min(x => x.Y));
            maxX = (points.Max(x => x.X));
            maxY = (points.Max(x => x.Y));

            Vector3 p1 = new Vector3(minX, minY, 0);
            Vector3 p2 = new Vector3(maxX, minY, 0);
            Vector3 p3 = new Vector3(maxX, maxY, 0);
            Vector3 p4 = new Vector3(minX, maxY, 0);

            // u points from the top edge toward the bottom (−Y) and v from the right edge toward
            // the left (−X). After normalizing and scaling to 5 they push each corner 5 units
            // outward on both axes: a box with X 0..10 and Y 0..20 gets corners (−5,−5), (15,−5),
            // (15,25) and (−5,25).
            Vector3 u = p1 - p4;
            Vector3 v = p1 - p2;

            if (u.Length() < 0.0001f || v.Length() < 0.0001f)
            {
                return points;
            }

            u.Normalize();
            v.Normalize();

            u = (u * 5f);
            v = (v * 5f);

            // Each corner takes the Z of the input point nearest to it in XY, measured before the
            // outward shift. OrderBy is stable, so among equally near points the earliest in the
            // list wins; the inner Select and second OrderBy keep that same order.
            p1 = new Vector3(p1.X, p1.Y, points.OrderBy(x => Vector2.Distance(new Vector2(p1.X, p1.Y), new Vector2(x.X, x.Y))).Select(x => new { x = x, distance = Vector2.Distance(new Vector2(p1.X, p1.Y), new Vector2(x.X, x.Y)) }).OrderBy(x => x.distance).First().x.Z);
            p2 = new Vector3(p2.X, p2.Y, points.OrderBy(x => Vector2.Distance(new Vector2(p2.X, p2.Y), new Vector2(x.X, x.Y))).Select(x => new { x = x, distance = Vector2.Distance(new Vector2(p2.X, p2.Y), new Vector2(x.X, x.Y)) }).OrderBy(x => x.distance).First().x.Z);
            p3 = new Vector3(p3.X, p3.Y, points.OrderBy(x => Vector2.Distance(new Vector2(p3.X, p3.Y), new Vector2(x.X, x.Y))).Select(x => new { x = x, distance = Vector2.Distance(new Vector2(p3.X, p3.Y), new Vector2(x.X, x.Y)) }).OrderBy(x => x.distance).First().x.Z);
            p4 = new Vector3(p4.X, p4.Y, points.OrderBy(x => Vector2.Distance(new Vector2(p4.X, p4.Y), new Vector2(x.X, x.Y))).Select(x => new { x = x, distance = Vector2.Distance(new Vector2(p4.X, p4.Y), new Vector2(x.X, x.Y)) }).OrderBy(x => x.distance).First().x.Z);

            p1 += v;
            p1 += u;
            p2 += -v;
            p2 += u;
            p3 += -v;
            p3 += -u;
            p4 += v;
            p4 += -u;

            // w1..w4 run around the frame from corner to corner, Z change included, so the points
            // added along each side interpolate height linearly between the two corner heights.
            Vector3 w1 = p2 - p1;
            Vector3 w2 = p3 - p2;
            Vector3 w3 = p4 - p3;
            Vector3 w4 = p1 - p4;

            // i runs 0..10, giving 11 points per side at tenths of its length, 44 in all. Each
            // corner is added twice, once as the start of its side (i = 0) and once as the end of
            // the previous side (i = 10). For the example box, i = 3 on the bottom side adds (1,
            // −5).
            for (int i = 0; i <= 10; i += 1)
            {
                points.Add(p1 + 0.1f * i * w1);
                points.Add(p2 + 0.1f * i * w2);
                points.Add(p3 + 0.1f * i * w3);
                points.Add(p4 + 0.1f * i * w4);
            }
            return points;
        }

        /// <summary>
        /// Orders boreholes into a single chain by growing it from both ends. The first borehole
        /// and its nearest neighbour start the chain; then on each pass the unvisited borehole
        /// nearest to either end is attached to that end. Lists of fewer than 3 come back as given.
        /// Membership uses ==, and the loop runs until the chain is as long as the input, so the
        /// input must hold each entry once; otherwise no candidate remains and First throws.
        /// </summary>
        public static List<Borehole> MinimumSpanningTreeOnlyTwoLeavesBorehole(List<Borehole> vertex)
        {
            if (vertex.Count < 3)
            {
                return vertex;
            }

            List<Borehole> verified = new List<Borehole>();
            Borehole crest1 = new Borehole();
            Borehole crest2 = new Borehole();
            bool isFirstTriang = true;

            // crest1 is the head and crest2 the tail of the chain, and verified always holds the
            // chain in order from head to tail.
            crest1 = vertex.First();

            verified.Add(crest1);
            while (verified.Count < vertex.Count)
            {
                if (isFirstTriang)
                {
                    isFirstTriang = false;

                    Borehole temp = vertex.Where(x => !verified.Any(p => p == x)).Select(x => new
                    {
                        x = x,
                        distance = Microsoft.Xna.Framework.Vector3.Distance(crest1.Position, x.Position)
                    }).OrderBy(x => x.distance).Select(x => x.x).First();

                    verified.Add(temp);
                    crest2 = temp;
                }
                else
                {
                    var t1 = vertex.Where(x => !verified.Any(p => p == x)).Select(x => new
                    {
                        x = x,
                        distance = Microsoft.Xna.Framework.Vector3.Distance(crest1.Position, x.Position)
                    }).OrderBy(x => x.distance).First();

                    var t2 = vertex.Where(x => !verified.Any(p => p == x)).Select(x => new
                    {
                        x = x,
                        distance = Microsoft.Xna.Framework.Vector3.Distance(crest2.Position, x.Position)
                    }).OrderBy(x => x.distance).First();

                    // Strict < sends ties to the tail. Example: nearest unvisited at distance 4
                    // from the head and 4 from the tail is appended at the tail; at 3 against 4
                    // the head candidate is prepended, by building a new list with it in front,
                    // which keeps verified in chain order.
                    if (t1.distance < t2.distance)
                    {
                        List<Borehole> tempList = new List<Borehole>();
                        tempList.Add(t1.x);
                        tempList.AddRange(verified);
                        verified = tempList;
                        crest1 = t1.x;
                    }
                    else
                    {
                        verified.Add(t2.x);
                        crest2 = t2.x;
                    }
                }
            }
            return verified;
        }

        /// <summary>
        /// Least-squares fit of z = c0 + c1·x + c2·y by the normal equations C = (A·Aᵀ)⁻¹·A·B,
        /// returned as (c0, c1, c2). Example: (0,0,1), (1,0,3) and (0,1,2) fit exactly and give (1,
        /// 2, 1). Fewer than three points, or points whose XY positions are collinear, leave A·Aᵀ
        /// singular. Any exception is logged through ErrorManagement and Vector3.Zero, the plane z
        /// = 0, is returned.
        /// </summary>
        public static Microsoft.Xna.Framework.Vector3 RegresionMMQ3D(List<Microsoft.Xna.Framework.Vector3> myPoints)
        {
            try
            {
                // A is stored transposed, 3 × n with rows 1, x and y. A·Aᵀ is then the 3 × 3
                // matrix of sums (n, Σx, Σy, Σx², Σxy, Σy²), and A·B holds Σz, Σxz and Σyz.
                Matrix A = new Matrix(3, myPoints.Count);
                Matrix B = new Matrix(myPoints.Count, 1);
                for (int i = 0; i < myPoints.Count; i++)
                {
                    A[0, i] = 1;
                    A[1, i] = myPoints[i].X;
                    A[2, i] = myPoints[i].Y;
                    B[i, 0] = myPoints[i].Z;
                }
                Matrix C = new Matrix(3, 1);
                C = ((A * A.Transpose()).Inverse() * A) * B;
                return new Microsoft.Xna.Framework.Vector3((float)C[0, 0], (float)C[1, 0], (float)C[2, 0]);
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), e);
                return Microsoft.Xna.Framework.Vector3.Zero;
            }
        }

        /// <summary>
        /// Solves P − A = s·u + t·v in XY only, ignoring every Z, and returns [s, t]. Example: u =
        /// (1,0), v = (0,1), A at the origin and P = (0.25, 0.5) give [0.25, 0.5]. With u and v as
        /// two triangle sides from A, P lies in the triangle when s ≥ 0, t ≥ 0 and s + t ≤ 1. If
        /// the solve throws, [0, 0] comes back, the same answer as P = A.
        /// </summary>
        public static List<double> GetParameterTriangleEquation(Vector3 u, Vector3 v, Vector3 A, Vector3 P)
        {
            try
            {
                Matrix a = new Matrix(2, 2);
                Matrix b = new Matrix(2, 1);
                a[0, 0] = u.X;
                a[0, 1] = v.X;
                a[1, 0] = u.Y;
                a[1, 1] = v.Y;
                b[0, 0] = P.X - A.X;
                b[1, 0] = P.Y - A.Y;

                Matrix T = new Matrix(2, 1);

                T = a.Inverse() * b;

                return new List<double>() { T[0, 0], T[1, 0] };
            }
            catch (Exception)
            {
                return new List<double>() { 0, 0 };
            }
        }

        /// <summary>
        /// Maps a point from a local frame into a new base known from two reference points measured
        /// in both frames, using a rotation about the vertical axis plus a shift, with no scaling.
        /// The angle is the difference of the azimuths of p1→p2 in each frame. Example: local p1
        /// (0,0), p2 (0,10) (azimuth 0) and new p1 (100,100), p2 (110,100) (azimuth 90) give −90°,
        /// so local (0,5) rotates to (5,0) and shifts to (105,100). Returns [x, y, z], or an empty
        /// list when anything throws.
        /// </summary>
        public static List<double> getPointNewBaseFrom2References(double p1LocalX, double p1LocalY, double p1LocalZ, double p2LocalX, double p2LocalY, double p2LocalZ, double p1NewBaseX, double p1NewBaseY, double p1NewBaseZ, double p2NewBaseX, double p2NewBaseY, double p2NewBaseZ, double pX, double pY, double pZ)
        {
            try
            {
                //rotation
                double qLocalX, qLocalY, qNewBaseX, qNewBaseY, localAzimuth, anglePointChange, localVectorAzimuth;
                qLocalX = p2LocalX - p1LocalX;
                qLocalY = p2LocalY - p1LocalY;
                qNewBaseX = p2NewBaseX - p1NewBaseX;
                qNewBaseY = p2NewBaseY - p1NewBaseY;
                localAzimuth = getAzimuthFromVector(new Vector3((float)qLocalX, (float)qLocalY, 0));
                localVectorAzimuth = getAzimuthFromVector(new Vector3((float)qNewBaseX, (float)qNewBaseY, 0));
                // Azimuths grow clockwise while T rotates counterclockwise, so rotating by the
                // local azimuth minus the new one turns the local p1→p2 direction onto the new
                // one; in the example (0,10) becomes (10,0), azimuth 90.
                anglePointChange = localAzimuth - localVectorAzimuth;
                double radioAnglePointChange = anglePointChange / 180 * Math.PI;

                Matrix T = new Matrix(2, 2);
                T[0, 0] = Math.Cos(radioAnglePointChange);
                T[0, 1] = -Math.Sin(radioAnglePointChange);
                T[1, 0] = Math.Sin(radioAnglePointChange);
                T[1, 1] = Math.Cos(radioAnglePointChange);

                Matrix ptoToChange = new Matrix(2, 1);
                ptoToChange[0, 0] = pX;
                ptoToChange[1, 0] = pY;
                ptoToChange = T * ptoToChange;

                double dxDifferenceBase, dyDifferenceBase, dzDifferenceBase;
                // In this single-point form the rotation is about the origin and the offset is
                // taken after rotating p1Local, as in the list form. Z is only shifted, never
                // rotated.
                Matrix p1Rotated = new Matrix(2, 1);
                p1Rotated[0, 0] = p1LocalX;
                p1Rotated[1, 0] = p1LocalY;
                p1Rotated = T * p1Rotated;
                dxDifferenceBase = p1NewBaseX - p1Rotated[0, 0];
                dyDifferenceBase = p1NewBaseY - p1Rotated[1, 0];
                dzDifferenceBase = p1NewBaseZ - p1LocalZ;
                return new List<double>() { ptoToChange[0, 0] + dxDifferenceBase, ptoToChange[1, 0] + dyDifferenceBase, pZ + dzDifferenceBase };
            }
            catch
            {

            }
            return new List<double>();
        }

        /// <summary>
        /// List form of the same transform: the angle and the offsets are computed once, then every
        /// (pX[i], pY[i], pZ[i]) is rotated and shifted. pY and pZ are read at each index of pX, so
        /// they must be at least as long. An exception anywhere returns an empty list and drops
        /// results already made.
        /// </summary>
        public static List<List<double>> getPointNewBaseFrom2References(double p1LocalX, double p1LocalY, double p1LocalZ, double p2LocalX, double p2LocalY, double p2LocalZ, double p1NewBaseX, double p1NewBaseY, double p1NewBaseZ, double p2NewBaseX, double p2NewBaseY, double p2NewBaseZ, List<double> pX, List<double> pY, List<double> pZ)
        {
            try
            {
                //rotation
                double qLocalX, qLocalY, qNewBaseX, qNewBaseY, localAzimuth, anglePointChange, localVectorAzimuth;
                qLocalX = p2LocalX - p1LocalX;
                qLocalY = p2LocalY - p1LocalY;
                qNewBaseX = p2NewBaseX - p1NewBaseX;
                qNewBaseY = p2NewBaseY - p1NewBaseY;
                localAzimuth = getAzimuthFromVector(new Vector3((float)qLocalX, (float)qLocalY, 0));
                localVectorAzimuth = getAzimuthFromVector(new Vector3((float)qNewBaseX, (float)qNewBaseY, 0));
                anglePointChange = localAzimuth - localVectorAzimuth;
                double radioAnglePointChange = anglePointChange / 180 * Math.PI;

                Matrix T = new Matrix(2, 2);
                T[0, 0] = Math.Cos(radioAnglePointChange);
                T[0, 1] = -Math.Sin(radioAnglePointChange);
                T[1, 0] = Math.Sin(radioAnglePointChange);
                T[1, 1] = Math.Cos(radioAnglePointChange);

                Matrix ptoToChange = new Matrix(2, 1);
                ptoToChange[0, 0] = p1LocalX;
                ptoToChange[1, 0] = p1LocalY;

                // Rotating p1Local first gives the shift p1NewBase − T·p1Local, which sends p1
                // exactly onto its new position; ptoToChange is then reused for each point.
                ptoToChange = T * ptoToChange;
                List<List<double>> tempResult = new List<List<double>>();
                double dxDifferenceBase = p1NewBaseX - ptoToChange[0, 0];
                double dyDifferenceBase = p1NewBaseY - ptoToChange[1, 0];
                double dzDifferenceBase = p1NewBaseZ - p1LocalZ;
                for (int i = 0; i < pX.Count; i++)
                {

                    ptoToChange[0, 0] = pX[i];
                    ptoToChange[1, 0] = pY[i];

                    ptoToChange = T * ptoToChange;

                    tempResult.Add(new List<double>() { ptoToChange[0, 0] + dxDifferenceBase, ptoToChange[1, 0] + dyDifferenceBase, pZ[i] + dzDifferenceBase });
                }
                return tempResult;
            }
            catch
            {

            }
            return new List<List<double>>();
        }

        /// <summary>
        /// Azimuth of the XY part of u in degrees, clockwise from +Y, in [0, 360): (1,1) gives 45,
        /// (−1,1) gives 315 and (0,−1) gives 180. angleBetweenVectors only spans 0..180, so for
        /// negative X the angle is mirrored as 360 − angle. A zero XY vector gives NaN from the
        /// division inside angleBetweenVectors, not the 0 of the catch.
        /// </summary>
        public static double getAzimuthFromVector(Vector3 u)
        {
            try
            {
                Vector3 uNorth = Vector3.UnitY;
                Vector3 uTemp = new Vector3(u.X, u.Y, 0);
                float angleBetweenNorthAndPoint = Mathes.angleBetweenVectors(uNorth, uTemp);
                if (uTemp.X < 0)
                {
                    return 360 - angleBetweenNorthAndPoint;
                }
                else
                {
                    return angleBetweenNorthAndPoint;
                }
            }
            catch
            {

            }
            return 0;
        }

        /// <summary>
        /// Least-squares line y = c0 + c1·x through the XY of the points, returned as (c0, c1, 0),
        /// using the same transposed normal equations as RegresionMMQ3D. Example: (0,1), (1,3) and
        /// (2,5) give (1, 2, 0). Points that all share one X leave the 2 × 2 system singular;
        /// exceptions are logged and Vector3.Zero is returned.
        /// </summary>
        public static Vector3 RegresionMMQ2D(List<Vector3> myPoints)
        {
            try
            {
                Matrix A = new Matrix(2, myPoints.Count);
                Matrix B = new Matrix(myPoints.Count, 1);
                for (int i = 0; i < myPoints.Count; i++)
                {
                    A[0, i] = 1;
                    A[1, i] = myPoints[i].X;
                    B[i, 0] = myPoints[i].Y;
                }
                Matrix C = new Matrix(2, 1);
                C = ((A * A.Transpose()).Inverse() * A) * B;
                return new Microsoft.Xna.Framework.Vector3((float)C[0, 0], (float)C[1, 0], 0);
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), e);
                return Microsoft.Xna.Framework.Vector3.Zero;
            }
        }

        /// <summary>
        /// Intersects the line through linePoints[0] and linePoints[1] with the plane through
        /// planePoints[0..2]. It solves s·u + t·v − λ·w = L0 − P0 and returns L0 + λ·w, so only λ,
        /// the third unknown, is used. Only the first two line points and the first three plane
        /// points are read. When anything throws, for instance with fewer points than those,
        /// Vector3.Zero is returned.
        /// </summary>
        public static Vector3 projectionLineInPlane(List<Vector3> planePoints, List<Vector3> linePoints)
        {
            try
            {
                Vector3 u = planePoints[1] - planePoints[0];
                Vector3 v = planePoints[2] - planePoints[0];
                Vector3 w = linePoints[1] - linePoints[0];
                Matrix A = new Matrix(3, 3);
                A[0, 0] = u.X;
                A[0, 1] = v.X;
                A[0, 2] = -w.X;
                A[1, 0] = u.Y;
                A[1, 1] = v.Y;
                A[1, 2] = -w.Y;
                A[2, 0] = u.Z;
                A[2, 1] = v.Z;
                A[2, 2] = -w.Z;
                Matrix Ai = A.Inverse();
                Matrix vector = new Matrix(3, 1);
                vector[0, 0] = linePoints[0].X - planePoints[0].X;
                vector[1, 0] = linePoints[0].Y - planePoints[0].Y;
                vector[2, 0] = linePoints[0].Z - planePoints[0].Z;
                float landa = (float)(Ai * vector)[2, 0];
                return new Vector3(linePoints[0].X + landa * w.X, linePoints[0].Y + landa * w.Y, linePoints[0].Z + landa * w.Z);
            }
            catch (Exception)
            {
            }
            return Vector3.Zero;
        }

        /// <summary>
        /// Projects points onto a vertical plane built over the XY regression line of
        /// pointsToCalculate. The plane spans the fitted line between the X of the first and the
        /// last of pointsToProject. The projected set is then shifted so its first point sits back
        /// on the first input point. Any exception returns the input list unchanged.
        /// </summary>
        public static List<Vector3> projectPointsVerticalPlane(List<Vector3> pointsToProject, List<Vector3> pointsToCalculate)
        {
            try
            {
                Vector3 regresion = RegresionMMQ2D(pointsToCalculate);

                Vector3 vector1 = new Vector3(pointsToProject.First().X, regresion.X + pointsToProject.First().X * regresion.Y, 0);
                Vector3 vector2 = new Vector3(pointsToProject.Last().X, regresion.X + pointsToProject.Last().X * regresion.Y, 0);
                // The third point lies 1 above vector1 and is nudged 0.001 in X and in Y. This
                // keeps the XY positions of the three points from being collinear (unless the
                // fitted line runs along (1,1)), so the plane comes out steep rather than exactly
                // vertical and stays expressible as z = a + b·x + c·y for projectionPointInPlane.
                Vector3 vector3 = vector1 + Vector3.UnitZ + new Vector3(0.001f, 0.001f, 0);
                Vector3 planeProjection = Mathes.getPlaneFrom3Points(vector1, vector2, vector3);

                List<Vector3> tempResult = pointsToProject.Select(x => projectionPointInPlane(x, planeProjection)).ToList();
                // Subtracting the first point's displacement anchors the whole projected set at
                // pointsToProject.First().
                Vector3 diferenceBet = tempResult.First() - pointsToProject.First();
                tempResult = tempResult.Select(x => x - diferenceBet).ToList();
                return tempResult;
            }
            catch
            {
                return pointsToProject;
            }
        }

        /// <summary>
        /// Orthogonal projection of p onto a plane given in coefficient form; Vector3.Zero is
        /// returned if the solve throws.
        /// </summary>
        public static Vector3 projectionPointInPlane(Vector3 p, Vector3 plane)
        {
            /*
            #Resolver a matrix
            ax+by+cz+d = 0
            a=1
            d=resultadoMatrix[0]
            c=resultadoMatrix[1]
            b=resultadoMatrix[2]
            ax0+by0+cz0+d = den
            -bx-z=den/c
            -cx-y=den/b

            x0+bt=x
            y0-t=y
            z0-ct=z
            */
            try
            {
                double a = plane.X;
                double b = plane.Y;
                double c = plane.Z;


                // plane holds (a, b, c) for z = a + b·x + c·y, whose normal is (b, c, −1). The 4 ×
                // 4 system solves for (t, x, y, z) with x = p.X + b·t, y = p.Y + c·t, z = p.Z − t
                // and z = a + b·x + c·y, so (x, y, z) is the foot of the perpendicular from p.
                // Example: plane (0, 1, 0), that is z = x, and p = (0, 0, 2) give t = 1 and (1, 0,
                // 1).
                Matrix A = new Matrix(4, 4);
                A[0, 0] = b;
                A[0, 1] = -1;
                A[0, 2] = 0;
                A[0, 3] = 0;
                A[1, 0] = c;
                A[1, 1] = 0;
                A[1, 2] = -1;
                A[1, 3] = 0;
                A[2, 0] = -1;
                A[2, 1] = 0;
                A[2, 2] = 0;
                A[2, 3] = -1;
                A[3, 0] = 0;
                A[3, 1] = -b;
                A[3, 2] = -c;
                A[3, 3] = 1;

                Matrix B = new Matrix(4, 1);

                B[0, 0] = -p.X;
                B[1, 0] = -p.Y;
                B[2, 0] = -p.Z;
                B[3, 0] = a;

                Matrix X = new Matrix(4, 1);

                X = A.Inverse() * B;

                return new Vector3((float)X[1, 0], (float)X[2, 0], (float)X[3, 0]);
            }
            catch
            {
            }
            return Vector3.Zero;
        }

        /// <summary>
        /// Unsigned angle in degrees, 0..180, from the arccosine of the normalized dot product:
        /// parallel vectors give 0 and opposite ones 180. A zero-length argument turns the division
        /// into 0/0, and the result is NaN with no exception.
        /// </summary>
        public static float angleBetweenVectors(Vector3 v1, Vector3 v2)
        {
            return (float)(Math.Acos(Vector3.Dot(v1, v2) / (v1.Length() * v2.Length())) * 180 / Math.PI);
        }

        /// <summary>
        /// Orders points along their main direction, starting from its higher end. Points stacked
        /// within 0.01 in both X and Y are simply sorted by Z, descending. Otherwise the points are
        /// projected onto their fitted plane, a frame aligned with a horizontal direction through
        /// them is built, and a height-versus-distance line is fitted in that frame. The original
        /// points are then sorted by their coordinate along the direction from the fitted line's
        /// higher end toward its lower end. Lists under 3 points, failed picks and exceptions
        /// return the list as it stood.
        /// </summary>
        public static List<Vector3> sortByRegresion(List<Vector3> lista)
        {
            try
            {
                if ((Math.Abs(lista.Max(x => x.X) - lista.Min(x => x.X))) < 0.01)
                {
                    if ((Math.Abs(lista.Max(x => x.Y) - lista.Min(x => x.Y))) < 0.01)
                    {
                        return lista.OrderByDescending(x => x.Z).ToList();
                    }
                }

                if (lista.Count < 3)
                {
                    return lista;
                }

                Vector3 regresion = RegresionMMQ3D(lista);

                List<Vector3> listProjection = lista.Select(x => projectionPointInPlane(x, regresion)).ToList();
                int counter = 0;
                Random rnd = new Random();
                // Two random projected points define a trial direction. The loop redraws while
                // they coincide or their difference is vertical (angle 0 or 180 to UnitZ), because
                // a vertical direction would give a zero cross product with UnitZ below. After 20
                // redraws the list is returned unsorted. new Random() has no fixed seed, so the
                // pick can differ between calls.
                Vector3 imaginaryPoint1 = listProjection[rnd.Next(0, listProjection.Count - 1)];
                Vector3 imaginaryPoint2 = listProjection[rnd.Next(0, listProjection.Count - 1)];
                float angle = Mathes.angleBetweenVectors(imaginaryPoint2 - imaginaryPoint1, ((Microsoft.Xna.Framework.Vector3.UnitZ)));
                while (Microsoft.Xna.Framework.Vector3.Distance(imaginaryPoint2, imaginaryPoint1) < 0.001 || Math.Abs(angle) < 0.001 || Math.Abs(angle - 180) < 0.001)
                {
                    imaginaryPoint1 = listProjection[rnd.Next(0, listProjection.Count - 1)];
                    imaginaryPoint2 = listProjection[rnd.Next(0, listProjection.Count - 1)];
                    angle = Mathes.angleBetweenVectors(imaginaryPoint2 - imaginaryPoint1, ((Microsoft.Xna.Framework.Vector3.UnitZ)));
                    counter++;
                    if (counter == 20)
                    {
                        return lista;
                    }
                }

                // Crossing twice with UnitZ keeps only the horizontal part of the trial direction.
                // tempVectorY = X × UnitZ is horizontal and perpendicular to it, and Y × UnitZ
                // brings back a unit horizontal X. Example: trial (1, 0, 1) yields Y = (0, −1, 0)
                // and X = (−1, 0, 0).
                Vector3 tempVectorX = imaginaryPoint2 - imaginaryPoint1;
                tempVectorX.Normalize();
                Vector3 tempVectorY = Microsoft.Xna.Framework.Vector3.Cross(tempVectorX, Microsoft.Xna.Framework.Vector3.UnitZ);
                tempVectorY.Normalize();
                Vector3 tempVectorZ = Microsoft.Xna.Framework.Vector3.UnitZ;
                tempVectorX = Microsoft.Xna.Framework.Vector3.Cross(tempVectorY, tempVectorZ);
                tempVectorX.Normalize();

                // The base is passed as [X, UnitZ, Y]. In tempList, X is therefore the distance
                // along the horizontal direction, Y the height and Z the sideways offset, and
                // RegresionMMQ2D fits height as a line in horizontal distance.
                List<Vector3> tempList = listProjection.Select(x => getPointInNewBase(x, new List<Vector3>() { tempVectorX, tempVectorZ, tempVectorY }))
                    .ToList();

                Vector3 planeRegresion = RegresionMMQ2D(tempList);

                // The fitted line is evaluated at the horizontal positions of the first and last
                // points, keeping their sideways offsets, and both ends are mapped back to world
                // coordinates.
                imaginaryPoint1 = new Vector3(tempList.First().X, planeRegresion.X + tempList.First().X * planeRegresion.Y, tempList.First().Z);
                imaginaryPoint2 = new Vector3(tempList.Last().X, planeRegresion.X + tempList.Last().X * planeRegresion.Y, tempList.Last().Z);
                imaginaryPoint1 = getPointInCanonicBase(imaginaryPoint1, new List<Vector3>() { tempVectorX, tempVectorZ, tempVectorY });
                imaginaryPoint2 = getPointInCanonicBase(imaginaryPoint2, new List<Vector3>() { tempVectorX, tempVectorZ, tempVectorY });

                // tempVectorX is made to point from the higher fitted end toward the lower or
                // equal one. It is no longer horizontal, and the two cross products below complete
                // it to an orthogonal frame whose first axis is this slope direction.
                if (imaginaryPoint2.Z < imaginaryPoint1.Z)
                {
                    tempVectorX = imaginaryPoint2 - imaginaryPoint1;
                }
                else
                {
                    tempVectorX = imaginaryPoint1 - imaginaryPoint2;
                }

                tempVectorY = Microsoft.Xna.Framework.Vector3.Cross(tempVectorX, tempVectorZ);
                tempVectorZ = Microsoft.Xna.Framework.Vector3.Cross(tempVectorX, tempVectorY);



                tempVectorX.Normalize();
                tempVectorY.Normalize();
                tempVectorZ.Normalize();

                // Sorting by the first coordinate in that frame orders the original points from
                // the higher end downward; the projections only served to find the direction.
                lista = lista.OrderBy(x => getPointInNewBase(x, new List<Vector3>() { tempVectorX, tempVectorY, tempVectorZ }).X).ToList();
            }
            catch
            {
            }
            return lista;
        }

        /// <summary>
        /// Builds a base from three random, non-collinear points of the set: the first axis along
        /// p1 − p0, the third the plane normal, and the second in the plane at right angles to the
        /// first. It is returned as [in-plane axis, second in-plane axis, normal]. Components are
        /// rounded to 3 decimals, so the vectors are only close to unit length and orthogonal. 10
        /// points or fewer, more than 1000 failed redraws or any exception yield the canonical
        /// [UnitX, UnitY, UnitZ].
        /// </summary>
        public static List<Vector3> getBaseForPlanePoints(List<Vector3> myPoints)
        {
            try
            {
                if (myPoints.Count <= 10)
                {
                    return new List<Vector3>() { Microsoft.Xna.Framework.Vector3.UnitX, Microsoft.Xna.Framework.Vector3.UnitY, Microsoft.Xna.Framework.Vector3.UnitZ };
                }

                Random rnd = new Random();
                Vector3 point_0 = myPoints[rnd.Next(0, myPoints.Count - 1)];
                Vector3 point_1 = myPoints[rnd.Next(0, myPoints.Count - 1)];
                Vector3 point_2 = myPoints[rnd.Next(0, myPoints.Count - 1)];

                double counter = 0;

                while (Math.Abs(Microsoft.Xna.Framework.Vector3.Cross((point_1 - point_0), (point_2 - point_0)).Length()) < 0.001)
                {
                    point_0 = myPoints[rnd.Next(0, myPoints.Count - 1)];
                    point_1 = myPoints[rnd.Next(0, myPoints.Count - 1)];
                    point_2 = myPoints[rnd.Next(0, myPoints.Count - 1)];
                    counter++;
                    if (counter > 1000)
                    {
                        return new List<Vector3>() { Microsoft.Xna.Framework.Vector3.UnitX, Microsoft.Xna.Framework.Vector3.UnitY, Microsoft.Xna.Framework.Vector3.UnitZ };
                    }
                }

                Vector3 newVector_X = point_1 - point_0;
                newVector_X.Normalize();
                Vector3 newVector_Z = point_2 - point_0;
                newVector_Z.Normalize();
                // newVector_Y = X × (p2 − p0) is the normal. Crossing it back with X gives an
                // in-plane axis at right angles to X, replacing the raw p2 − p0 direction.
                Vector3 newVector_Y = Microsoft.Xna.Framework.Vector3.Cross(newVector_X, newVector_Z);
                newVector_Y.Normalize();
                newVector_Z = Microsoft.Xna.Framework.Vector3.Cross(newVector_Y, newVector_X);
                newVector_Z.Normalize();

                newVector_X = new Vector3((float)Math.Round(newVector_X.X, 3), (float)Math.Round(newVector_X.Y, 3), (float)Math.Round(newVector_X.Z, 3));
                newVector_Z = new Vector3((float)Math.Round(newVector_Z.X, 3), (float)Math.Round(newVector_Z.Y, 3), (float)Math.Round(newVector_Z.Z, 3));
                newVector_Y = new Vector3((float)Math.Round(newVector_Y.X, 3), (float)Math.Round(newVector_Y.Y, 3), (float)Math.Round(newVector_Y.Z, 3));

                return new List<Vector3>() { newVector_X, newVector_Z, newVector_Y };
            }
            catch (Exception)
            {
                return new List<Vector3>() { Microsoft.Xna.Framework.Vector3.UnitX, Microsoft.Xna.Framework.Vector3.UnitY, Microsoft.Xna.Framework.Vector3.UnitZ };
            }
        }

        /// <summary>
        /// Tests only the first three points: true when |(p2 − p0) × (p1 − p0)|, twice the triangle
        /// area, is under 0.001, so the cut-off depends on the coordinate scale. Fewer than three
        /// points make the indexing throw, which also returns true.
        /// </summary>
        public static bool CollinearityTest(List<Vector3> points)
        {
            try
            {
                Vector3 v1v0 = points[1] - points[0];
                if (Microsoft.Xna.Framework.Vector3.Cross((points[2] - points[0]), v1v0).Length() < 0.001)
                {
                    return true;
                }
                return false;
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Plane through three points as (a, b, c) with z = a + b·x + c·y; for example (0,0,1),
        /// (1,0,3) and (0,1,2) give (1, 2, 1). When the XY positions are collinear, the plane is
        /// refitted as y = a + b·x + c·z and rewritten as z = −a/c − (b/c)·x + (1/c)·y. If that c
        /// is 0 too, x = a + b·y + c·z is used and rewritten as z = −a/c + (1/c)·x − (b/c)·y, with
        /// a zero c replaced by 0.01 before dividing. There is no catch here, so exceptions from
        /// Solve reach the caller.
        /// </summary>
        public static Vector3 getPlaneFrom3Points(Vector3 p1, Vector3 p2, Vector3 p3)
        {
            /*
             * Ejercicio a=1.
             * 
             * ax + by + cz +d =0
             * x+ay+bz+c=0
             * 
             */

            Matrix A = new Matrix(3, 3);
            A[0, 0] = 1;
            A[0, 1] = p1.X;
            A[0, 2] = p1.Y;
            A[1, 0] = 1;
            A[1, 1] = p2.X;
            A[1, 2] = p2.Y;
            A[2, 0] = 1;
            A[2, 1] = p3.X;
            A[2, 2] = p3.Y;

            Matrix B = new Matrix(3, 1);
            B[0, 0] = p1.Z;
            B[1, 0] = p2.Z;
            B[2, 0] = p3.Z;

            Matrix X = new Matrix(3, 1);


            if (!A.IsSingular)
            {
                X = A.Solve(B);
                return new Microsoft.Xna.Framework.Vector3((float)X[0, 0], (float)X[1, 0], (float)X[2, 0]);
            }
            else
            {
                A[0, 0] = 1;
                A[0, 1] = p1.X;
                A[0, 2] = p1.Z;
                A[1, 0] = 1;
                A[1, 1] = p2.X;
                A[1, 2] = p2.Z;
                A[2, 0] = 1;
                A[2, 1] = p3.X;
                A[2, 2] = p3.Z;
                B[0, 0] = p1.Y;
                B[1, 0] = p2.Y;
                B[2, 0] = p3.Y;

                X = A.Solve(B);
                if (X[2, 0] != 0)
                {
                    return new Microsoft.Xna.Framework.Vector3((float)(-X[0, 0] / X[2, 0]), (float)(-X[1, 0] / X[2, 0]), (float)(1 / X[2, 0]));
                }
                else
                {
                    A[0, 0] = 1;
                    A[0, 1] = p1.Y;
                    A[0, 2] = p1.Z;
                    A[1, 0] = 1;
                    A[1, 1] = p2.Y;
                    A[1, 2] = p2.Z;
                    A[2, 0] = 1;
                    A[2, 1] = p3.Y;
                    A[2, 2] = p3.Z;
                    B[0, 0] = p1.X;
                    B[1, 0] = p2.X;
                    B[2, 0] = p3.X;

                    X = A.Solve(B);

                    if (X[2, 0] == 0)
                    {
                        X[2, 0] = 0.01;
                    }

                    return new Microsoft.Xna.Framework.Vector3((float)(-X[0, 0] / X[2, 0]), (float)(1 / X[2, 0]), (float)(-X[1, 0] / X[2, 0]));
                }
            }
        }

        /// <summary>
        /// Coordinates of MyPoint in a base whose vectors sit as matrix columns, found as M⁻¹·p;
        /// getPointInCanonicBase undoes this with M·coords. Example: base [UnitX, UnitZ, UnitY]
        /// maps (1, 2, 3) to (1, 3, 2). The base must be three independent vectors, and there is no
        /// catch, so a failing inversion reaches the caller.
        /// </summary>
        public static Vector3 getPointInNewBase(Vector3 MyPoint, List<Vector3> NewBase)
        {
            Matrix NewBaseM = new Matrix(3, 3);
            NewBaseM[0, 0] = NewBase[0].X;
            NewBaseM[1, 0] = NewBase[0].Y;
            NewBaseM[2, 0] = NewBase[0].Z;
            NewBaseM[0, 1] = NewBase[1].X;
            NewBaseM[1, 1] = NewBase[1].Y;
            NewBaseM[2, 1] = NewBase[1].Z;
            NewBaseM[0, 2] = NewBase[2].X;
            NewBaseM[1, 2] = NewBase[2].Y;
            NewBaseM[2, 2] = NewBase[2].Z;
            Matrix B = NewBaseM.Inverse();
            Matrix MyPointMatrix = new Matrix(3, 1);

            MyPointMatrix[0, 0] = MyPoint.X;
            MyPointMatrix[1, 0] = MyPoint.Y;
            MyPointMatrix[2, 0] = MyPoint.Z;
            Matrix Result = new Matrix(3, 1);

            Result = B * MyPointMatrix;

            return new Microsoft.Xna.Framework.Vector3((float)Result[0, 0], (float)Result[1, 0], (float)Result[2, 0]);
        }

        /// <summary>
        /// Inverse of getPointInNewBase: rebuilds world coordinates as coords.X·Base[0] +
        /// coords.Y·Base[1] + coords.Z·Base[2]. Example: coordinates (1, 3, 2) in base [UnitX,
        /// UnitZ, UnitY] give (1, 2, 3).
        /// </summary>
        public static Vector3 getPointInCanonicBase(Vector3 MyPoint, List<Vector3> Base)
        {
            Matrix NewBaseM = new Matrix(3, 3);
            NewBaseM[0, 0] = Base[0].X;
            NewBaseM[1, 0] = Base[0].Y;
            NewBaseM[2, 0] = Base[0].Z;
            NewBaseM[0, 1] = Base[1].X;
            NewBaseM[1, 1] = Base[1].Y;
            NewBaseM[2, 1] = Base[1].Z;
            NewBaseM[0, 2] = Base[2].X;
            NewBaseM[1, 2] = Base[2].Y;
            NewBaseM[2, 2] = Base[2].Z;
            Matrix MyPointMatrix = new Matrix(3, 1);

            MyPointMatrix[0, 0] = MyPoint.X;
            MyPointMatrix[1, 0] = MyPoint.Y;
            MyPointMatrix[2, 0] = MyPoint.Z;
            Matrix Result = new Matrix(3, 1);

            Result = NewBaseM * MyPointMatrix;

            return new Microsoft.Xna.Framework.Vector3((float)Result[0, 0], (float)Result[1, 0], (float)Result[2, 0]);
        }

        /// <summary>
        /// Orthogonal projection of p onto the infinite line through r1 and r2: r1 plus the unit
        /// direction times the scalar projection (p − r1)·(r2 − r1)/|r2 − r1|. Example: r1 at the
        /// origin, r2 = (2,0,0) and p = (1,5,0) give 2/2 = 1 and the point (1,0,0).
        /// </summary>
        public static Vector3 projectionPointInLine(Vector3 p, Vector3 r1, Vector3 r2)
        {
            Vector3 p_r1 = p - r1;
            Vector3 r2_r1 = r2 - r1;
            Vector3 normalizedP = r2 - r1;
            normalizedP.Normalize();
            return r1 + normalizedP * Microsoft.Xna.Framework.Vector3.Dot(p_r1, r2_r1) / r2_r1.Length();
        }

        /// <summary>
        /// Area test: the three sub-triangles formed with p, each divided by the whole triangle's
        /// area, sum to 1 when p is inside or on an edge, and the sum must be within 0.001 of 1.
        /// Example: triangle (0,0), (1,0), (0,1) with p (0.25, 0.25) gives 0.25 + 0.5 + 0.25 = 1.
        /// Areas come from 3D cross products, so a p off the triangle's plane raises the sum and
        /// returns false. A triangle of zero area divides by zero and also returns false.
        /// </summary>
        public static bool isPointInTriangle(Vector3 t1, Vector3 t2, Vector3 t3, Vector3 p)
        {
            double size = Math.Abs(Microsoft.Xna.Framework.Vector3.Cross(t2 - t1, t3 - t1).Length()) / 2;

            double a = Math.Abs(Microsoft.Xna.Framework.Vector3.Cross(t2 - t1, p - t1).Length()) / 2 / size;
            double b = Math.Abs(Microsoft.Xna.Framework.Vector3.Cross(t3 - t2, p - t2).Length()) / 2 / size;
            double c = Math.Abs(Microsoft.Xna.Framework.Vector3.Cross(t1 - t3, p - t3).Length()) / 2 / size;

            if (Math.Abs(a + b + c - 1) < 0.001)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Distance from P to the infinite line through L1 and L2, computed as |(P − L1) × (L2 −
        /// L1)| / |L2 − L1|. Coinciding L1 and L2 fall back to the plain distance from P. Example:
        /// L1 at the origin, L2 = (4,0,0) and P = (2,3,0) give 12/4 = 3.
        /// </summary>
        public static float distancePointAndLine(Vector3 L1, Vector3 L2, Vector3 P)
        {
            Vector3 L1P = P - L1;
            Vector3 L1L2 = L2 - L1;
            if (L1L2.Length() == 0)
            {
                return Microsoft.Xna.Framework.Vector3.Distance(L2, P);
            }

            return (float)Math.Abs(Microsoft.Xna.Framework.Vector3.Cross(L1P, L1L2).Length() / L1L2.Length());
        }

        /// <summary>
        /// Distance from P to the segment AB (not the infinite line): the foot of the
        /// perpendicular is clamped to the segment's ends.
        /// </summary>
        public static float distancia_Ponto_Segmento(Vector3 P, Vector3 A, Vector3 B)
        {
            Vector3 AB = B - A;
            float lengthSquared = Vector3.Dot(AB, AB);
            if (lengthSquared == 0)
            {
                return Vector3.Distance(A, P);
            }
            // t is P's position along AB as a fraction of its length, clamped to 0..1. Example: A
            // at the origin, B = (2,0,0) and P = (3,1,0) give t = 6/4 = 1.5, clamped to 1, so the
            // distance is measured from B and equals √2.
            float t = Math.Max(0, Math.Min(1, Vector3.Dot(P - A, AB) / lengthSquared));
            return Vector3.Distance(A + t * AB, P);
        }

        public static float pointToPointDistanceV2(Vector2 p1, Vector2 p2)
        {
            return Vector2.Distance(p1, p2);
        }

        /// <summary>
        /// In-circle test on XY. The three circle points are first reordered by ConvexHull.getPoly,
        /// since the sign of the 4 × 4 determinant with rows (x, y, x² + y², 1) flips with their
        /// orientation. The result is true when the determinant is zero (P on the circle) or
        /// negative. Anything thrown, including fewer than three points coming back from getPoly,
        /// gives false.
        /// </summary>
        public static bool CircleBy3PointsContainsPoint(Vector3 PC1, Vector3 PC2, Vector3 PC3, Vector3 P)
        {
            try
            {
                List<Vector3> poly = ConvexHull.getPoly(new List<Vector3>() { PC1, PC2, PC3 });
                PC1 = poly[0];
                PC2 = poly[1];
                PC3 = poly[2];
                Matrix A = new Matrix(4, 4);
                A[0, 0] = PC1.X;
                A[0, 1] = PC1.Y;
                A[0, 2] = PC1.X * PC1.X + PC1.Y * PC1.Y;
                A[0, 3] = 1;
                A[1, 0] = PC2.X;
                A[1, 1] = PC2.Y;
                A[1, 2] = PC2.X * PC2.X + PC2.Y * PC2.Y;
                A[1, 3] = 1;
                A[2, 0] = PC3.X;
                A[2, 1] = PC3.Y;
                A[2, 2] = PC3.X * PC3.X + PC3.Y * PC3.Y;
                A[2, 3] = 1;
                A[3, 0] = P.X;
                A[3, 1] = P.Y;
                A[3, 2] = P.X * P.X + P.Y * P.Y;
                A[3, 3] = 1;
                if (A.Determinant() <= 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Twice the signed area of the triangle L1, L2, P in XY, as the 3 × 3 determinant with a
        /// column of ones. It is positive when P lies counterclockwise of L1→L2 (x right, y up),
        /// negative when clockwise and zero on the line. Example: L1 at the origin, L2 = (1,0) and
        /// P = (0,1) give 1. An exception leaves 0.
        /// </summary>
        public static double getSide2D(Vector3 L1, Vector3 L2, Vector3 P)
        {
            double side = 0;
            try
            {
                Matrix A = new Matrix(3, 3);
                A[0, 0] = L1.X;
                A[0, 1] = L1.Y;
                A[0, 2] = 1;
                A[1, 0] = L2.X;
                A[1, 1] = L2.Y;
                A[1, 2] = 1;
                A[2, 0] = P.X;
                A[2, 1] = P.Y;
                A[2, 2] = 1;
                side = A.Determinant();
            }
            catch
            {
            }
            return side;
        }

        /// <summary>
        /// Area enclosed by the closed polygon in XY, summing the trapezoid under each edge,
        /// (x[i+1] − x[i])·(y[i+1] + y[i])/2, then taking the absolute value so either winding
        /// gives a positive area. Example: the unit square (0,0), (1,0), (1,1), (0,1) sums 0 + 0 −
        /// 1 + 0 = −1, area 1. An empty list throws on tmp[0], and there is no catch.
        /// </summary>
        public static double getAreaPolygon(List<Vector3> vectorList)
        {
            /*creating a copy of vector list. The size of the copy should be by one greater than the 
             * original size.
             */
            Vector3[] tmp = vectorList.ToArray();
            int n = tmp.Length;
            Vector3[] newVectorArray = new Vector3[n + 1];
            tmp.CopyTo(newVectorArray, 0);

            //copying the first element to the last index
            newVectorArray[n] = tmp[0];

            double area = 0;

            //calculating the area by the formula
            for (int i = 0; i < n; i++)
            {
                area += (newVectorArray[i + 1].X - newVectorArray[i].X)
                        * (newVectorArray[i + 1].Y + newVectorArray[i].Y) / 2;
            }

            return Math.Abs(area);
        }

        /// <summary>
        /// Even-odd crossing test in XY, with Z ignored. A vertical ray from the point is tested
        /// against each edge, closing edge included, and the result flips for every edge that
        /// straddles the point's X and passes above it. Fewer than 3 vertices give false.
        /// </summary>
        public static bool VerifyIfPointIsInsidePolygon(List<Vector3> polygon, Vector3 pointToVerify)
        {

            bool tempResult = false;
            if (polygon.Count < 3)
            {
                return tempResult;
            }

            List<Vector3> newPoints = new List<Vector3>();
            newPoints.AddRange(polygon);

            Vector3 newPoint = pointToVerify;

            Vector3 OldPoint = new Vector3(newPoints[newPoints.Count - 1].X, newPoints[newPoints.Count - 1].Y, 0);

            for (int i = 0; i < newPoints.Count; i++)
            {
                Vector3 p2 = new Vector3(newPoints[i].X, newPoints[i].Y, 0);
                Vector3 p1, p2_aux;
                if (p2.X > OldPoint.X)
                {
                    p1 = OldPoint;
                    p2_aux = p2;
                }
                else
                {
                    p1 = p2;
                    p2_aux = OldPoint;
                }

                // Straddle check: (p2.X < x) == (x <= OldPoint.X) holds when x lies in (p2.X,
                // OldPoint.X] or in (OldPoint.X, p2.X]. The half-open ranges make a ray through a
                // shared vertex count it once, and vertical edges never count. p1 is the edge's
                // left end, so the cross-multiplied test means the point lies below the edge.
                // Example: square (0,0), (4,0), (4,4), (0,4) with point (1,1): only the top edge
                // qualifies, so the result is true.
                if (p2.X < newPoint.X == newPoint.X <= OldPoint.X
                    && ((newPoint.Y - p1.Y) * (p2_aux.X - p1.X) < (p2_aux.Y - p1.Y) * (newPoint.X - p1.X)))
                {
                    tempResult = !tempResult;
                }

                OldPoint = p2;
            }
            return tempResult;
        }

        /// <summary>
        /// Same-side test: for each consecutive pair poly[i], poly[i+1], the cross product tells
        /// which side of that edge's line the point lies on. Any exact zero returns true. Otherwise
        /// the result is false as soon as two neighbouring values differ in sign, and true when all
        /// share one sign. A list of fewer than two points yields no values and true.
        /// </summary>
        public static bool VerifyIfPointIsInsidePolygonLayerBase(List<Vector3> poly, Vector3 point)
        {
            var result = poly.Skip(1).Select((p, i) =>
               (point.Y - poly[i].Y) * (p.X - poly[i].X) -
               (point.X - poly[i].X) * (p.Y - poly[i].Y)).ToList();
            if (result.Any(p => p == 0))
            {
                return true;
            }
            for (int i = 1; i < result.Count(); i++)
            {
                if (result[i] * result[i - 1] < 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The same crossing test for a MyVector3Terrain point, reading its X and Y.
        /// </summary>
        public static bool VerifyIfPointIsInsidePolygon(List<Vector3> polygon, ImportTerrainInformation.MyVector3Terrain pointToVerify)
        {
            bool tempResult = false;
            if (polygon.Count < 3)
            {
                return tempResult;
            }

            List<Vector3> newPoints = new List<Vector3>();
            newPoints.AddRange(polygon);

            ImportTerrainInformation.MyVector3Terrain newPoint = pointToVerify;

            Vector3 OldPoint = new Vector3(newPoints[newPoints.Count - 1].X, newPoints[newPoints.Count - 1].Y, 0);

            for (int i = 0; i < newPoints.Count; i++)
            {
                Vector3 p2 = new Vector3(newPoints[i].X, newPoints[i].Y, 0);
                Vector3 p1, p2_aux;
                if (p2.X > OldPoint.X)
                {
                    p1 = OldPoint;
                    p2_aux = p2;
                }
                else
                {
                    p1 = p2;
                    p2_aux = OldPoint;
                }

                if (p2.X < newPoint.X == newPoint.X <= OldPoint.X
                    && ((newPoint.Y - p1.Y) * (p2_aux.X - p1.X) < (p2_aux.Y - p1.Y) * (newPoint.X - p1.X)))
                {
                    tempResult = !tempResult;
                }

                OldPoint = p2;
            }
            return tempResult;
        }

        /// <summary>
        /// Rotates point counterclockwise about center by degrees in XY (x right, y up): the offset
        /// from center goes through the standard 2D rotation and is added back. Example: (1,0)
        /// rotated about the origin by 90 gives about (0,1), with tiny float residue in X.
        /// </summary>
        public static Vector3 RotationXYbyAnyDegrees(Vector3 point, Vector3 center, float degrees)
        {
            Vector3 tempVector = point - center;
            Vector3 resultPoint = new Vector3((float)Math.Cos(degrees * Math.PI / 180) * tempVector.X - (float)Math.Sin(degrees * Math.PI / 180) * tempVector.Y, (float)Math.Sin(degrees * Math.PI / 180) * tempVector.X + (float)Math.Cos(degrees * Math.PI / 180) * tempVector.Y, point.Z);
            return resultPoint + center;
        }

        /// <summary>
        /// Centre of the axis-aligned bounding box, not the mean. Each axis is max/2 + min/2;
        /// halving before adding keeps max + min from overflowing float. Example: (0,0,0), (4,2,0)
        /// and (1,8,6) give (2,4,3). An empty list gives Vector3.Zero.
        /// </summary>
        public static Vector3 getCenterOfPoints(List<Vector3> list)
        {
            try
            {
                if (list.Count == 0)
                {
                    return Vector3.Zero;
                }

                float X = list.Max(x => x.X) / 2 + list.Min(x => x.X) / 2;
                float Y = list.Max(x => x.Y) / 2 + list.Min(x => x.Y) / 2;
                float Z = list.Max(x => x.Z) / 2 + list.Min(x => x.Z) / 2;
                return new Vector3(X, Y, Z);
            }
            catch
            {
                return Vector3.Zero;
            }
        }

        public static bool verifyIfPointIsInsideTrangle3D(Vector3 t1, Vector3 t2, Vector3 t3, Vector3 p)
        {
            /*from a plane Ax+By+Cz+d=0 the new base will be u {-d/C,0,A}, v {0,-d/C,B} y W {A,B,C} where u, v and w are orthogonal.
             * I will add u with v and w with v{0,0,1} and then change the base of the problem
             * then the terms with Z will be removed and we verify if its inside the triangle*/
            try
            {
                // The base is U along t1→t3, U × UnitZ, and UnitZ itself. Because the third vector
                // is UnitZ, the first two coordinates of any point depend only on its X and Y,
                // through one fixed linear map, and the 2D crossing test ignores the third. The
                // result is therefore the point-in-triangle test of all four points seen from
                // above. Any exception leads to false.
                Vector3 U = t3 - t1;
                Vector3 UcrossV = Microsoft.Xna.Framework.Vector3.Cross(U, Vector3.UnitZ);

                U.Normalize();
                UcrossV.Normalize();
                Vector3 V = Vector3.UnitZ;//(the actual normal of the plane is the same as
                V.Normalize();//the normal to the xy plane);

                Vector3 newP = getPointInNewBase(p, new List<Vector3>() { U, UcrossV, V });
                Vector3 newT1 = getPointInNewBase(t1, new List<Vector3>() { U, UcrossV, V });
                Vector3 newT2 = getPointInNewBase(t2, new List<Vector3>() { U, UcrossV, V });
                Vector3 newT3 = getPointInNewBase(t3, new List<Vector3>() { U, UcrossV, V });

                if (VerifyIfPointIsInsidePolygon(new List<Vector3>() { newT1, newT2, newT3 }, newP))
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Determinant with u, v and w as rows, equal to the scalar triple product u · (v × w); it
        /// is 0 when the computation throws.
        /// </summary>
        public static double getDeterminante3by3(Vector3 u, Vector3 v, Vector3 w)
        {
            try
            {
                Matrix A = new Matrix(3, 3);
                A[0, 0] = u.X;
                A[0, 1] = u.Y;
                A[0, 2] = u.Z;
                A[1, 0] = v.X;
                A[1, 1] = v.Y;
                A[1, 2] = v.Z;
                A[2, 0] = w.X;
                A[2, 1] = w.Y;
                A[2, 2] = w.Z;
                return A.Determinant();
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// True when the three vectors, placed as matrix columns, are linearly dependent according
        /// to IsSingular. Fewer than three vectors, or any other exception, is logged and also
        /// reads as true.
        /// </summary>
        public static bool isSingular(List<Vector3> vectores)
        {
            try
            {
                Matrix A = new Matrix(3, 3);
                for (int i = 0; i < 3; i++)
                {
                    A[0, i] = vectores[i].X;
                    A[1, i] = vectores[i].Y;
                    A[2, i] = vectores[i].Z;
                }

                if (A.IsSingular)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), e);
                return true;
            }
        }

        /// <summary>
        /// Least-absolute-deviation fit of y = a + b·x + c·z, solved as a linear program. Each
        /// point gets a non-negative slack α_i bounded by its residual in both signs, and the sum
        /// of slacks is minimized with the simplex directive. Returns (a, b, c). The model is built
        /// from the list RandomSample.getSample returns for numberSample. Y is the dependent value
        /// here, unlike in RegresionByMinRes3DRevised.
        /// </summary>
        public static Vector3 RegresionByMinRes3D(List<Vector3> ListVector3, int numberSample)
        {
            ListVector3 = RandomSample.getSample(ListVector3, numberSample);

            // Create the solver context
            Microsoft.SolverFoundation.Services.SolverContext context = Microsoft.SolverFoundation.Services.SolverContext.GetContext();

            // This isn't necessary for this exercise, but is useful
            // in cases where you are testing or profiling multiple models end-to-end.
            context.ClearModel();

            // We can create as many models as we like, but we only need one for this exercise
            Microsoft.SolverFoundation.Services.Model model = context.CreateModel();

            // Create the different solver options (decisions)
            Microsoft.SolverFoundation.Services.Decision a = new Microsoft.SolverFoundation.Services.Decision(Microsoft.SolverFoundation.Services.Domain.Real, "A");
            Microsoft.SolverFoundation.Services.Decision b = new Microsoft.SolverFoundation.Services.Decision(Microsoft.SolverFoundation.Services.Domain.Real, "B");
            Microsoft.SolverFoundation.Services.Decision c = new Microsoft.SolverFoundation.Services.Decision(Microsoft.SolverFoundation.Services.Domain.Real, "C");
            // GetContext above hands back the one shared SolverContext, and ClearModel drops its
            // previous model, so concurrent calls to these fits would all share a single model.
            model.AddDecisions(a, b, c);

            List<Microsoft.SolverFoundation.Services.Decision> listDecision = new List<Decision>();
            for (int i = 0; i < ListVector3.Count; i++)
            {
                Microsoft.SolverFoundation.Services.Decision tempDecision = new Microsoft.SolverFoundation.Services.Decision(Microsoft.SolverFoundation.Services.Domain.RealNonnegative, "Alpha_" + i.ToString());
                listDecision.Add(tempDecision);
            }
            model.AddDecisions(listDecision.ToArray());
            Microsoft.SolverFoundation.Services.SumTermBuilder sumatoria = new Microsoft.SolverFoundation.Services.SumTermBuilder(ListVector3.Count());
            // Each point adds −α_i ≤ a + b·x + c·z − y ≤ α_i. At the optimum α_i equals the
            // absolute residual, so minimizing the sum of slacks minimizes the total absolute
            // error; residuals 0, 0 and 27, for instance, cost 27.
            for (int i = 0; i < ListVector3.Count; i++)
            {
                // Add constraint to the model
                model.AddConstraints("alpha" + i.ToString(), a + b * ListVector3[i].X + c * ListVector3[i].Z - ListVector3[i].Y <= listDecision[i], a + b * ListVector3[i].X + c * ListVector3[i].Z - ListVector3[i].Y >= -listDecision[i]);

                sumatoria.Add(listDecision[i]);
            }

            // Add the goal to the model
            model.AddGoal("cost", Microsoft.SolverFoundation.Services.GoalKind.Minimize, sumatoria.ToTerm());

            // Run
            Microsoft.SolverFoundation.Services.Solution solution = context.Solve(new Microsoft.SolverFoundation.Services.SimplexDirective());


            // The Solution object is not inspected; the decision values are read directly after
            // Solve.
            return new Microsoft.Xna.Framework.Vector3((float)a.ToDouble(), (float)b.ToDouble(), (float)c.ToDouble());
        }
        /// <summary>
        /// Same linear program as RegresionByMinRes3D, but fitting z = a + b·x + c·y, so its (a, b,
        /// c) follows the plane layout used by RegresionMMQ3D and projectionPointInPlane.
        /// </summary>
        public static Vector3 RegresionByMinRes3DRevised(List<Vector3> ListVector3, int numberSample)
        {
            ListVector3 = RandomSample.getSample(ListVector3, numberSample);

            // Create the solver context
            Microsoft.SolverFoundation.Services.SolverContext context = Microsoft.SolverFoundation.Services.SolverContext.GetContext();

            // This isn't necessary for this exercise, but is useful
            // in cases where you are testing or profiling multiple models end-to-end.
            context.ClearModel();

            // We can create as many models as we like, but we only need one for this exercise
            Microsoft.SolverFoundation.Services.Model model = context.CreateModel();

            // Create the different solver options (decisions)
            Microsoft.SolverFoundation.Services.Decision a = new Microsoft.SolverFoundation.Services.Decision(Microsoft.SolverFoundation.Services.Domain.Real, "A");
            Microsoft.SolverFoundation.Services.Decision b = new Microsoft.SolverFoundation.Services.Decision(Microsoft.SolverFoundation.Services.Domain.Real, "B");
            Microsoft.SolverFoundation.Services.Decision c = new Microsoft.SolverFoundation.Services.Decision(Microsoft.SolverFoundation.Services.Domain.Real, "C");
            model.AddDecisions(a, b, c);

            List<Microsoft.SolverFoundation.Services.Decision> listDecision = new List<Decision>();
            for (int i = 0; i < ListVector3.Count; i++)
            {
                Microsoft.SolverFoundation.Services.Decision tempDecision = new Microsoft.SolverFoundation.Services.Decision(Microsoft.SolverFoundation.Services.Domain.RealNonnegative, "Alpha_" + i.ToString());
                listDecision.Add(tempDecision);
            }
            model.AddDecisions(listDecision.ToArray());
            Microsoft.SolverFoundation.Services.SumTermBuilder sumatoria = new Microsoft.SolverFoundation.Services.SumTermBuilder(ListVector3.Count());
            for (int i = 0; i < ListVector3.Count; i++)
            {
                // Add constraint to the model
                model.AddConstraints("alpha" + i.ToString(), a + b * ListVector3[i].X + c * ListVector3[i].Y - ListVector3[i].Z <= listDecision[i], a + b * ListVector3[i].X + c * ListVector3[i].Y - ListVector3[i].Z >= -listDecision[i]);

                sumatoria.Add(listDecision[i]);
            }

            // Add the goal to the model
            model.AddGoal("cost", Microsoft.SolverFoundation.Services.GoalKind.Minimize, sumatoria.ToTerm());

            // Run
            Microsoft.SolverFoundation.Services.Solution solution = context.Solve(new Microsoft.SolverFoundation.Services.SimplexDirective());

            return new Microsoft.Xna.Framework.Vector3((float)a.ToDouble(), (float)b.ToDouble(), (float)c.ToDouble());
        }

        /// <summary>
        /// Least-absolute-deviation line y = a + b·x, fitted on the list RandomSample.getSample
        /// returns for 1000 and returned as (a, b, 0) in the layout of RegresionMMQ2D. Example: for
        /// (0,0), (1,1), (2,2), (3,30) the line y = x has a total error of 27, while a
        /// least-squares line is pulled toward the last point.
        /// </summary>
        public static Vector3 RegresionByMinRes2D(List<Vector3> ListVector3)
        {
            ListVector3 = RandomSample.getSample(ListVector3, 1000);

            // Create the solver context
            Microsoft.SolverFoundation.Services.SolverContext context = Microsoft.SolverFoundation.Services.SolverContext.GetContext();

            // This isn't necessary for this exercise, but is useful
            // in cases where you are testing or profiling multiple models end-to-end.
            context.ClearModel();

            // We can create as many models as we like, but we only need one for this exercise
            Microsoft.SolverFoundation.Services.Model model = context.CreateModel();

            // Create the different solver options (decisions)
            Microsoft.SolverFoundation.Services.Decision a = new Microsoft.SolverFoundation.Services.Decision(Microsoft.SolverFoundation.Services.Domain.Real, "A");
            Microsoft.SolverFoundation.Services.Decision b = new Microsoft.SolverFoundation.Services.Decision(Microsoft.SolverFoundation.Services.Domain.Real, "B");
            model.AddDecisions(a, b);

            List<Microsoft.SolverFoundation.Services.Decision> listDecision = new List<Decision>();
            for (int i = 0; i < ListVector3.Count; i++)
            {
                Microsoft.SolverFoundation.Services.Decision tempDecision = new Microsoft.SolverFoundation.Services.Decision(Microsoft.SolverFoundation.Services.Domain.RealNonnegative, "Alpha_" + i.ToString());
                listDecision.Add(tempDecision);
            }
            model.AddDecisions(listDecision.ToArray());
            Microsoft.SolverFoundation.Services.SumTermBuilder sumatoria = new Microsoft.SolverFoundation.Services.SumTermBuilder(ListVector3.Count());
            for (int i = 0; i < ListVector3.Count; i++)
            {
                // Add constraint to the model
                model.AddConstraints("alpha" + i.ToString(), a + b * ListVector3[i].X - ListVector3[i].Y <= listDecision[i], a + b * ListVector3[i].X - ListVector3[i].Y >= -listDecision[i]);
                sumatoria.Add(listDecision[i]);
            }

            // Add the goal to the model
            model.AddGoal("cost", Microsoft.SolverFoundation.Services.GoalKind.Minimize, sumatoria.ToTerm());

            // Run
            Microsoft.SolverFoundation.Services.Solution solution = context.Solve(new Microsoft.SolverFoundation.Services.SimplexDirective());


            return new Microsoft.Xna.Framework.Vector3((float)a.ToDouble(), (float)b.ToDouble(), 0);
        }

        /// <summary>
        /// Sample standard deviation, dividing by n − 1: [1, 2, 3] gives √(2/2) = 1. One value
        /// gives 0/0 = NaN, and an empty list makes Average throw.
        /// </summary>
        public static float StdDesv(List<float> residuos)
        {
            float promedio = residuos.Average();
            return (float)Math.Sqrt(residuos.Select(x => (float)Math.Pow(x - promedio, 2)).Sum() / (residuos.Count - 1));

        }
        /// <summary>
        /// Double version of the same n − 1 formula; GetDeviationStandard below divides by n
        /// instead.
        /// </summary>
        public static double StdDesv(List<double> residuos)
        {
            double promedio = residuos.Average();
            return Math.Sqrt(residuos.Select(x => (double)Math.Pow(x - promedio, 2)).Sum() / (residuos.Count - 1));

        }

        /// <summary>
        /// Indices of points lying far from their least-absolute-deviation line. Residuals y − (a +
        /// b·x) are taken for every input point, and an index is listed when its residual is more
        /// than 2.3263 sample standard deviations from the residual mean. The fit runs before the
        /// try, so a solver exception reaches the caller; later exceptions are logged and return
        /// the list collected up to then.
        /// </summary>
        public static List<int> detectOutliers2D(List<Vector3> points)
        {
            Vector3 planeRegresion = RegresionByMinRes2D(points);
            List<int> outliers = new List<int>();
            List<float> residuos = new List<float>();
            try
            {
                residuos = points.Select(x => x.Y - (planeRegresion.X + planeRegresion.Y * x.X)).ToList();
                //Computing the mean and std deviation
                float mean = residuos.Average();
                float stdDesv = StdDesv(residuos);
                for (int i = 0; i < residuos.Count; i++)
                {
                    //if the residue is more than 2.3263 stdDesv from the average it is added as outlier value
                    if (residuos[i] < mean - 2.3263f * stdDesv || residuos[i] > mean + 2.3263f * stdDesv)
                    {
                        outliers.Add(i);
                    }

                }
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
            return outliers;
        }
        /// <summary>
        /// Indices of values that, after rounding to decimalPlaces, lie outside mean ± 1.96 sample
        /// standard deviations and also differ from the mean by more than tollerance. Example: nine
        /// 0s and one 10 give mean 1, σ ≈ 3.16 and bounds of about −5.2..7.2. The 10 is outside
        /// them and 9 from the mean, so index 9 is returned for any tollerance under 9.
        /// </summary>
        public static List<int> detectOutliers1D(List<double> list, int decimalPlaces, double tollerance, double seg)
        {
            list = list.Select(x => Math.Round(x, decimalPlaces)).ToList();
            List<int> outliers = new List<int>();
            seg = 1.96;
            try
            {
                //Computing the mean and std deviation
                double mean = list.Average();
                double stdDesv = StdDesv(list);

                for (int i = 0; i < list.Count; i++)
                {

                    if (list[i] < mean - seg * stdDesv || list[i] > mean + seg * stdDesv)
                    {
                        if (Math.Abs(list[i] - mean) > tollerance)
                        {
                            outliers.Add(i);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
            return outliers;
        }

        /// <summary>
        /// Orders points as a nearest-neighbour path. The start is the lower-index end of the
        /// farthest-apart pair, and each step appends the remaining point closest to the last one
        /// added. Points equal to one already placed are removed along with it, so exact duplicates
        /// appear once, and every remaining point stays at a positive distance, which keeps First
        /// supplied. Fewer than 3 points come back as given.
        /// </summary>
        public static List<Vector3> PrimWithoutLeaf(List<Vector3> points)
        {
            if (points.Count < 3)
            {
                return points;
            }
            int I = 0;
            float distance_max = -1000000;
            // Strict > keeps the first pair found at the maximum distance. Only i is kept, so the
            // path starts at that pair's earlier point. Example: (0,0), (5,0), (1,0) give the pair
            // (0,0)–(5,0) and the path (0,0), (1,0), (5,0).
            for (int i = 0; i < points.Count - 1; i++)
            {
                for (int j = i + 1; j < points.Count; j++)
                {
                    if (Vector3.Distance(points[i], points[j]) > distance_max)
                    {
                        distance_max = Vector3.Distance(points[i], points[j]);
                        I = i;
                    }
                }
            }
            List<Vector3> tempList = new List<Vector3>();
            List<Vector3> notInPoints = new List<Vector3>();
            tempList.Add(points[I]);
            notInPoints.AddRange(points.Where(x => x != points[I]).ToList());
            while (notInPoints.Count > 0)
            {
                Vector3 near = notInPoints.Select(x => new
                {
                    x = x,
                    distance = Vector3.Distance(x, tempList.Last())
                }).OrderBy(x => x.distance).Where(x => x.distance > 0)
                    .First().x;
                tempList.Add(near);
                notInPoints = notInPoints.Where(x => x != near).ToList();
            }
            return tempList;
        }

        /// <summary>
        /// The report's page-border crossing tests call this as (l1, l2, p) or with tol: 1; the
        /// tolerance defaults to that 1.
        /// </summary>
        public static bool verifyIfPointIsInsideLineSegment(Vector3 l1, Vector3 l2, Vector3 p, float tol = 1f)
        {
            // The point must lie within tol of the infinite line through l1 and l2, and its
            // projection must fall between them: the distances from the two ends must add up to
            // the segment length, with 0.01 slack. Example with l1 = (0,0) and l2 = (10,0): p =
            // (5, 0.5) passes, since 0.5 ≤ 1 and 5 + 5 ≤ 10.01; p = (11, 0) fails, since 1 + 11 =
            // 12.
            Vector3 projection = projectionPointInLine(p, l1, l2);

            if (Vector3.Distance(p, projection) > tol)
            {
                return false;
            }
            if (Vector3.Distance(l1, projection) + Vector3.Distance(l2, projection) > Vector3.Distance(l1, l2) + 0.01)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Snaps a point onto the set. The point is projected onto the line through its two nearest
        /// members, and the projection is kept when it lies between them; otherwise the nearer of
        /// the two is returned. An empty set returns the point and a single member returns that
        /// member. Example: set (0,0), (10,0), (50,0) with point (3,4) projects to (3,0), which
        /// lies between the two nearest, so (3,0) is returned.
        /// </summary>
        public static Vector3 projectPointInSetOfPoints(List<Vector3> setOfPoints, Vector3 point)
        {
            if (setOfPoints.Count == 0)
            {
                return point;
            }
            if (setOfPoints.Count == 1)
            {
                return setOfPoints.First();
            }

            var tempTake = setOfPoints.Select(x => new
            {
                x = x,
                distance = Vector3.Distance(x, point)
            }).OrderBy(x => x.distance).Select(x => x.x).Take(2).ToList();

            Vector3 projection = projectionPointInLine(point, tempTake[0], tempTake[1]);
            // The projection already lies on the line, so the tiny 0.0001 tolerance leaves only
            // the between-the-ends check in effect.
            if (verifyIfPointIsInsideLineSegment(tempTake[0], tempTake[1], projection, 0.0001f))
            {
                return projection;
            }

            return ((Vector3.Distance(tempTake[0], point) < Vector3.Distance(tempTake[1], point)) ? tempTake[0] : tempTake[1]);
        }

        /// <summary>
        /// Recursively halves the vertices, alternating between a split at the mean X and one at
        /// the mean Y. outliersByVertex runs on each piece that has fewer than 250 vertices or
        /// would split into a half under 50, and every piece appends to the shared outliers list.
        /// The halves split on &lt;= and &gt;, so no vertex is examined twice. The Main argument is
        /// only passed down.
        /// </summary>
        public void findOutliersBySectors(Main Main, List<int> outliers, List<Triangulation.MyTriangulationStructure.Vertex> vertex, bool side)
        {
            if (vertex.Count < 250)
            {
                outliers.AddRange(outliersByVertex(vertex));
                return;
            }
            if (side)
            {
                float middleX = vertex.Average(x => x.getPosition().X);
                List<Triangulation.MyTriangulationStructure.Vertex> List1 = vertex.Where(x => x.getPosition().X <= middleX).ToList();
                List<Triangulation.MyTriangulationStructure.Vertex> List2 = vertex.Where(x => x.getPosition().X > middleX).ToList();
                if (List1.Count < 50 || List2.Count < 50) { outliers.AddRange(outliersByVertex(vertex)); return; }
                findOutliersBySectors(Main, outliers, List1, !side);
                findOutliersBySectors(Main, outliers, List2, !side);
            }
            else
            {
                float middleY = vertex.Average(x => x.getPosition().Y);
                List<Triangulation.MyTriangulationStructure.Vertex> List1 = vertex.Where(x => x.getPosition().Y <= middleY).ToList();
                List<Triangulation.MyTriangulationStructure.Vertex> List2 = vertex.Where(x => x.getPosition().Y > middleY).ToList();
                if (List1.Count < 50 || List2.Count < 50) { outliers.AddRange(outliersByVertex(vertex)); return; }
                findOutliersBySectors(Main, outliers, List1, !side);
                findOutliersBySectors(Main, outliers, List2, !side);
            }
        }
        /// <summary>
        /// Finds outliers against a local plane. The plane is the least-squares fit to the half of
        /// the vertices closest to their mean position (count × 0.5, truncated), and each vertex's
        /// residual is its perpendicular distance to that plane. Vertices beyond the residual mean
        /// ± one standard deviation are reported by getPositionInList, not by their index in this
        /// list. When the kept half cannot fix a plane, RegresionMMQ3D returns zero and the
        /// residuals become plain |z|.
        /// </summary>
        public List<int> outliersByVertex(List<Triangulation.MyTriangulationStructure.Vertex> vertex)
        {
            Vector3 center = new Vector3(vertex.Average(x => x.getPosition().X), vertex.Average(x => x.getPosition().Y), vertex.Average(x => x.getPosition().Z));
            List<Vector3> points = vertex.Select(x => x.getPosition()).ToList();

            Vector3 planeRegresion = RegresionMMQ3D(vertex.Select(x => x.getPosition()).OrderBy(x => Vector3.Distance(x, center)).Select(x => x).Take((int)(vertex.Count * (0.5))).ToList());

            List<int> outliers = new List<int>();

            List<float> residuos = new List<float>();
            residuos = points.Select(x => (Mathes.projectionPointInPlane(x, planeRegresion) - x).Length()).ToList();
            //Computing the mean and std deviation
            float mean = residuos.Average();
            float stdDesv = StdDesv(residuos);
            for (int i = 0; i < residuos.Count; i++)
            {
                //if the residue is more than 1 stdDesv from the average it is added as outlier value
                if (residuos[i] < mean - 1f * stdDesv || residuos[i] > mean + 1f * stdDesv)
                {
                    outliers.Add(vertex[i].getPositionInList());
                }

            }
            return outliers;
        }

        /// <summary>
        /// Drops the points whose horizontal direction from the borehole deviates most from the
        /// set's central direction. Offsets are taken in XY from the borehole, and the centre of
        /// their bounding box serves as the central direction. Points are sorted by their angle to
        /// it, largest first, and removed from the front until 90% remain, truncated but never
        /// under 10. Example: 25 points keep 22, 11 keep 10 and 10 keep all. Under 10 points, or on
        /// an exception, the list is returned as it stands.
        /// </summary>
        public static List<Vector3> eliminatePointsCalculateCriticalBurdenStreigth(List<Vector3> points, Vector3 boreholePosition)
        {
            try
            {
                if (points.Count < 10)
                {
                    return points;
                }
                List<Vector3> listNewPoints = new List<Vector3>();
                listNewPoints = points.Select(x => new Vector3(x.X, x.Y, 0) - new Microsoft.Xna.Framework.Vector3(boreholePosition.X, boreholePosition.Y, 0)).ToList();
                Vector3 average = new Vector3(listNewPoints.Max(x => x.X) / 2 + listNewPoints.Min(x => x.X) / 2, listNewPoints.Max(x => x.Y) / 2 + listNewPoints.Min(x => x.Y) / 2, 0);
                points = points.Select((x, i) => new
                {
                    x = x,
                    distance = angleBetweenVectors(listNewPoints[i], average)
                }).OrderByDescending(x => x.distance).Select(x => x.x).ToList();

                int maxPointCount = (int)(0.9 * points.Count);
                if (maxPointCount < 10)
                {
                    maxPointCount = 10;
                }
                // points now refers to the new sorted list, so RemoveAt does not touch the
                // caller's list.
                while (points.Count > maxPointCount)
                {
                    points.RemoveAt(0);
                }
            }
            catch
            {
            }

            return points;
        }

        /// <summary>
        /// Intersection of the infinite lines p1→p2 and p3→p4 in XY: it solves p1 + s·v1 = p3 +
        /// t·v2 and returns p1 + s·v1 with Z = 0. Example: p1 (0,0), p2 (2,2), p3 (0,2), p4 (2,0)
        /// give s = 0.5 and the point (1,1). Directions at angle exactly 0 are reported singular
        /// before solving. Other parallel cases are left to Solve, and any exception is also
        /// reported as isSingular.
        /// </summary>
        public static intersectionTwoLines getIntersectionTwoLines2D(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4)
        {
            try
            {
                // line one: (p1.X, p1.Y) - (p2.X, p2.Y)
                // line two: (p3.X, p3.Y) - (p4.X, p4.Y)

                Vector3 v1 = p2 - p1;
                Vector3 v2 = p4 - p3;
                if (Mathes.angleBetweenVectors(v1, v2) == 0)
                {
                    return new intersectionTwoLines { isSingular = true };
                }
                Matrix A = new Matrix(2, 2);

                A[0, 0] = v1.X;
                A[0, 1] = -v2.X;
                A[1, 0] = v1.Y;
                A[1, 1] = -v2.Y;


                Matrix B = new Matrix(2, 1);

                B[0, 0] = p3.X - p1.X;
                B[1, 0] = p3.Y - p1.Y;

                Matrix X = new Matrix(2, 1);

                X = A.Solve(B);

                return new intersectionTwoLines { isSingular = false, intersection = new Vector3((float)(p1.X + v1.X * X[0, 0]), (float)(p1.Y + v1.Y * X[0, 0]), 0) };
            }
            catch
            {
                return new intersectionTwoLines { isSingular = true };
            }
        }

        /// <summary>
        /// Same orientation determinant as getSide2D. The result is true when p is counterclockwise
        /// of p1→p2 (x right, y up) or on the line, and also true on an exception.
        /// </summary>
        public static bool isRightSide2D(Vector3 p1, Vector3 p2, Vector3 p)
        {
            try
            {
                Matrix A = new Matrix(3, 3);
                A[0, 0] = p1.X;
                A[0, 1] = p1.Y;
                A[0, 2] = 1;
                A[1, 0] = p2.X;
                A[1, 1] = p2.Y;
                A[1, 2] = 1;
                A[2, 0] = p.X;
                A[2, 1] = p.Y;
                A[2, 2] = 1;
                return A.Determinant() >= 0;
            }
            catch
            {
                return true;
            }
        }
        /// <summary>
        /// Returns that determinant itself, twice the signed triangle area, or 0 when it throws,
        /// which reads the same as a collinear point.
        /// </summary>
        public static double isRightSide2DGetDeterminant(Vector3 p1, Vector3 p2, Vector3 p)
        {
            try
            {
                Matrix A = new Matrix(3, 3);
                A[0, 0] = p1.X;
                A[0, 1] = p1.Y;
                A[0, 2] = 1;
                A[1, 0] = p2.X;
                A[1, 1] = p2.Y;
                A[1, 2] = 1;
                A[2, 0] = p.X;
                A[2, 1] = p.Y;
                A[2, 2] = 1;
                return A.Determinant();
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Like getIntersectionTwoLines2D, but the crossing is kept only when it lies on the
        /// segment p3–p4 (within 0.001 of the line, with 0.01 slack along it); p1–p2 is treated as
        /// an infinite line. proportion is |crossing − p1| / |p2 − p1| in XY and is unsigned: s =
        /// 0.5 and s = −0.5 both give 0.5, and a crossing past p2 gives more than 1.
        /// </summary>
        public static intersectionTwoLines IntersectTwoLinesOnlySegment(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4)
        {
            try
            {
                // line one: (p1.X, p1.Y) - (p2.X, p2.Y)
                // line two: (p3.X, p3.Y) - (p4.X, p4.Y)

                Vector3 v1 = p2 - p1;
                Vector3 v2 = p4 - p3;
                if (Mathes.angleBetweenVectors(v1, v2) == 0)
                {
                    return new intersectionTwoLines { isSingular = true };
                }
                Matrix A = new Matrix(2, 2);

                A[0, 0] = v1.X;
                A[0, 1] = -v2.X;
                A[1, 0] = v1.Y;
                A[1, 1] = -v2.Y;


                Matrix B = new Matrix(2, 1);

                B[0, 0] = p3.X - p1.X;
                B[1, 0] = p3.Y - p1.Y;

                Matrix X = new Matrix(2, 1);

                X = A.Solve(B);

                Vector3 tempP = new Vector3((float)(p1.X + v1.X * X[0, 0]), (float)(p1.Y + v1.Y * X[0, 0]), 0);
                if (Mathes.verifyIfPointIsInsideLineSegment(new Vector3(p3.X, p3.Y, 0), new Vector3(p4.X, p4.Y, 0), new Vector3(tempP.X, tempP.Y, 0), 0.001f))
                {
                    p2 = new Vector3(p2.X, p2.Y, 0);
                    p1 = new Vector3(p1.X, p1.Y, 0);

                    double percentage;
                    Vector3 intersection = new Vector3((float)(p1.X + v1.X * X[0, 0]), (float)(p1.Y + v1.Y * X[0, 0]), 0) - p1;

                    float size1 = intersection.Length();
                    intersection = p2 - p1;
                    percentage = size1 / intersection.Length();

                    return new intersectionTwoLines { isSingular = false, intersection = new Vector3((float)(p1.X + v1.X * X[0, 0]), (float)(p1.Y + v1.Y * X[0, 0]), 0), proportion = percentage };
                }

                return new intersectionTwoLines { isSingular = true };
            }
            catch
            {
                return new intersectionTwoLines { isSingular = true };
            }
        }

        /// <summary>
        /// Splits points into up to three groups in XY with a k-means style loop. One cluster
        /// returns every point flattened to Z = 0 around the bounding-box centre. Otherwise exact
        /// duplicates are removed and Z is dropped; if fewer points remain than clusters requested,
        /// one cluster is returned. Seeds are the farthest-apart pair plus, when numberClusters is
        /// 3, the point with the largest summed distance to both. Points are then reassigned and
        /// centres moved to group means until no centre moves more than 0.01. Any exception gives
        /// an empty list.
        /// </summary>
        public static List<clusterResult> getCluster(List<Vector3> pointsOriginal, int numberClusters, double radio)
        {
            try
            {
                if (numberClusters == 1)
                {
                    return new List<clusterResult>() { new clusterResult() { center = getCenterOfPoints(pointsOriginal), points = pointsOriginal.Select(x => new Vector3(x.X, x.Y, 0)).ToList(), hull = ConvexHull.getPolyFromCenter(pointsOriginal, (float)radio) } };
                }
                List<Vector3> points = pointsOriginal.Distinct().Select(x => new Vector3(x.X, x.Y, 0)).ToList();

                // Distinct ran before Z was dropped, so points differing only in Z now coincide.
                // Any later point within 0.01 of an earlier one is moved 0.1 in +X, pulling such
                // points apart.
                for (int i = 0; i < points.Count - 1; i++)
                {
                    for (int j = i + 1; j < points.Count; j++)
                    {
                        if (Vector3.Distance(points[i], points[j]) < 0.01f)
                        {
                            points[j] = points[j] + new Microsoft.Xna.Framework.Vector3(0.1f, 0, 0);
                        }
                    }
                }

                if (points.Count < numberClusters)
                {
                    return new List<clusterResult>() { new clusterResult() { center = getCenterOfPoints(points), points = points, hull = ConvexHull.getPolyFromCenter(points, (float)radio) } };
                }


                List<Vector3> centers = new List<Vector3>();
                var tempPoints = ConvexHull.getPolyVerifingAngle(points);
                //Method 1
                int i1 = 0;
                int j1 = 0;
                double maxDistance = -1;
                for (int i = 0; i < points.Count - 1; i++)
                {
                    for (int j = i + 1; j < points.Count; j++)
                    {
                        float distance = Vector3.Distance(points[i], points[j]);
                        if (distance > maxDistance)
                        {
                            i1 = i;
                            j1 = j;
                            maxDistance = distance;
                        }
                    }
                }
                int cf = i1;
                int cg = j1;

                centers.Add(points[cf]);
                centers.Add(points[cg]);

                i1 = 0;
                maxDistance = -1;

                if (numberClusters == 3)
                {
                    for (int i = 0; i < points.Count; i++)
                    {
                        if (i != cf && i != cg)
                        {
                            float tempFloat = Microsoft.Xna.Framework.Vector3.Distance(points[i], points[cf]) + Microsoft.Xna.Framework.Vector3.Distance(points[i], points[cg]);
                            if (tempFloat > maxDistance)
                            {
                                i1 = i;
                                maxDistance = tempFloat;
                            }
                        }
                    }
                    int i33 = i1;
                    centers.Add(points[i33]);
                }

                bool isDifference = true;
                List<List<Vector3>> lists = new List<List<Vector3>>();
                //Method 2
                while (isDifference)
                {
                    var listaTemp = new List<Vector3>();
                    listaTemp.AddRange(centers);
                    lists = new List<List<Vector3>>();
                    List<Vector3> newPoint = new List<Vector3>();

                    if (centers.Count == 1)
                    {
                        lists.Add(points);
                        centers[0] = new Vector3(lists.Last().Average(x => x.X), lists.Last().Average(x => x.Y), lists.Last().Average(x => x.Z));
                    }
                    else
                    {
                        for (int i = 0; i < centers.Count; i++)
                        {
                            // A point joins centre i only when it is strictly nearer to it than to
                            // every other centre, so a point equidistant from two centres joins no
                            // group. A group left empty makes Average throw, which ends in the
                            // empty result.
                            lists.Add(points.Where(x => Vector3.Distance(centers[i], x) < centers.Where(p => p != centers[i]).Select(p => new { distance = Vector3.Distance(p, x) }).Min(p => p.distance)).ToList());
                            newPoint.Add(new Vector3(lists.Last().Average(x => x.X), lists.Last().Average(x => x.Y), lists.Last().Average(x => x.Z)));
                        }
                    }
                    centers = newPoint;
                    isDifference = false;
                    // The loop ends once every centre has moved 0.01 or less since the previous
                    // pass.
                    for (int i = 0; i < centers.Count; i++)
                    {
                        if (Vector3.Distance(centers[i], listaTemp[i]) > 0.01)
                        {
                            isDifference = true;
                            break;
                        }
                    }

                }

                List<clusterResult> tempResult = new List<clusterResult>();

                for (int j = 0; j < centers.Count; j++)
                {
                    tempResult.Add(new clusterResult() { center = centers[j], points = lists[j], hull = ConvexHull.getPolyFromCenter(lists[j], (float)radio) });
                }
                return tempResult;
            }
            catch (Exception)
            {

            }
            return new List<clusterResult>();
        }

        /// <summary>
        /// Buffers the points: each point is replaced by 18 points on a circle of radius distance
        /// around it, one every 20 degrees, and the convex hull of all of them is returned
        /// flattened to Z = 0. Each 18-gon contains a disc of radius distance·cos 10°, about
        /// 0.985·distance, so the hull covers at least that much around every point. Any exception
        /// gives an empty list.
        /// </summary>
        public static List<Vector3> getConvexHullSafety(List<Vector3> points, float distance)
        {
            try
            {
                List<Vector3> polyPoints = new List<Vector3>();
                Random rnd = new Random(100);
                for (int i = 0; i < points.Count; i++)
                {
                    for (int j = 0; j < 360; j += 20)
                    {
                        polyPoints.Add(points[i] + distance * new Vector3((float)Math.Cos(j / 180.0 * Math.PI), (float)Math.Sin(j / 180.0 * Math.PI), 0));
                    }
                }
                polyPoints = ConvexHull.getPoly(polyPoints);
                return polyPoints.Select(x => new Vector3(x.X, x.Y, 0)).ToList();
            }
            catch (Exception)
            {
            }
            return new List<Vector3>();
        }

        /// <summary>
        /// Pearson correlation: covariance with divisor n over the product of standard deviations
        /// with divisor n (GetDeviationStandard), so the result lies in −1..1. Example: [1,2,3]
        /// with [2,4,6] gives (4/3)/(0.816·1.633) = 1. list2 is read at every index of list1, so a
        /// shorter list2 or empty lists throw and give 0, while a constant list divides 0 by 0 and
        /// gives NaN.
        /// </summary>
        public static double GetCoefCorrelationLineal(List<double> list1, List<double> list2)
        {
            try
            {
                double averageX = list1.Average();
                double averageY = list2.Average();
                List<double> tempListX = list1.Select(x => x - averageX).ToList();
                List<double> tempListY = list2.Select(x => x - averageY).ToList();


                double sumatoria = 0;
                for (int i = 0; i < tempListX.Count; i++)
                {
                    sumatoria = sumatoria + tempListX[i] * tempListY[i];
                }
                sumatoria = sumatoria / list1.Count;
                double x1 = GetDeviationStandard(list1);
                double y2 = GetDeviationStandard(list2);

                return sumatoria / (x1 * y2);
            }
            catch
            {

            }
            return 0;
        }
        /// <summary>
        /// Population variance, dividing by n: [1,2,3] gives 2/3. An empty list makes Average throw
        /// and returns 0.
        /// </summary>
        public static double GetVariance(List<double> list)
        {
            try
            {
                double average = list.Average();
                return list.Select(x => Math.Pow(x - average, 2)).Sum() / (list.Count);
            }
            catch
            {

            }
            return 0;
        }
        /// <summary>
        /// Square root of GetVariance, so its divisor is also n, unlike StdDesv.
        /// </summary>
        public static double GetDeviationStandard(List<double> list)
        {
            try
            {
                return Math.Pow(GetVariance(list), (0.5));
            }
            catch
            {

            }
            return 0;
        }

        /// <summary>
        /// Crossings of the segment E→L with the circle of centre C and radius radio, in XY. With D
        /// = L − E, it solves |E + t·D − C|² = radio² as a·t² + b·t + c = 0 and keeps roots
        /// strictly between 0 and 1, so a crossing exactly at E or L is dropped. Returned points
        /// are E + t·(L − E) in 3D, so their Z is interpolated along the segment. Example: E =
        /// (−2,0), L = (2,0), C at the origin and radio = 1 give a = 16, b = −16, c = 3, roots 0.25
        /// and 0.75, and the points (−1,0) and (1,0).
        /// </summary>
        public static List<Microsoft.Xna.Framework.Vector3> GetIntersectionSegmentLineCircle(Vector3 L, Vector3 E, Vector3 C, double radio)
        {
            try
            {
                Vector2 d = new Vector2(L.X, L.Y);

                Vector2 f = new Vector2(E.X, E.Y);

                Vector2 c = new Vector2(C.X, C.Y);

                // eMinusL is L − E, the segment direction from E, and fMinusC is E − C.
                Vector2 eMinusL = (d - f);
                Vector2 fMinusC = (f - c);

                double tempA = Vector2.Dot(eMinusL, eMinusL);
                double tempB = 2.00f * Vector2.Dot(fMinusC, eMinusL);
                double tempC = Vector2.Dot(fMinusC, fMinusC) - radio * radio;

                double tempDiscriminant = tempB * tempB - 4 * tempA * tempC;

                List<Microsoft.Xna.Framework.Vector3> tempResult = new List<Microsoft.Xna.Framework.Vector3>();
                if (tempDiscriminant < 0)
                {
                }
                else
                {
                    // ray didn't totally miss sphere,
                    // so there is a solution to
                    // the equation.

                    tempDiscriminant = Math.Sqrt(tempDiscriminant);

                    // either solution may be on or off the ray so need to test both
                    // t1 is always the smaller value, because BOTH discriminant and
                    // a are nonnegative.
                    double t1 = (-tempB - tempDiscriminant) / (2 * tempA);
                    // A tangent gives a zero discriminant and t1 = t2, so a single touching point
                    // inside the segment is added twice.
                    double t2 = (-tempB + tempDiscriminant) / (2 * tempA);

                    // 3x HIT cases:
                    //          -o->             --|-->  |            |  --|->
                    // Impale(t1 hit,t2 hit), Poke(t1 hit,t2>1), ExitWound(t1<0, t2 hit), 

                    // 3x MISS cases:
                    //       ->  o                     o ->              | -> |
                    // FallShort (t1>1,t2>1), Past (t1<0,t2<0), CompletelyInside(t1<0, t2>1)

                    if (t1 > 0 && t1 < 1)
                    {
                        tempResult.Add(E + (float)t1 * (L - E));
                    }

                    if (t2 > 0 && t2 < 1)
                    {
                        tempResult.Add(E + (float)t2 * (L - E));
                    }

                }

                return tempResult;
            }
            catch
            {
            }
            return new List<Vector3>();
        }
        /// <summary>
        /// Walks the polyline crest segment by segment from crest[0], collecting circle crossings
        /// in order along it. It stops after the first segment that brings the total to two or
        /// more, so three can come back when one segment adds two to an earlier one. Fewer than two
        /// vertices, or an exception, give an empty list.
        /// </summary>
        public static List<Microsoft.Xna.Framework.Vector3> GetIntersectionSegmentLineCircle(List<Vector3> crest, Vector3 C, double radio)
        {
            try
            {
                if (crest.Count < 2)
                {
                    return new List<Vector3>();
                }
                List<Microsoft.Xna.Framework.Vector3> tempResult = new List<Vector3>();
                for (int i = 0; i < crest.Count - 1; i++)
                {
                    var L = crest[i + 1];
                    var E = crest[i];
                    List<Microsoft.Xna.Framework.Vector3> intermediate = GetIntersectionSegmentLineCircle(L, E, C, radio);
                    if (intermediate.Count > 0)
                    {
                        tempResult.AddRange(intermediate);
                    }
                    if (tempResult.Count >= 2)
                    {
                        return tempResult;
                    }
                }
                return tempResult;
            }
            catch
            {

            }
            return new List<Vector3>();
        }

        /// <summary>
        /// Gets the intersections of a line segment with the sides of a polygon.
        /// </summary>
        /// <param name="LineStart">Start of the line segment</param>
        /// <param name="LineEnd">End of the line segment</param>
        /// <param name="Polygon">Vertices of the polygon</param>
        /// <param name="LineIsTouching">if true only intersections lying on the line segment are kept</param>
        /// <returns>A tuple where the first element tells whether the operation succeeded and the second element is the list of intersection points</returns>
        public static Tuple<bool, List<Vector3>> GetInstersectionLinePolygon2D(Vector3 LineStart, Vector3 LineEnd, List<Vector3> Polygon, bool LineIsTouching)
        {
            // Each edge runs from Polygon[i] (PolyEnd) to the next vertex (PolyStart), wrapping to
            // the first, and zero-length edges are skipped. The line is solved against each edge
            // as LineStart + s·(LineEnd − LineStart) = PolyEnd + t·(PolyStart − PolyEnd) in XY.
            try
            {
                Vector3 LineProportion = LineEnd - LineStart;
                List<Vector3> intersections = new List<Vector3>();
                int polyVerticesCount = Polygon.Count;
                for (int i = 0; i < polyVerticesCount; i++)
                {
                    Vector3 PolyStart = Polygon[(i + 1) % polyVerticesCount], PolyEnd = Polygon[i];
                    Vector3 PolyProportion = PolyStart - PolyEnd;
                    if (PolyProportion.Length() > 0)
                    {
                        Matrix A = new Matrix(2, 2);
                        A[0, 0] = LineProportion.X;
                        A[0, 1] = -PolyProportion.X;
                        A[1, 0] = LineProportion.Y;
                        A[1, 1] = -PolyProportion.Y;
                        var m3 = A;
                        var isSingular = m3.IsSingular;
                        // Parallel edge: with LineIsTouching, each edge end lying on the segment
                        // (distance-sum slack 0.001) is added. Without it, both ends are added
                        // when the edge lies on the infinite line through the segment. These
                        // vertices keep their own Z, while computed crossings get Z = 0.
                        if (isSingular)
                        {
                            if (LineIsTouching)
                            {
                                if (Math.Abs((PolyEnd - LineStart).Length() + (PolyEnd - LineEnd).Length() - (LineStart - LineEnd).Length()) < 0.001)
                                {
                                    intersections.Add(PolyEnd);
                                }

                                if (Math.Abs((PolyStart - LineStart).Length() + (PolyStart - LineEnd).Length() - (LineStart - LineEnd).Length()) < 0.001)
                                {
                                    intersections.Add(PolyStart);
                                }
                            }
                            else
                            {
                                Vector3 projection = Mathes.projectionPointInLine(new Vector3(PolyEnd.X, PolyEnd.Y, 0), new Vector3(LineStart.X, LineStart.Y, 0), new Vector3(LineEnd.X, LineEnd.Y, 0));
                                if (Microsoft.Xna.Framework.Vector3.Distance(new Vector3(projection.X, projection.Y, 0), new Vector3(PolyEnd.X, PolyEnd.Y, 0)) < 0.001)
                                {
                                    intersections.Add(PolyEnd);
                                    intersections.Add(PolyStart);
                                }
                            }
                            continue;
                        }
                        Matrix B = new Matrix(2, 1);
                        B[0, 0] = PolyEnd.X - LineStart.X;
                        B[1, 0] = PolyEnd.Y - LineStart.Y;
                        Matrix C = A.Inverse() * B;
                        Vector3 temp = LineStart + LineProportion * (float)C[0, 0];
                        temp = new Vector3(temp.X, temp.Y, 0);
                        // Computed crossing: with LineIsTouching it must lie on both the segment
                        // and the edge, using 0.001 slack in the distance-sum test |q − A| + |q −
                        // B| − |A − B|; otherwise it must lie on the edge only, with the looser
                        // 0.1. Example: for edge (0,0)–(4,0), a crossing at (2,0) gives 2 + 2 − 4
                        // = 0 and is kept, while (5,0) gives 5 + 1 − 4 = 2 and is dropped.
                        if (LineIsTouching)
                        {
                            if (Math.Abs((temp - LineStart).Length() + (temp - LineEnd).Length() - (LineStart - LineEnd).Length()) < 0.001)
                            {
                                if (Math.Abs((temp - PolyEnd).Length() + (temp - PolyStart).Length() - (PolyEnd - PolyStart).Length()) < 0.001)
                                {
                                    intersections.Add(temp);
                                }
                            }
                        }
                        else
                        {
                            if (Math.Abs((temp - PolyEnd).Length() + (temp - PolyStart).Length() - (PolyEnd - PolyStart).Length()) < 0.1)
                                {
                                    intersections.Add(temp);
                                }
                        }
                            
                    }
                }
                // Distinct removes exactly equal vectors only.
                intersections = intersections.Distinct().ToList();
                return new Tuple<bool, List<Vector3>>(true, intersections);
            }
            catch
            {
                return new Tuple<bool, List<Vector3>>(false, null);
            }
        }
        /// <summary>
        /// Returns (valid, inside). A triangle whose 3D sides have a cross product under 0.001 is
        /// rejected as (false, false). Otherwise P − A is solved as alpha·(B − A) + beta·(C − A) in
        /// XY, and P is inside when alpha ≥ 0, beta ≥ 0 and alpha + beta ≤ 1, each with 0.00001
        /// slack so edges count. Example: with A (0,0), B (2,0), C (0,2), P (0.5,0.5) gives 0.25
        /// and 0.25 and is inside, while P (2,2) gives 1 and 1 and is outside. An exception also
        /// gives (false, false).
        /// </summary>
        public static Tuple<bool, bool> PointIsInsideTriangle(Vector3 A, Vector3 B, Vector3 C, Vector3 P)
        {
            //verify if triangle is not a line
            try
            {
                var u = B - A;
                var v = C - A;

                if (Microsoft.Xna.Framework.Vector3.Cross(u, v).Length() < 0.001f)
                {
                    return new Tuple<bool, bool>(false, false);
                }

                Matrix x = new Matrix(2, 2);
                x[0, 0] = u.X;
                x[0, 1] = v.X;
                x[1, 0] = u.Y;
                x[1, 1] = v.Y;
                var m3 = x;
                Matrix y = new Matrix(2, 1);
                y[0, 0] = P.X - (double)A.X;
                y[1, 0] = P.Y - (double)A.Y;
                new Matrix(2, 1);
                Matrix z = x.Inverse() * y;
                var alpha = z[0, 0];
                var beta = z[1, 0];
                var outputbool = false;
                if (alpha >= -0.00001 && beta >= -0.00001 && alpha + beta <= 1.00001)
                {
                    outputbool = true;
                }
                return new Tuple<bool, bool>(true, outputbool);
            }
            catch
            {
                return new Tuple<bool, bool>(false, false);
            }
        }
    }
}
