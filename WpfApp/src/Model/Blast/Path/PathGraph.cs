using System.Collections.Generic;
using System.Linq;
using WpfApp.Util;

namespace WpfApp.Model.Blast.Path
{
    /// <summary>
    /// The rules of the paths, on borehole ids only (PathCalculation draws what they give).
    /// Firing paths are chains: a hole has at most one connection out and one in, and no chain
    /// closes on itself. They are kept in a matrix over the boreholes, where cell [from, to] holds
    /// the number of the path (1 for group "A", 2 for "B"...) and 0 means no connection; the matrix
    /// with its id-to-index and index-to-id maps is the state that undo/redo restores.
    /// Drag paths are trees: each connection starts at the path's first hole or at a hole an
    /// earlier connection reached.
    /// </summary>
    public class PathGraph
    {
        private int[,] matrix = new int[0, 0];
        private Dictionary<string, int> idToIndex = new();
        private Dictionary<int, string> indexToId = new();

        /// <summary>
        /// A copy of the matrix and of both maps, which later changes do not touch.
        /// </summary>
        public (int[,] Matrix, Dictionary<string, int> IdToIndex, Dictionary<int, string> IndexToId) GetState()
        {
            return ((int[,])matrix.Clone(), new Dictionary<string, int>(idToIndex), new Dictionary<int, string>(indexToId));
        }

        public void SetState((int[,] Matrix, Dictionary<string, int> IdToIndex, Dictionary<int, string> IndexToId) state)
        {
            matrix = (int[,])state.Matrix.Clone();
            idToIndex = new Dictionary<string, int>(state.IdToIndex);
            indexToId = new Dictionary<int, string>(state.IndexToId);
        }

        /// <summary>
        /// Connects from to to: the connection goes on the end of the path that reaches from, or
        /// before the path that starts at to (joining both paths when there are two), or starts a
        /// new path. A connection that would give a hole a second way out or in, close a chain on
        /// itself, or join a hole to itself, is refused (false). When allowReverse is false, a
        /// connection from B to A is also refused while A to B exists.
        /// </summary>
        public bool Connect(string from, string to, bool allowReverse, IEnumerable<string> holeIds)
        {
            var edges = Edges();
            if (from == to || edges.ContainsKey((from, to)) || (!allowReverse && edges.ContainsKey((to, from)))) return false;
            if (edges.Keys.Any(edge => edge.From == from) || edges.Keys.Any(edge => edge.To == to)) return false;

            // Walking on from "to" must not come back to "from".
            for (string walker = to; walker != null; walker = edges.Keys.Where(edge => edge.From == walker).Select(edge => edge.To).FirstOrDefault())
            {
                if (walker == from) return false;
            }

            var incoming = edges.Where(edge => edge.Key.To == from).Select(edge => (int?)edge.Value).FirstOrDefault();
            var outgoing = edges.Where(edge => edge.Key.From == to).Select(edge => (int?)edge.Value).FirstOrDefault();
            int number = incoming ?? outgoing ?? NewPathNumber(edges.Values);
            if (incoming != null && outgoing != null)
            {
                foreach (var key in edges.Keys.Where(key => edges[key] == outgoing).ToList()) edges[key] = number;
            }
            edges[(from, to)] = number;
            SetEdges(edges, holeIds);
            return true;
        }

        /// <summary>
        /// Takes connections out; a path cut in two keeps its group for the part with its first
        /// hole, and the other part becomes a new path.
        /// </summary>
        public void Disconnect(IEnumerable<(string From, string To)> connections, IEnumerable<string> holeIds)
        {
            var edges = Edges();
            foreach (var connection in connections) edges.Remove(connection);

            foreach (var number in edges.Values.Distinct().ToList())
            {
                foreach (var chain in Chains(edges, number).Skip(1))
                {
                    int newNumber = NewPathNumber(edges.Values);
                    chain.ForEach(edge => edges[edge] = newNumber);
                }
            }
            SetEdges(edges, holeIds);
        }

        /// <summary>
        /// Replaces all firing paths by the given connections, read in order, each with its group
        /// letter; one without a letter, or one the chain rules refuse, is left out. Gives the
        /// connections kept.
        /// </summary>
        public List<(string From, string To)> SetConnections(List<(string From, string To, string Letter)> connections, IEnumerable<string> holeIds)
        {
            var edges = new Dictionary<(string From, string To), int>();
            foreach (var (from, to, letter) in connections)
            {
                if (string.IsNullOrEmpty(letter) || from == to || edges.Keys.Any(edge => edge.From == from || edge.To == to)) continue;
                edges[(from, to)] = StaticUtilities.GetAlphabeticalPosition(letter[0]);
            }
            SetEdges(edges, holeIds);
            return edges.Keys.ToList();
        }

        /// <summary>
        /// The firing paths in the order of their numbers, each with its group letter and its
        /// connections from its first hole to its last.
        /// </summary>
        public List<(string Group, List<(string From, string To)> Connections)> Paths()
        {
            var edges = Edges();
            return edges.Values.Distinct().OrderBy(number => number)
                .SelectMany(number => Chains(edges, number).Select(chain => (StaticUtilities.GetAlphabeticalLetter(number), chain)))
                .ToList();
        }

        private Dictionary<(string From, string To), int> Edges()
        {
            var edges = new Dictionary<(string From, string To), int>();
            int size = matrix.GetLength(0);
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    if (matrix[i, j] != 0) edges[(indexToId[i], indexToId[j])] = matrix[i, j];
                }
            }
            return edges;
        }

        /// <summary>
        /// Writes the connections into a matrix over the given holes and any other hole a
        /// connection names.
        /// </summary>
        private void SetEdges(Dictionary<(string From, string To), int> edges, IEnumerable<string> holeIds)
        {
            var ids = (holeIds ?? Enumerable.Empty<string>()).Concat(edges.Keys.SelectMany(edge => new[] { edge.From, edge.To })).Distinct().ToList();
            idToIndex = ids.Select((id, index) => (id, index)).ToDictionary(pair => pair.id, pair => pair.index);
            indexToId = idToIndex.ToDictionary(pair => pair.Value, pair => pair.Key);
            matrix = new int[ids.Count, ids.Count];
            foreach (var edge in edges) matrix[idToIndex[edge.Key.From], idToIndex[edge.Key.To]] = edge.Value;
        }

        private static int NewPathNumber(IEnumerable<int> numbers)
        {
            var used = new HashSet<int>(numbers);
            int number = 1;
            while (used.Contains(number)) number++;
            return number;
        }

        /// <summary>
        /// The chains of one path number, each from its first hole to its last.
        /// </summary>
        private static List<List<(string From, string To)>> Chains(Dictionary<(string From, string To), int> edges, int number)
        {
            var own = edges.Where(edge => edge.Value == number).Select(edge => edge.Key).ToList();
            var chains = new List<List<(string From, string To)>>();
            while (own.Count > 0)
            {
                var start = own.FirstOrDefault(edge => !own.Any(other => other.To == edge.From));
                if (start == default) start = own[0];
                var chain = new List<(string From, string To)>();
                for (var edge = start; edge != default; edge = own.FirstOrDefault(next => next.From == edge.To))
                {
                    chain.Add(edge);
                    own.Remove(edge);
                }
                chains.Add(chain);
            }
            return chains;
        }

        /// <summary>
        /// Splits drag connections into trees, keeping their order, as lists of their indices: the
        /// first tree grows from rootId (when a connection leaves it), each other from a hole no
        /// remaining connection reaches.
        /// </summary>
        public static List<List<int>> Trees(List<(string From, string To)> connections, string rootId)
        {
            var trees = new List<List<int>>();
            var remaining = Enumerable.Range(0, connections.Count).ToList();
            while (remaining.Count > 0)
            {
                string root = remaining.Any(i => connections[i].From == rootId)
                    ? rootId
                    : connections[remaining.Cast<int?>().FirstOrDefault(i => !remaining.Any(other => connections[other].To == connections[i.Value].From)) ?? remaining[0]].From;
                var reached = new HashSet<string> { root };
                var tree = new HashSet<int>();
                bool grown = true;
                while (grown)
                {
                    grown = false;
                    foreach (var i in remaining.Where(i => !tree.Contains(i) && reached.Contains(connections[i].From)).ToList())
                    {
                        tree.Add(i);
                        reached.Add(connections[i].To);
                        grown = true;
                    }
                }
                trees.Add(remaining.Where(tree.Contains).ToList());
                remaining.RemoveAll(tree.Contains);
            }
            return trees;
        }
    }
}
