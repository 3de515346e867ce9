using System.Collections.Generic;
using System.Linq;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// Convex hull of points in the XY plane, for the best-north search of the plans.
    /// </summary>
    internal static class ConvexHull
    {
        /// <summary>
        /// The hull corners counterclockwise (monotone chain), Z kept. With fewer than three
        /// distinct points the distinct points are returned as they are.
        /// </summary>
        public static List<Vector3> getPoly(List<Vector3> points)
        {
            List<Vector3> sorted = points.Distinct().OrderBy(p => p.X).ThenBy(p => p.Y).ToList();
            if (sorted.Count < 3) return sorted;

            List<Vector3> hull = new List<Vector3>();
            // Lower chain left to right, then upper chain right to left; a corner that does not
            // turn left is dropped.
            for (int pass = 0; pass < 2; pass++)
            {
                int start = hull.Count;
                foreach (Vector3 p in sorted)
                {
                    while (hull.Count >= start + 2 && cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0)
                        hull.RemoveAt(hull.Count - 1);
                    hull.Add(p);
                }
                hull.RemoveAt(hull.Count - 1);
                sorted.Reverse();
            }
            return hull;
        }

        private static float cross(Vector3 o, Vector3 a, Vector3 b)
        {
            return (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X);
        }
    }
}
