using Calvobex.GoogleMap.GeoData;
#pragma warning disable 1591

namespace Calvobex.GoogleMap.DataLayers.Geometries
{
    public class LineString : Geometry
    {
        public Path Path { get; private set; }

        public LineString(Path path) : base(GeometryTypeOption.LineString)
        {
            Path = path ?? new Path();
        }

        public override void Clear()
        {
            Path.Clear();
        }
    }
}
