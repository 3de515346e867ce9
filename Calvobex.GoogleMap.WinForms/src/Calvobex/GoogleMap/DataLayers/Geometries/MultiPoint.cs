/*
 * Holds a list of Point geometries and turns it into a GeoJSON-style MultiPoint dictionary whose
 * coordinates are [lng, lat] pairs in list order. The list is kept by reference, so Clear empties
 * the caller's list too.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.GeoData;
#pragma warning disable 1591

namespace Calvobex.GoogleMap.DataLayers.Geometries
{
    public class MultiPoint : Geometry
    {
        public List<Point> Points { get; private set; }

        public MultiPoint(List<Point> points) : base(GeometryTypeOption.MultiPoint)
        {
            // A null argument becomes an empty list, so BuildGeoJson then writes an empty
            // coordinates array.
            Points = points ?? new List<Point>();
        }

        public override void Clear()
        {
            foreach (var point in Points)
                point.Clear();

            Points.Clear();
        }

        internal override object BuildGeoJson()
        {
            var data = new Dictionary<string, object>();
            data.Add("type", Type.ToString());
            var coordinates = new object[Points.Count];

            for (int p = 0; p < Points.Count; p++)
                coordinates[p] = new[] { Points[p].Lng, Points[p].Lat };

            data.Add("coordinates", coordinates);
            return data;
        }
    }
}
