// Stands in for netDxf.Entities of the netDxf library, which no registry serves: the entities
// the program writes and reads (point, line, circle, text, polylines, 3D face).
using System.Collections.Generic;
using System.Linq;
using netDxf.Tables;

namespace netDxf.Entities
{
    public abstract class EntityObject
    {
        public AciColor Color { get; set; } = AciColor.ByLayer;
        public Layer Layer { get; set; } = Layer.Default;
        public bool IsVisible { get; set; } = true;
    }

    public class Point : EntityObject
    {
        public Vector3 Position { get; set; }
        public Point() { }
        public Point(Vector3 position) { Position = position; }
    }

    public class Line : EntityObject
    {
        public Vector3 StartPoint { get; set; }
        public Vector3 EndPoint { get; set; }
        public Line() { }
        public Line(Vector3 startPoint, Vector3 endPoint) { StartPoint = startPoint; EndPoint = endPoint; }
    }

    public class Circle : EntityObject
    {
        public Vector3 Center { get; set; }
        /// <summary>
        /// Radius takes any value in this stub, and new Circle() leaves it at 0, whereas netDxf's
        /// Circle throws for a radius not greater than zero and its parameterless constructor gives
        /// radius 1.
        /// </summary>
        public double Radius { get; set; }
        public Circle() { }
        public Circle(Vector3 center, double radius) { Center = center; Radius = radius; }
    }

    public class Text : EntityObject
    {
        public string Value { get; set; }
        public Vector3 Position { get; set; }
        /// <summary>
        /// Height takes any value here, whereas netDxf's Text throws when the height is not greater
        /// than zero.
        /// </summary>
        public double Height { get; set; }
        public TextStyle Style { get; set; }
        public Text() : this(string.Empty, new Vector3(), 1.0, TextStyle.Default) { }
        public Text(string text, Vector3 position, double height, TextStyle style)
        {
            Value = text; Position = position; Height = height; Style = style;
        }
    }

    public class PolylineVertex
    {
        public Vector3 Position { get; set; }
        public PolylineVertex(Vector3 position) { Position = position; }
    }

    /// <summary>A 3D polyline.</summary>
    public class Polyline : EntityObject
    {
        public List<PolylineVertex> Vertexes { get; } = new List<PolylineVertex>();
        public bool IsClosed { get; set; }
        public Polyline() { }
        public Polyline(IEnumerable<Vector3> vertexes, bool isClosed)
        {
            Vertexes.AddRange(vertexes.Select(x => new PolylineVertex(x)));
            IsClosed = isClosed;
        }
    }

    public class LwPolylineVertex
    {
        public Vector2 Position { get; set; }
        public LwPolylineVertex(Vector2 position) { Position = position; }
    }

    /// <summary>A planar polyline at one elevation.</summary>
    public class LwPolyline : EntityObject
    {
        public List<LwPolylineVertex> Vertexes { get; } = new List<LwPolylineVertex>();
        public double Elevation { get; set; }
        public bool IsClosed { get; set; }
    }

    public class Face3d : EntityObject
    {
        public Vector3 FirstVertex { get; set; }
        public Vector3 SecondVertex { get; set; }
        public Vector3 ThirdVertex { get; set; }
        public Vector3 FourthVertex { get; set; }
    }
}
