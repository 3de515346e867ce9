/*
 * Tests Isolines.TryFindPosition, which places a time between the two timed ends of an edge by
 * linear interpolation and adds the point to the list it is given. It also tests SeparateSegments,
 * which chains loose segments that share endpoints into ordered polylines, closing a loop by
 * repeating its first point.
 */
using System.Collections.Generic;
using SharpDX;
using WpfApp.Util.Mathes;
using Xunit;

namespace WpfApp.Tests
{
    /// <summary>
    /// How isoline crossings are found on triangle edges and joined into polylines.
    /// </summary>
    public class IsolinesTests
    {
        [Fact]
        public void A_time_is_placed_on_an_edge_by_its_share_of_the_edge_time()
        {
            // Time 15 lies (15 − 10)/(30 − 10) = 0.25 of the way from the first end, and 0.25 × 8
            // puts the point at x = 2.
            var points = Isolines.TryFindPosition(new List<Vector3>(), (new Vector3(0, 0, 0), 10), (new Vector3(8, 0, 0), 30), 15);

            Assert.Equal(new Vector3(2, 0, 0), Assert.Single(points));
        }

        [Theory]
        [InlineData(10, 10.005, 10)] // both ends at almost the same time
        [InlineData(10, 30, 40)] // a time beyond the edge
        public void No_point_is_found_on_a_flat_edge_or_outside_its_times(double time1, double time2, double time)
        {
            // A difference of only 0.005 between the ends is treated as flat, and 40 lies outside
            // 10–30. Neither adds a point.
            Assert.Empty(Isolines.TryFindPosition(new List<Vector3>(), (new Vector3(0, 0, 0), time1), (new Vector3(8, 0, 0), time2), time));
        }

        [Fact]
        public void Segments_sharing_points_become_one_polyline_and_a_closed_loop_is_walked_back_to_its_start()
        {
            // a–b–c is an open chain, and p–q–r closes into a triangle.
            Vector3 a = new(0, 0, 0), b = new(1, 0, 0), c = new(2, 1, 0), p = new(5, 5, 0), q = new(6, 5, 0), r = new(5, 6, 0);

            // The segments arrive out of order, with (a, b) listed after (b, c) and the triangle's
            // edges interleaved with them.
            var polylines = Isolines.SeparateSegments(new List<(Vector3, Vector3)> { (b, c), (p, q), (a, b), (q, r), (r, p) });

            Assert.Equal(2, polylines.Count);
            var polyline = polylines[0];
            Assert.Equal(3, polyline.Count);
            // b has to sit in the middle. The open chain's direction is not fixed, so a and c are
            // only required to be present.
            Assert.Equal(b, polyline[1]);
            Assert.Contains(a, polyline);
            Assert.Contains(c, polyline);
            // The loop is walked from p and ends on p again, giving four points for three
            // segments.
            Assert.Equal(new[] { p, q, r, p }, polylines[1]);
        }
    }
}
