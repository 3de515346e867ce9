using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Data
{
    /// <summary>
    /// A linestring forms a contiguous, unidirectional sequence of Geometry::LineSegment, 
    /// where each segment intersects the next at its terminus. A LineString geometry type 
    /// is similar to a Polyline, except that a linestring can connect segment termini 
    /// with each other at any angle.
    /// <p/>
    /// https://developers.google.com/maps/documentation/javascript/reference/geometry#LineString
    /// </summary>
    public class LineString : Geometry
    {
        private Path _path;

        public Path Path { get => this._path; private set => this._path = value; }

        /// <summary>
        /// The path passed in is kept as given, so a null path stays null.
        /// </summary>
        public LineString(Path path) : base(EGeometryType.LineString)
        {
            this.Path = path;
        }

        /// <summary>
        /// The whole text is handed to Path to parse; this constructor does no splitting of its
        /// own.
        /// </summary>
        internal LineString(string text) : base(EGeometryType.LineString)
        {
            this.Path = new Path(text);
        }

        public override void Clear()
        {
            
        }

        internal override object ToObject()
        {
            return null;
        }
    }
}
