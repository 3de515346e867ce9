/*
 * A geometry made of one path of points: Clear empties the path, and BuildGeoJson writes the
 * points as a "coordinates" array of pairs.
 */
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

        internal override object BuildGeoJson()
        {
            var data = new System.Collections.Generic.Dictionary<string, object>();
            data.Add("type", Type.ToString());
            var coordinates = new object[Path.LatLngs.Count];

            for (int l = 0; l < coordinates.Length; l++)
                coordinates[l] = new[] { Path.LatLngs[l].Lng, Path.LatLngs[l].Lat };

            data.Add("coordinates", coordinates);
            return data;
        }
    }
}
