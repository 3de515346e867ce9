/*
 * Builds contour lines of firing time over boreholes in plan view. Holes without a time are
 * dropped, and the X,Y positions of the rest are Delaunay-triangulated. For each time level from
 * the earliest to the latest, every triangle edge that brackets that time is linearly
 * interpolated, and a triangle that yields two crossing points gives one short piece.
 * SeparateSegments chains these pieces into polylines, and each level gets a colour blended
 * between the min and max colours. Rounding crossing points to three decimals lets pieces from
 * neighbouring triangles share end points and join.
 */
using DelaunatorSharp;
using NGenerics.DataStructures.Mathematical;
using SharpDX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using WpfApp.Model.Blast.Borehole;
using WpfApp.Model.Blast.Isolines;
using Matrix = NGenerics.DataStructures.Mathematical.Matrix;

namespace WpfApp.Util.Mathes
{
    public static class Isolines
    {

        /// <summary>
        /// Returns only the levels that produced at least one segment, plus the interval actually
        /// used, which may have been widened to respect maxNumberLines. Validation failures and
        /// exceptions come back as Result false with a message.
        /// </summary>
        public static (bool Result, string Error, List<IsolinesModel> Isolines, int interval) GetIsolines_XY_Plan(List<(Vector3 PositionHole,double? TimeHole)> boreholes, int interval, System.Windows.Media.Color minColor, System.Windows.Media.Color maxColor, int maxNumberLines)
        {
            try
            {
                // Only timed holes count. The index order of this filtered list is the order that
                // the triangle indices refer to later.
                boreholes = boreholes.Where(hole => (hole.TimeHole!=null)).ToList();
                if (boreholes.Count < 3) {
                    return (false, "At least 3 holes with detonators are required", null,default);
                }
                if (interval < 1) {
                    return (false, "Interval shoud be higher than 1", null, default);
                }
                bool areHolesCollinear = true;
                // Each hole is tested against the direction from hole 0 to hole 1. One cross
                // product longer than 0.001 is enough to show that the set spans an area.
                for (int i = 2; i < boreholes.Count; i++)
                {
                    Vector3 v1 = boreholes[1].PositionHole - boreholes[0].PositionHole;
                    Vector3 v2 = boreholes[i].PositionHole - boreholes[0].PositionHole;
                    if (Vector3.Cross(v2, v1).Length() > 0.001)
                    {
                        areHolesCollinear = false;
                        break;
                    }
                }
                if (areHolesCollinear)
                {
                    return (false, "At least 2 non-collinear holes are required", null, default);
                }

                List<IPoint> pointsToBeTriangulated = new List<IPoint>();
                // Points are added in the same order as boreholes, so each index in Triangles
                // addresses boreholes directly. Z is not used for triangulation; it only enters
                // the interpolated positions.
                boreholes.ForEach(b =>  pointsToBeTriangulated.Add(new DelaunatorSharp.Point(b.PositionHole.X, b.PositionHole.Y)));
                int[]? triangles;
                try
                {
                    var triangulator = new Delaunator(pointsToBeTriangulated.ToArray());
                    triangles = triangulator.Triangles;
                }
                catch (Exception e) {

                    return (false,e.Message,null, default);

                }
              
                if (triangles == null) {
                    return (false, "Was not possible to do the triangulation", null,default);
                }
                double minTime = (double)boreholes.Min(b => b.TimeHole)!;
                double maxTime = (double)boreholes.Max(b => b.TimeHole)!;
                // Example: times 0 to 1000 with interval 10 give 101 levels. With maxNumberLines
                // 50, the interval becomes (int)(1000 / 50) = 20, which gives levels 0, 20, ...,
                // 1000.
                int numberOfLines = (int)Math.Floor(((maxTime - minTime) / interval)) + 1;
                if (numberOfLines > maxNumberLines) {
                    interval = (int)((maxTime - minTime) / maxNumberLines);
                }
                int counter = 0;
                List<IsolinesModel> isolines = new List<IsolinesModel>();
                double currentTime = minTime;
                var colorOfMinTime = new Vector3(minColor.R, minColor.G, minColor.B);
                var colorOfMaxTime = new Vector3(maxColor.R, maxColor.G, maxColor.B);
                var deltaColor = (colorOfMaxTime - colorOfMinTime);
                var deltaTime = maxTime-minTime;
                // The counter caps the loop at 500 levels whatever the interval is.
                while (currentTime <= maxTime && counter < 500)
                {
                    // Each channel is blended linearly by the level's fraction of the time range.
                    // Example: red (255,0,0) to blue (0,0,255) at the midpoint gives 127.5 for
                    // each blended channel, which Math.Round's default to-even rounding turns into
                    // 128.
                    var newColor = colorOfMinTime + (deltaColor * (float)((currentTime-minTime) / deltaTime));
                    newColor = new Vector3((int)Math.Round(newColor.X), (int)Math.Round(newColor.Y), (int)Math.Round(newColor.Z));
                    IsolinesModel isoline = new IsolinesModel()
                    {
                        Time = currentTime,
                        Color = new ColorModel() { 
                            R = (int)newColor.X,
                            G = (int)newColor.Y,
                            B = (int)newColor.Z
                        },
                        Segments = new List<List<Position>>(),
                    };
                    // Collects one rounded point pair for each triangle that the current level
                    // crosses.
                    List<(Vector3, Vector3)> couplesOfPoints = new List<(Vector3, Vector3)>();

                    // Triangles holds three point indices per triangle, so i advances by three.
                    for (int i = 0; i < triangles.Length; i += 3)
                    {
                        int indexPoint1 = triangles[i];
                        int indexPoint2 = triangles[i + 1];
                        int indexPoint3 = triangles[i + 2];
                        (Vector3 Point, double Time) point1 = (boreholes[indexPoint1].PositionHole, (double)boreholes[indexPoint1].TimeHole!);
                        (Vector3 Point, double Time) point2 = (boreholes[indexPoint2].PositionHole, (double)boreholes[indexPoint2].TimeHole!);
                        (Vector3 Point, double Time) point3 = (boreholes[indexPoint3].PositionHole, (double)boreholes[indexPoint3].TimeHole!);
                        // Each edge adds at most one point, and a point closer than 0.01 to one
                        // already found is dropped, so a level passing through a vertex does not
                        // count that vertex twice. Only a list with exactly two points forms a
                        // piece.
                        List<Vector3> validVectorPoints = new List<Vector3>();
                        validVectorPoints = TryFindPosition(validVectorPoints, point1, point2, currentTime);
                        validVectorPoints = TryFindPosition(validVectorPoints, point2, point3, currentTime);
                        validVectorPoints = TryFindPosition(validVectorPoints, point3, point1, currentTime);
                        if (validVectorPoints.Count == 2)
                        {
                            // Rounding makes a crossing on an edge shared by two triangles produce
                            // the same key in both, which SeparateSegments needs for its
                            // exact-match dictionaries.
                            couplesOfPoints.Add((RoundVector3(validVectorPoints[0]), RoundVector3(validVectorPoints[1])));
                        }
                    }
                    if (couplesOfPoints.Count > 0) {

                        // The pieces are joined into polylines, and these chains, not the raw
                        // pairs, become the level's Segments.
                        var segments = SeparateSegments(couplesOfPoints);

                        for (int i = 0; i < segments.Count; i++) {
                            List<Position> segment = new List<Position>();
                            var currentSegment = segments[i];

                            foreach (var vector in currentSegment)
                            {
                                Position position = new Position()
                                {
                                    X = vector.X,
                                    Y = vector.Y,
                                    Z = vector.Z
                                };

                                segment.Add(position);
                            }
                            if (segment.Count > 0)
                            {
                                isoline.Segments.Add(segment);
                            }
                        }
                    }
                    if (isoline.Segments.Count > 0)
                    {
                        isolines.Add(isoline);
                    }

                    // interval here may be the widened value from above.
                    currentTime += interval;
                    counter++;
                }
                return (true, string.Empty, isolines,interval);
            } catch (Exception e) {
                return (false, e.Message,null, default);
            }


        }
        /// <summary>
        /// Chains point pairs into polylines by walking an adjacency matrix, starting each walk at
        /// a point with one neighbour, that is an open end, or else at any point of a closed loop.
        /// </summary>
        public static List<List<Vector3>> SeparateSegments(List<(Vector3 vector1,Vector3 vector2)> coupleOfVectors) {
            //the coupleOfVectors is supposed to be a gaveneral list, where every cell has only two be equal in at least another element of another cell.
            List<Vector3> pointsCandidates = new List<Vector3>();
            coupleOfVectors.ForEach(x => {
                pointsCandidates.Add(x.vector1);
                pointsCandidates.Add(x.vector2);
            });
            // Distinct and the two dictionaries rely on exact Vector3 equality, so only identical
            // coordinates are merged into one vertex.
            pointsCandidates = pointsCandidates.Distinct().ToList();
            Dictionary<Vector3,int> pointToIntDictionary = new Dictionary<Vector3, int>();
            Dictionary<int,Vector3> intToPointDictionary = new Dictionary<int, Vector3>();
            for (int i = 0; i < pointsCandidates.Count; i++) {
                pointToIntDictionary.Add(pointsCandidates[i],i);
                intToPointDictionary.Add(i,pointsCandidates[i]);
            }
            // This is a symmetric adjacency matrix: cell [i,j] is 1 when points i and j are joined
            // by a pair. A repeated pair just sets the same cells again.
            int[,] incidenceMatrix = new int[pointsCandidates.Count,pointsCandidates.Count];
            for (int c = 0; c < coupleOfVectors.Count; c++) {
                int index1 = pointToIntDictionary[coupleOfVectors[c].vector1];
                int index2 = pointToIntDictionary[coupleOfVectors[c].vector2];
                incidenceMatrix[index1, index2] = 1;
                incidenceMatrix[index2, index1] = 1;
            }
            // Row sums are vertex degrees. Example: the pairs (A,B) and (B,C) give degrees 1, 2
            // and 1, so the walk starts at A and runs A, B, C.
            var (sumByRows, sumByColumns) = PrepareSumColumnsAndRows2(incidenceMatrix);
            int? pivot = GetPivot(sumByRows) ?? (sumByRows.Any(s => s > 0) ? Array.FindIndex(sumByRows, s => s > 0) : null);
            List<List<Vector3>> lisofsegments = new List<List<Vector3>>();
            while (pivot != null) {
                List<Vector3> segment = new List<Vector3>();
                var pointer = pivot.Value;
                segment.Add(intToPointDictionary[pointer]);
                var nextPointer = getRowPivot(incidenceMatrix,pointer);
                // Each step removes the edge just crossed in both directions, so the walk cannot
                // go back, and it stops at a point with no edges left. In a loop A-B-C it returns
                // to A and yields A, B, C, A.
                while (nextPointer != null) {
                    var lastPointer = pointer;
                    pointer = nextPointer.Value;
                    segment.Add(intToPointDictionary[pointer]);
                    incidenceMatrix[lastPointer,pointer] = 0;
                    incidenceMatrix[pointer, lastPointer] = 0;
                    nextPointer = getRowPivot(incidenceMatrix, pointer);
                }
                if (segment.Count > 1)
                {
                    lisofsegments.Add(segment);
                }
                (sumByRows, sumByColumns) = PrepareSumColumnsAndRows(incidenceMatrix);
                // Closed loops have no point with one neighbour, so once no open end is left any
                // point still linked is taken as the start and the walk returns to it.
                pivot = GetPivot(sumByRows) ?? (sumByRows.Any(s => s > 0) ? Array.FindIndex(sumByRows, s => s > 0) : null);
            }
            
            return lisofsegments;
        }
        /// <summary>
        /// Returns the first row linked to the given point. Because the matrix is symmetric, this
        /// is the point's lowest-indexed remaining neighbour, or null when none is left.
        /// </summary>
        static int? getRowPivot(int[,] incidence,int column) {
            for (int row = 0; row < incidence.GetLength(0); row++) {
                if (incidence[row, column] == 1) {
                    return row;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first point with exactly one remaining neighbour, that is, an open end of a
        /// chain, or null if there is none.
        /// </summary>
        static int? GetPivot(int[] sumByRows) {
            for (int i = 0; i < sumByRows.Length; i++) {
                if (sumByRows[i] == 1) {
                    return i;
                }
            }
            return null;
        }
        /// <summary>
        /// Computes the row and column sums of the matrix with LINQ. It is used after each walk to
        /// refresh the degrees.
        /// </summary>
        private static (int[] sumByRows, int[] sumByColumns) PrepareSumColumnsAndRows(int[,] incidence) {
            var sumByRows = Enumerable.Range(0, incidence.GetLength(0))
                .Select(row => Enumerable.Range(0, incidence.GetLength(1))
                .Sum(col => incidence[row, col])).ToArray();
            var sumByColumns = Enumerable.Range(0, incidence.GetLength(1))
                .Select(col => Enumerable.Range(0, incidence.GetLength(0))
                .Sum(row => incidence[row, col])).ToArray();
            return (sumByRows, sumByColumns);
        }
        /// <summary>
        /// Computes the same sums as PrepareSumColumnsAndRows in one nested loop over the matrix.
        /// It is used for the first pivot.
        /// </summary>
        private static (int[] sumByRows, int[] sumByColumns) PrepareSumColumnsAndRows2(int[,] incidence)
        {
            int numRows = incidence.GetLength(0);
            int numCols = incidence.GetLength(1);

            int[] sumByRows = new int[numRows];
            int[] sumByColumns = new int[numCols];

            for (int row = 0; row < numRows; row++)
            {
                for (int col = 0; col < numCols; col++)
                {
                    sumByRows[row] += incidence[row, col];
                    sumByColumns[col] += incidence[row, col];
                }
            }

            return (sumByRows, sumByColumns);
        }
        /// <summary>
        /// Rounds each coordinate to three decimals; for example, 1.23456 becomes 1.235.
        /// </summary>
        public static Vector3 RoundVector3(Vector3 v) {
            var x = Math.Round(v.X, 3);
            var y = Math.Round(v.Y, 3);
            var z = Math.Round(v.Z, 3);
            return new Vector3((float)x, (float)y, (float)z);
        }
        /// <summary>
        /// Adds the point where the edge between the two holes reaches actualTime, found by linear
        /// interpolation from the earlier hole. Because of this, an edge seen from either triangle
        /// gives the same point, whatever order the holes come in. Edges whose times differ by 0.01
        /// or less, and times outside the edge's range, add nothing. Example: holes at (0,0) with
        /// time 10 and (20,0) with time 30, and actualTime 15, give fraction 0.25 and point (5,0).
        /// The passed list is changed and returned.
        /// </summary>
        public static List<Vector3> TryFindPosition(List<Vector3> validPoints, (Vector3 Point, double Time) hole1, (Vector3 Point, double Time) hole2, double actualTime) {
            (Vector3 Point, double Time) minHole = hole1.Time <= hole2.Time ? hole1 : hole2;
            (Vector3 Point, double Time) maxHole = hole1.Time > hole2.Time ? hole1 : hole2;
            if ((maxHole.Time - minHole.Time) > 0.01)
            {
                if (actualTime >= minHole.Time && actualTime <= maxHole.Time)
                {
                    Vector3 candidate = minHole.Point + (maxHole.Point - minHole.Point) * (float)((actualTime - minHole.Time) / (maxHole.Time - minHole.Time));
                    if (!validPoints.Any(v => Vector3.Distance(v, candidate) < 0.01f))
                    {
                        validPoints.Add(candidate);
                    }
                    return validPoints;
                }
            }
            return validPoints;
        }
    }
}
