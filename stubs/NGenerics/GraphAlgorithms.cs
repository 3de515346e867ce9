// Stands in for NGenerics.Algorithms.GraphAlgorithms of the NGenerics library, which no registry
// serves: Dijkstra's shortest-path tree and Prim's minimum spanning tree.
using System;
using System.Collections.Generic;
using System.Linq;
using NGenerics.DataStructures.General;

namespace NGenerics.Algorithms
{
    public static class GraphAlgorithms
    {
        /// <summary>
        /// The shortest-path tree from <paramref name="fromVertex"/>: a new graph with a new vertex for
        /// every vertex (its Weight is the distance from the source) and, for each reached vertex, the
        /// edge followed to it, from its predecessor to it, with that edge's own weight.
        /// </summary>
        public static Graph<T> DijkstrasAlgorithm<T>(Graph<T> weightedGraph, Vertex<T> fromVertex)
        {
            CheckArguments(weightedGraph, fromVertex);

            Dictionary<Vertex<T>, double> distance = weightedGraph.Vertices.ToDictionary(x => x, x => double.MaxValue);
            Dictionary<Vertex<T>, Edge<T>> followed = new Dictionary<Vertex<T>, Edge<T>>();
            HashSet<Vertex<T>> finalised = new HashSet<Vertex<T>>();
            distance[fromVertex] = 0;

            while (true)
            {
                Vertex<T> current = null;
                foreach (Vertex<T> vertex in weightedGraph.Vertices)
                {
                    if (!finalised.Contains(vertex) && distance[vertex] < double.MaxValue && (current == null || distance[vertex] < distance[current]))
                    {
                        current = vertex;
                    }
                }
                if (current == null) break;
                finalised.Add(current);

                foreach (Edge<T> edge in current.EmanatingEdges)
                {
                    Vertex<T> partner = edge.GetPartnerVertex(current);
                    double newDistance = distance[current] + edge.Weight;
                    if (newDistance < distance[partner])
                    {
                        distance[partner] = newDistance;
                        followed[partner] = edge;
                    }
                }
            }

            return BuildTree(weightedGraph, followed, x => distance[x], x => x.Weight, fromVertex);
        }

        /// <summary>
        /// The minimum spanning tree grown from <paramref name="fromVertex"/>: a new graph with a new
        /// vertex for every vertex and, for each vertex joined to the tree, the cheapest edge that joined
        /// it, from the tree side to it.
        /// </summary>
        public static Graph<T> PrimsAlgorithm<T>(Graph<T> weightedGraph, Vertex<T> fromVertex)
        {
            CheckArguments(weightedGraph, fromVertex);

            Dictionary<Vertex<T>, double> cost = weightedGraph.Vertices.ToDictionary(x => x, x => double.MaxValue);
            Dictionary<Vertex<T>, Edge<T>> followed = new Dictionary<Vertex<T>, Edge<T>>();
            HashSet<Vertex<T>> inTree = new HashSet<Vertex<T>>();
            cost[fromVertex] = 0;

            while (true)
            {
                Vertex<T> current = null;
                foreach (Vertex<T> vertex in weightedGraph.Vertices)
                {
                    if (!inTree.Contains(vertex) && cost[vertex] < double.MaxValue && (current == null || cost[vertex] < cost[current]))
                    {
                        current = vertex;
                    }
                }
                if (current == null) break;
                inTree.Add(current);

                foreach (Edge<T> edge in current.IncidentEdges)
                {
                    Vertex<T> partner = edge.GetPartnerVertex(current);
                    if (!inTree.Contains(partner) && edge.Weight < cost[partner])
                    {
                        cost[partner] = edge.Weight;
                        followed[partner] = edge;
                    }
                }
            }

            return BuildTree(weightedGraph, followed, x => x.Weight, x => x.Weight, fromVertex);
        }

        private static void CheckArguments<T>(Graph<T> weightedGraph, Vertex<T> fromVertex)
        {
            if (weightedGraph == null) throw new ArgumentNullException(nameof(weightedGraph));
            if (fromVertex == null) throw new ArgumentNullException(nameof(fromVertex));
            if (!weightedGraph.ContainsVertex(fromVertex))
            {
                throw new ArgumentException("The vertex could not be found in the graph.", nameof(fromVertex));
            }
        }

        private static Graph<T> BuildTree<T>(Graph<T> weightedGraph, Dictionary<Vertex<T>, Edge<T>> followed,
            Func<Vertex<T>, double> vertexWeight, Func<Edge<T>, double> edgeWeight, Vertex<T> fromVertex)
        {
            Graph<T> tree = new Graph<T>(weightedGraph.IsDirected);
            Dictionary<Vertex<T>, Vertex<T>> map = new Dictionary<Vertex<T>, Vertex<T>>();
            foreach (Vertex<T> vertex in weightedGraph.Vertices)
            {
                Vertex<T> copy = new Vertex<T>(vertex.Data, vertexWeight(vertex));
                map.Add(vertex, copy);
                tree.AddVertex(copy);
            }
            foreach (Vertex<T> vertex in weightedGraph.Vertices)
            {
                if (vertex != fromVertex && followed.TryGetValue(vertex, out Edge<T> edge))
                {
                    tree.AddEdge(map[edge.GetPartnerVertex(vertex)], map[vertex], edgeWeight(edge));
                }
            }
            return tree;
        }
    }
}
