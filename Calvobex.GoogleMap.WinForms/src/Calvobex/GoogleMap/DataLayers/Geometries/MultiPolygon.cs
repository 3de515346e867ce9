/*
 * Holds a list of Polygon geometries and builds a nested GeoJSON MultiPolygon, where each polygon
 * is an array of rings and each ring is an array of [lng, lat] positions. Each ring is closed on
 * output by repeating its first position, so the LatLngs lists themselves stay open.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.GeoData;
#pragma warning disable 1591

namespace Calvobex.GoogleMap.DataLayers.Geometries
{
    public class MultiPolygon : Geometry
    {
        public List<Polygon> Polygons { get; private set; }

        public MultiPolygon(List<Polygon> polygons) : base(GeometryTypeOption.MultiPolygon)
        {
            Polygons = polygons ?? new List<Polygon>();
        }

        public override void Clear()
        {
            foreach (var polygon in Polygons)
                polygon.Clear();

            Polygons.Clear();
        }

        internal override object BuildGeoJson()
        {
            var data = new Dictionary<string, object>();
            data.Add("type", Type.ToString());
            var coordinates = new object[Polygons.Count];

            for (int p = 0; p < Polygons.Count; p++)
            {
                var polygon = new object[Polygons[p].LinearRings.Count];

                for (int r = 0; r < polygon.Length; r++)
                {
                    // One extra slot holds the closing position, so three LatLngs give four
                    // positions with the fourth equal to the first. A ring with no LatLngs makes
                    // the index-0 read for the closing position throw.
                    var ring = new object[Polygons[p].LinearRings[r].LatLngs.Count + 1];

                    for (int l = 0; l < ring.Length - 1; l++)
                        ring[l] = new[] { Polygons[p].LinearRings[r].LatLngs[l].Lng, Polygons[p].LinearRings[r].LatLngs[l].Lat };

                    ring[ring.Length - 1] = new[] { Polygons[p].LinearRings[r].LatLngs[0].Lng, Polygons[p].LinearRings[r].LatLngs[0].Lat };
                    polygon[r] = ring;
                }

                coordinates[p] = polygon;
            }

            data.Add("coordinates", coordinates);
            return data;
        }
    }
}
