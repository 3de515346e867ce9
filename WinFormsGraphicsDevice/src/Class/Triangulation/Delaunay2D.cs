/*
 * Builds a Delaunay triangulation as a flat index array inside a private Sweep object, whose
 * constructor does all the work. It picks a seed triangle, sorts every point by distance from that
 * triangle's circumcentre, and inserts the points one by one against a convex hull. The hull is a
 * circular linked list, with an angle hash for finding a starting edge. Each insertion adds
 * triangles through AddTriangle, which records neighbours through Link, and Legalize then flips
 * edges using InCircle. Triangulate only reads the finished triangles and trianglesLen and repacks
 * them three indices at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WinFormsGraphicsDevice.Class.Triangulation
{
    /// <summary>
    /// A 2D point handed to Delaunay2D.Triangulate; triangles refer to points by their index in
    /// the list.
    /// </summary>
    public struct DelaunayVector2
    {
        public double X;
        public double Y;

        public DelaunayVector2(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// Delaunay triangulation of points in the plane by the sweep-hull method: points are added in
    /// order of distance from a seed triangle, each joined to the visible hull edges, and edges
    /// are flipped until every triangle's circumcircle is empty. Points closer than epsilon to the
    /// previous one are skipped. Input with fewer than three points, or all on one line, throws,
    /// which the callers answer by retrying on a smaller sample.
    /// </summary>
    public static class Delaunay2D
    {
        public static IntegerTriangle[] Triangulate(List<DelaunayVector2> points, float epsilon, BackgroundWorker BG)
        {
            // Epsilon is widened to double and floored at 1e-12, so a zero or negative value still
            // makes the sweep skip exact duplicates.
            Sweep sweep = new Sweep(points, Math.Max(epsilon, 1e-12));
            // trianglesLen counts index slots, three per triangle, so 12 slots become 4 triangles;
            // buffer slots past trianglesLen are never copied. A, B and C index the caller's list,
            // and a point dropped as a near-duplicate or as not visible from the hull appears in
            // no triangle.
            IntegerTriangle[] result = new IntegerTriangle[sweep.trianglesLen / 3];
            for (int t = 0; t < result.Length; t++)
            {
                result[t] = new IntegerTriangle { A = sweep.triangles[3 * t], B = sweep.triangles[3 * t + 1], C = sweep.triangles[3 * t + 2] };
            }
            return result;
        }

        private class Sweep
        {
            /// <summary>
            /// Three point indices per triangle, packed: triangle t fills slots 3t to 3t+2, and
            /// slot s is also the half-edge running from triangles[s] to the next vertex of the
            /// same triangle.
            /// </summary>
            internal readonly int[] triangles;
            internal int trianglesLen;
            /// <summary>
            /// For each half-edge slot, the slot of the opposite half-edge in the neighbouring
            /// triangle, or -1 when the edge is on the convex hull.
            /// </summary>
            private readonly int[] halfedges;
            private readonly double[] coords;
            /// <summary>
            /// hullPrev and hullNext form a circular list of hull points indexed by point id, and a
            /// point dropped from the hull gets hullNext[p] = p. hullTri[p] is the half-edge of the
            /// hull edge starting at p. hullHash maps an angle bucket around (cx, cy) to some hull
            /// point, or -1.
            /// </summary>
            private readonly int[] hullPrev, hullNext, hullTri, hullHash;
            private readonly int hashSize;
            /// <summary>
            /// Half-edges waiting for Legalize to recheck after a flip; Legalize pushes only while
            /// one of its 512 entries is free.
            /// </summary>
            private readonly int[] edgeStack = new int[512];
            private int hullStart;
            /// <summary>
            /// Circumcentre of the seed triangle, the origin for the sort order and for HashKey.
            /// </summary>
            private double cx, cy;

            internal Sweep(List<DelaunayVector2> points, double epsilon)
            {
                int n = points.Count;
                if (n < 3) throw new ArgumentException("At least three points are needed.", nameof(points));
                coords = new double[2 * n];
                double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
                int[] ids = new int[n];
                for (int i = 0; i < n; i++)
                {
                    double x = points[i].X, y = points[i].Y;
                    if (double.IsNaN(x) || double.IsNaN(y)) throw new ArgumentException("A point has no coordinates.", nameof(points));
                    coords[2 * i] = x; coords[2 * i + 1] = y;
                    minX = Math.Min(minX, x); minY = Math.Min(minY, y); maxX = Math.Max(maxX, x); maxY = Math.Max(maxY, y);
                    ids[i] = i;
                }
                // A triangulation of n points has at most 2n - 5 triangles, so AddTriangle stays
                // inside these buffers: n = 10 gives 15 triangles and 45 slots, and n = 3 is
                // raised to 1 triangle.
                int maxTriangles = Math.Max(2 * n - 5, 1);
                triangles = new int[maxTriangles * 3];
                halfedges = new int[maxTriangles * 3];
                // One bucket per square root of the point count, rounded up: n = 10 gives 4
                // buckets.
                hashSize = (int)Math.Ceiling(Math.Sqrt(n));
                hullPrev = new int[n]; hullNext = new int[n]; hullTri = new int[n]; hullHash = new int[hashSize];

                // Seed: the point nearest the centre, its nearest neighbour, and the third point
                // giving the smallest circumcircle with them.
                double centerX = (minX + maxX) / 2, centerY = (minY + maxY) / 2;
                // Only comparisons are made, so Dist's squared distance is enough. The d > 0 test
                // keeps an exact duplicate of i0 from being chosen as i1. If every point
                // coincides, i1 stays 0 and the third search finds no finite radius.
                int i0 = 0, i1 = 0, i2 = 0;
                double best = double.MaxValue;
                for (int i = 0; i < n; i++) { double d = Dist(centerX, centerY, coords[2 * i], coords[2 * i + 1]); if (d < best) { i0 = i; best = d; } }
                best = double.MaxValue;
                for (int i = 0; i < n; i++) { if (i == i0) continue; double d = Dist(coords[2 * i0], coords[2 * i0 + 1], coords[2 * i], coords[2 * i + 1]); if (d < best && d > 0) { i1 = i; best = d; } }
                best = double.MaxValue;
                for (int i = 0; i < n; i++)
                {
                    if (i == i0 || i == i1) continue;
                    double r = Circumradius(coords[2 * i0], coords[2 * i0 + 1], coords[2 * i1], coords[2 * i1 + 1], coords[2 * i], coords[2 * i + 1]);
                    if (r < best) { i2 = i; best = r; }
                }
                // Circumradius divides by a cross product that is zero for collinear points, which
                // gives infinity or NaN. NaN never wins the comparison, so best stays at MaxValue
                // and this line throws.
                if (best == double.MaxValue || double.IsInfinity(best) || double.IsNaN(best)) throw new InvalidOperationException("The points lie on one line.");
                // Orient is true for a counter-clockwise turn, so the swap leaves the seed
                // triangle wound the other way, the winding that every later Orient test assumes.
                if (Orient(coords[2 * i0], coords[2 * i0 + 1], coords[2 * i1], coords[2 * i1 + 1], coords[2 * i2], coords[2 * i2 + 1]))
                {
                    int swap = i1; i1 = i2; i2 = swap;
                }
                Circumcenter(coords[2 * i0], coords[2 * i0 + 1], coords[2 * i1], coords[2 * i1 + 1], coords[2 * i2], coords[2 * i2 + 1], out cx, out cy);

                double[] dists = new double[n];
                for (int i = 0; i < n; i++) dists[i] = Dist(coords[2 * i], coords[2 * i + 1], cx, cy);
                // Sorts the ids by their squared distance from the circumcentre, so points are
                // inserted nearest first.
                Array.Sort(dists, ids);

                // The hull starts as the three seed points linked both ways, and hullTri names
                // slots 0, 1 and 2 because AddTriangle writes the first triangle at slot 0.
                hullStart = i0;
                hullNext[i0] = hullPrev[i2] = i1;
                hullNext[i1] = hullPrev[i0] = i2;
                hullNext[i2] = hullPrev[i1] = i0;
                hullTri[i0] = 0; hullTri[i1] = 1; hullTri[i2] = 2;
                for (int i = 0; i < hashSize; i++) hullHash[i] = -1;
                hullHash[HashKey(coords[2 * i0], coords[2 * i0 + 1])] = i0;
                hullHash[HashKey(coords[2 * i1], coords[2 * i1 + 1])] = i1;
                hullHash[HashKey(coords[2 * i2], coords[2 * i2 + 1])] = i2;
                AddTriangle(i0, i1, i2, -1, -1, -1);

                double xp = 0, yp = 0;
                for (int k = 0; k < n; k++)
                {
                    int i = ids[k];
                    double x = coords[2 * i], y = coords[2 * i + 1];
                    // xp and yp hold the last point visited, seed points included, so a point
                    // within epsilon of the one just before it in sorted order is dropped; the
                    // first point is never dropped.
                    if (k > 0 && Math.Abs(x - xp) <= epsilon && Math.Abs(y - yp) <= epsilon) continue;
                    xp = x; yp = y;
                    if (i == i0 || i == i1 || i == i2) continue;

                    // From the bucket of the new point's angle, buckets are scanned forward to the
                    // first one whose point is still on the hull. The walk then steps back one
                    // point so that the edge ending there is tested too.
                    int start = 0;
                    int key = HashKey(x, y);
                    for (int j = 0; j < hashSize; j++)
                    {
                        start = hullHash[(key + j) % hashSize];
                        if (start != -1 && start != hullNext[start]) break;
                    }
                    start = hullPrev[start];
                    int e = start, q = hullNext[e];
                    bool visible = true;
                    // Walks forward to the first hull edge e to q that the point can see. Going
                    // all the way round means it sees no edge, and the point is left out.
                    while (!Orient(x, y, coords[2 * e], coords[2 * e + 1], coords[2 * q], coords[2 * q + 1]))
                    {
                        e = q;
                        if (e == start) { visible = false; break; }
                        q = hullNext[e];
                    }
                    if (!visible) continue;

                    // The first new triangle joins the point to edge e, and its third half-edge is
                    // linked to the triangle already on that hull edge. Legalize returns the
                    // half-edge from i to next after any flips, which becomes the hull edge
                    // starting at i.
                    int t = AddTriangle(e, i, hullNext[e], -1, -1, hullTri[e]);
                    hullTri[i] = Legalize(t + 2);
                    hullTri[e] = t;

                    // Keeps adding triangles while the following hull edge is also visible; each
                    // point it covers leaves the hull by pointing hullNext at itself.
                    int next = hullNext[e];
                    q = hullNext[next];
                    while (Orient(x, y, coords[2 * next], coords[2 * next + 1], coords[2 * q], coords[2 * q + 1]))
                    {
                        t = AddTriangle(next, i, q, hullTri[i], -1, hullTri[next]);
                        hullTri[i] = Legalize(t + 2);
                        hullNext[next] = next;
                        next = q;
                        q = hullNext[next];
                    }
                    // Edges before e can be visible only when the walk stopped at its own starting
                    // point, so only then is the hull walked backwards.
                    if (e == start)
                    {
                        q = hullPrev[e];
                        while (Orient(x, y, coords[2 * q], coords[2 * q + 1], coords[2 * e], coords[2 * e + 1]))
                        {
                            t = AddTriangle(q, i, e, -1, hullTri[e], hullTri[q]);
                            Legalize(t + 2);
                            hullTri[q] = t;
                            hullNext[e] = e;
                            e = q;
                            q = hullPrev[e];
                        }
                    }
                    // Splices i between e and next and refreshes both bucket entries, so later
                    // lookups land on points still on the hull.
                    hullStart = hullPrev[i] = e;
                    hullNext[e] = hullPrev[next] = i;
                    hullNext[i] = next;
                    hullHash[HashKey(x, y)] = i;
                    hullHash[HashKey(coords[2 * e], coords[2 * e + 1])] = e;
                }
            }

            /// <summary>
            /// Flips the edge shared by half-edge a and its twin b when the far vertex of b's
            /// triangle lies inside the circumcircle of a's triangle. After a flip, a is tested
            /// again and the other changed edge of b's triangle is pushed, so flips spread until
            /// every examined edge passes. A hull edge (b == -1) cannot flip. Returns ar from the
            /// last edge examined.
            /// </summary>
            private int Legalize(int a)
            {
                int i = 0, ar;
                while (true)
                {
                    int b = halfedges[a];
                    int a0 = a - a % 3;
                    ar = a0 + (a + 2) % 3;
                    if (b == -1)
                    {
                        if (i == 0) break;
                        a = edgeStack[--i];
                        continue;
                    }
                    int b0 = b - b % 3;
                    int al = a0 + (a + 1) % 3;
                    int bl = b0 + (b + 2) % 3;
                    // p0 is the vertex opposite a, pr and pl are the ends of a, and p1 is the
                    // vertex opposite b.
                    int p0 = triangles[ar], pr = triangles[a], pl = triangles[al], p1 = triangles[bl];
                    if (InCircle(coords[2 * p0], coords[2 * p0 + 1], coords[2 * pr], coords[2 * pr + 1], coords[2 * pl], coords[2 * pl + 1], coords[2 * p1], coords[2 * p1 + 1]))
                    {
                        // Replaces the diagonal pr-pl with p0-p1 by rewriting one vertex in each
                        // triangle, then relinks the three half-edges whose neighbours changed.
                        triangles[a] = p1;
                        triangles[b] = p0;
                        int hbl = halfedges[bl];
                        // bl was a hull edge whose slot is now a, so the hull is scanned backwards
                        // from hullStart for the point whose hullTri named bl.
                        if (hbl == -1)
                        {
                            int e = hullStart;
                            do
                            {
                                if (hullTri[e] == bl) { hullTri[e] = a; break; }
                                e = hullPrev[e];
                            } while (e != hullStart);
                        }
                        Link(a, hbl);
                        Link(b, halfedges[ar]);
                        Link(ar, bl);
                        if (i < edgeStack.Length) edgeStack[i++] = b0 + (b + 1) % 3;
                    }
                    else
                    {
                        if (i == 0) break;
                        a = edgeStack[--i];
                    }
                }
                return ar;
            }

            /// <summary>
            /// Appends a triangle at slot trianglesLen and links its half-edges to the given twins,
            /// -1 meaning none; callers reach its edges as t, t+1 and t+2.
            /// </summary>
            private int AddTriangle(int i0, int i1, int i2, int a, int b, int c)
            {
                int t = trianglesLen;
                triangles[t] = i0; triangles[t + 1] = i1; triangles[t + 2] = i2;
                Link(t, a); Link(t + 1, b); Link(t + 2, c);
                trianglesLen += 3;
                return t;
            }

            private void Link(int a, int b)
            {
                halfedges[a] = b;
                if (b != -1) halfedges[b] = a;
            }

            /// <summary>
            /// Pseudo-angle around (cx, cy) that rises with the true angle without trigonometry. p
            /// = dx / (|dx| + |dy|) lies in -1..1. Points at or below the centre map to 0..0.5 and
            /// points above it map to 0.5..1. With 4 buckets, a point straight right gives 0.5 and
            /// bucket 2, and one straight above gives 0.75 and bucket 3. The centre itself gives
            /// NaN and goes to bucket 0.
            /// </summary>
            private int HashKey(double x, double y)
            {
                double dx = x - cx, dy = y - cy;
                double p = dx / (Math.Abs(dx) + Math.Abs(dy));
                double angle = double.IsNaN(p) ? 0 : (dy > 0 ? 3 - p : 1 + p) / 4;
                return (int)(Math.Floor(angle * hashSize) % hashSize);
            }

            /// <summary>
            /// Sign of a cross product: (0,0), (1,0), (0,1) gives 0·(-1) - 1·1 = -1, so a
            /// counter-clockwise turn returns true and a collinear one returns false.
            /// </summary>
            private static bool Orient(double px, double py, double qx, double qy, double rx, double ry)
            {
                return (qy - py) * (rx - qx) - (qx - px) * (ry - qy) < 0;
            }

            /// <summary>
            /// Determinant on coordinates relative to p, negative when p is strictly inside the
            /// circle through a, b and c for the winding kept here; a point exactly on the circle
            /// gives zero and causes no flip.
            /// </summary>
            private static bool InCircle(double ax, double ay, double bx, double by, double cx, double cy, double px, double py)
            {
                double dx = ax - px, dy = ay - py, ex = bx - px, ey = by - py, fx = cx - px, fy = cy - py;
                double ap = dx * dx + dy * dy, bp = ex * ex + ey * ey, cp = fx * fx + fy * fy;
                return dx * (ey * cp - bp * fy) - dy * (ex * cp - bp * fx) + ap * (ex * fy - ey * fx) < 0;
            }

            /// <summary>
            /// Squared radius, measured as the offset from a to the circumcentre; collinear points
            /// give infinity or NaN.
            /// </summary>
            private static double Circumradius(double ax, double ay, double bx, double by, double cx, double cy)
            {
                double dx = bx - ax, dy = by - ay, ex = cx - ax, ey = cy - ay;
                double bl = dx * dx + dy * dy, cl = ex * ex + ey * ey;
                double d = 0.5 / (dx * ey - dy * ex);
                double x = (ey * bl - dy * cl) * d, y = (dx * cl - ex * bl) * d;
                return x * x + y * y;
            }

            private static void Circumcenter(double ax, double ay, double bx, double by, double cx, double cy, out double x, out double y)
            {
                double dx = bx - ax, dy = by - ay, ex = cx - ax, ey = cy - ay;
                double bl = dx * dx + dy * dy, cl = ex * ex + ey * ey;
                double d = 0.5 / (dx * ey - dy * ex);
                x = ax + (ey * bl - dy * cl) * d;
                y = ay + (dx * cl - ex * bl) * d;
            }

            /// <summary>
            /// Squared distance, which is enough for sorting and for the nearest-point searches.
            /// </summary>
            private static double Dist(double ax, double ay, double bx, double by)
            {
                double dx = ax - bx, dy = ay - by;
                return dx * dx + dy * dy;
            }
        }
    }
}
