// Stands in for NGenerics.DataStructures.General.Graph<T> of the NGenerics library, which no
// registry serves. Only the members this repository calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NGenerics.DataStructures.General
{
    /// <summary>
    /// A graph of vertices joined by weighted edges, directed or not.
    /// </summary>
    public class Graph<T>
    {
        private readonly List<Vertex<T>> vertices = new List<Vertex<T>>();
        private readonly List<Edge<T>> edges = new List<Edge<T>>();

        public Graph(bool isDirected)
        {
            IsDirected = isDirected;
        }

        public bool IsDirected { get; }

        public ICollection<Vertex<T>> Vertices => vertices;

        public ICollection<Edge<T>> Edges => edges;

        public void AddVertex(Vertex<T> vertex)
        {
            if (vertices.Contains(vertex))
            {
                throw new ArgumentException("The vertex is already in the graph.", nameof(vertex));
            }
            vertices.Add(vertex);
        }

        /// <summary>
        /// The first vertex whose data equals <paramref name="data"/>; throws when there is none.
        /// </summary>
        public Vertex<T> GetVertex(T data)
        {
            foreach (Vertex<T> vertex in vertices)
            {
                if (EqualityComparer<T>.Default.Equals(vertex.Data, data))
                {
                    return vertex;
                }
            }
            throw new KeyNotFoundException("No vertex holds that value.");
        }

        public bool ContainsVertex(Vertex<T> vertex) => vertices.Contains(vertex);

        public void AddEdge(Edge<T> edge)
        {
            if (edge.IsDirected != IsDirected)
            {
                throw new ArgumentException("The edge and the graph differ in direction.", nameof(edge));
            }
            if (!vertices.Contains(edge.FromVertex) || !vertices.Contains(edge.ToVertex))
            {
                throw new ArgumentException("Both vertices of the edge must be in the graph.", nameof(edge));
            }
            edges.Add(edge);
            edge.FromVertex.AddEdge(edge);
            edge.ToVertex.AddEdge(edge);
        }

        public Edge<T> AddEdge(Vertex<T> from, Vertex<T> to, double weight)
        {
            Edge<T> edge = new Edge<T>(from, to, weight, IsDirected);
            AddEdge(edge);
            return edge;
        }

        public bool RemoveEdge(Edge<T> edge)
        {
            if (!edges.Remove(edge))
            {
                return false;
            }
            edge.FromVertex.RemoveEdge(edge);
            edge.ToVertex.RemoveEdge(edge);
            return true;
        }

        /// <summary>
        /// Whether an edge runs from <paramref name="from"/> to <paramref name="to"/>; in an undirected
        /// graph either way round counts.
        /// </summary>
        public bool ContainsEdge(Vertex<T> from, Vertex<T> to)
        {
            return edges.Any(x => (x.FromVertex == from && x.ToVertex == to) || (!IsDirected && x.FromVertex == to && x.ToVertex == from));
        }
    }

    /// <summary>
    /// A vertex of a <see cref="Graph{T}"/> holding one value.
    /// </summary>
    public class Vertex<T>
    {
        private readonly List<Edge<T>> incidentEdges = new List<Edge<T>>();

        public Vertex(T data) : this(data, 0)
        {
        }

        public Vertex(T data, double weight)
        {
            Data = data;
            Weight = weight;
        }

        public T Data { get; set; }

        public double Weight { get; set; }

        /// <summary>
        /// Every edge that touches this vertex.
        /// </summary>
        public IList<Edge<T>> IncidentEdges => incidentEdges;

        /// <summary>
        /// The edges that can be followed out of this vertex: in a directed graph those starting here,
        /// otherwise all incident edges.
        /// </summary>
        public IList<Edge<T>> EmanatingEdges => incidentEdges.Where(x => !x.IsDirected || x.FromVertex == this).ToList();

        internal void AddEdge(Edge<T> edge)
        {
            if (!incidentEdges.Contains(edge))
            {
                incidentEdges.Add(edge);
            }
        }

        internal void RemoveEdge(Edge<T> edge)
        {
            incidentEdges.Remove(edge);
        }
    }

    /// <summary>
    /// A weighted edge between two vertices.
    /// </summary>
    public class Edge<T>
    {
        public Edge(Vertex<T> fromVertex, Vertex<T> toVertex, double weight, bool isDirected)
        {
            FromVertex = fromVertex ?? throw new ArgumentNullException(nameof(fromVertex));
            ToVertex = toVertex ?? throw new ArgumentNullException(nameof(toVertex));
            Weight = weight;
            IsDirected = isDirected;
        }

        public Vertex<T> FromVertex { get; }

        public Vertex<T> ToVertex { get; }

        public double Weight { get; set; }

        public bool IsDirected { get; }

        /// <summary>
        /// The vertex at the other end from <paramref name="vertex"/>.
        /// </summary>
        public Vertex<T> GetPartnerVertex(Vertex<T> vertex)
        {
            if (vertex == FromVertex) return ToVertex;
            if (vertex == ToVertex) return FromVertex;
            throw new ArgumentException("The vertex is not on this edge.", nameof(vertex));
        }
    }
}
