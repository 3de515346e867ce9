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

        public override int GetHashCode()
        {
            int hash = base.GetHashCode() ^ LineStrings.GetHashCode();
            return hash;
        }
    }
}
