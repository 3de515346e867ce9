/*
 * Tests PathGraph's chain rules, using a list of six holes passed to every call. Connect grows,
 * prepends to or joins chains and refuses anything that breaks a single chain. Disconnect splits a
 * chain in two. GetState and SetState take and restore snapshots. SetConnections loads labelled
 * connections, and Trees splits drag connections by reachability. Every check reads the graph
 * through Paths, which spells each path as a group name and a string of holes.
 */
using System.Collections.Generic;
using System.Linq;
using WpfApp.Model.Blast.Path;
using Xunit;

namespace WpfApp.Tests
{
    /// <summary>
    /// The rules of the firing and drag paths (PathCalculation draws what PathGraph gives).
    /// </summary>
    public class PathGraphTests
    {
        private static readonly string[] Holes = { "a", "b", "c", "d", "e", "f" };

        /// <summary>
        /// A path spells out as the From of its first connection followed by the To of every
        /// connection.
        /// </summary>
        private static List<(string Group, string Holes)> Paths(PathGraph graph) =>
            graph.Paths().Select(path => (path.Group, string.Join("", new[] { path.Connections[0].From }.Concat(path.Connections.Select(c => c.To))))).ToList();

        [Fact]
        public void Connections_grow_chains_and_a_loose_connection_starts_the_next_group()
        {
            var graph = new PathGraph();
            Assert.True(graph.Connect("a", "b", false, Holes));
            Assert.True(graph.Connect("b", "c", false, Holes)); // on the end of "a"
            Assert.True(graph.Connect("d", "a", false, Holes)); // before the start of "a"
            Assert.True(graph.Connect("e", "f", false, Holes));

            // Groups are named A, B and so on in order, and "d" before "a" joins at the chain's
            // start.
            Assert.Equal(new List<(string, string)> { ("A", "dabc"), ("B", "ef") }, Paths(graph));
        }

        [Fact]
        public void A_connection_between_two_paths_joins_them()
        {
            var graph = new PathGraph();
            graph.Connect("a", "b", false, Holes);
            graph.Connect("c", "d", false, Holes);

            // b-c links the end of one chain to the start of the other, leaving one path that
            // keeps group A.
            Assert.True(graph.Connect("b", "c", false, Holes));

            Assert.Equal(new List<(string, string)> { ("A", "abcd") }, Paths(graph));
        }

        [Theory]
        [InlineData("a", "a")] // a hole to itself
        [InlineData("a", "c")] // a second way out of a
        [InlineData("c", "b")] // a second way into b
        [InlineData("c", "a")] // closes the chain a-b-c
        [InlineData("b", "a")] // the reverse of a-b
        public void A_connection_against_the_chain_rules_is_refused(string from, string to)
        {
            var graph = new PathGraph();
            graph.Connect("a", "b", false, Holes);
            graph.Connect("b", "c", false, Holes);

            // Each refused connection leaves the single chain a-b-c unchanged.
            Assert.False(graph.Connect(from, to, false, Holes));
            Assert.Equal(new List<(string, string)> { ("A", "abc") }, Paths(graph));
        }

        [Fact]
        public void Cutting_a_path_keeps_its_group_for_the_part_with_its_first_hole()
        {
            var graph = new PathGraph();
            graph.Connect("a", "b", false, Holes);
            graph.Connect("b", "c", false, Holes);
            graph.Connect("c", "d", false, Holes);

            // The part with a keeps A, and the part cut off gets the next free group name, B.
            graph.Disconnect(new[] { ("b", "c") }, Holes);

            Assert.Equal(new List<(string, string)> { ("A", "ab"), ("B", "cd") }, Paths(graph));
        }

        [Fact]
        public void A_state_taken_before_a_change_brings_the_earlier_paths_back()
        {
            var graph = new PathGraph();
            graph.Connect("a", "b", false, Holes);
            // A snapshot is not changed by later Connect calls; SetState can go back and then
            // forward again.
            var before = graph.GetState();
            graph.Connect("b", "c", false, Holes);
            var after = graph.GetState();

            graph.SetState(before);
            Assert.Equal(new List<(string, string)> { ("A", "ab") }, Paths(graph));
            graph.SetState(after);
            Assert.Equal(new List<(string, string)> { ("A", "abc") }, Paths(graph));
        }

        [Fact]
        public void Loaded_connections_form_their_groups_whatever_their_order_and_one_without_group_is_left_out()
        {
            var graph = new PathGraph();

            // Each tuple is (from, to, group). The group names come from the input, so C stays C
            // even with no B.
            var kept = graph.SetConnections(new List<(string, string, string)>
            {
                ("b", "c", "A"), ("e", "f", "C"), ("a", "b", "A"), ("c", "d", null)
            }, Holes);

            // The connection with a null group is dropped, which leaves three.
            Assert.Equal(3, kept.Count);
            Assert.Equal(new List<(string, string)> { ("A", "abc"), ("C", "ef") }, Paths(graph));
        }

        [Fact]
        public void Drag_connections_split_into_the_tree_of_the_first_hole_and_the_parts_cut_off()
        {
            // a->b->c and a->d, with b->c's feed a->b removed: c hangs on b alone.
            var connections = new List<(string, string)> { ("a", "d"), ("b", "c"), ("d", "e") };

            var trees = PathGraph.Trees(connections, "a");

            // Trees returns lists of indexes into the connections. From a, the tree holds a-d (0)
            // and d-e (2), and b-c (1) forms its own part because nothing from a reaches b.
            Assert.Equal(new[] { new List<int> { 0, 2 }, new List<int> { 1 } }, trees);
        }
    }
}
