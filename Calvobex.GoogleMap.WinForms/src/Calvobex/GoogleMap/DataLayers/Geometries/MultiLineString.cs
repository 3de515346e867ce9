/*
 * Groups several line strings into one geometry. BuildGeoJson reuses each line string's own output
 * but keeps only its coordinates, so the result is an array of coordinate arrays under a single
 * type.
 */
#pragma warning disable 1591
using System.Collections.Generic;

namespace Calvobex.GoogleMap.DataLayers.Geometries
{
    public class MultiLineString : Geometry
    {
        public List<LineString> LineStrings { get; private set; }

        public MultiLineString(List<LineString> lineStrings) : base(GeometryTypeOption.MultiLineString)
        {
            LineStrings = lineStrings ?? new List<LineString>();
        }

        public override void Clear()
        {
            foreach (var lineString in LineStrings)
                lineString.Clear();

            LineStrings.Clear();
        }

        internal override object BuildGeoJson()
        {
            var data = new Dictionary<string, object>();
            data.Add("type", Type.ToString());
            var coordinates = new object[LineStrings.Count];

            for (int s = 0; s < LineStrings.Count; s++)
                coordinates[s] = ((Dictionary<string, object>)LineStrings[s].BuildGeoJson())["coordinates"];

            data.Add("coordinates", coordinates);
            return data;
        }

        public override int GetHashCode()
        {
            // List<T> does not override GetHashCode, so this mixes in the list instance's identity
            // rather than its contents.
            int hash = base.GetHashCode() ^ LineStrings.GetHashCode();
            return hash;
        }
    }
}
