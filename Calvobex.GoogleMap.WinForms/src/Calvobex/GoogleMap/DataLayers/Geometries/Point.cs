/*
 * Holds one latitude/longitude pair that is fixed after construction and emits it as a GeoJSON
 * Point with coordinates in [lng, lat] order.
 */
using System.Collections.Generic;
#pragma warning disable 1591

namespace Calvobex.GoogleMap.DataLayers.Geometries
{
    public class Point : Geometry
    {
        public double Lat { get; private set; }
        
        public double Lng { get; private set; }

        public Point(double lat, double lng) : base(GeometryTypeOption.Point)
        {
            Lat = lat;
            Lng = lng;
        }

        public override void Clear()
        {
        }

        internal override object BuildGeoJson()
        {
            var data = new Dictionary<string, object>();
            data.Add("type", Type.ToString());
            data.Add("coordinates", new[] { Lng, Lat });
            return data;
        }

        public override int GetHashCode()
        {
            // XOR is order-independent, so swapping the Lat and Lng values leaves the hash
            // unchanged.
            int hash = base.GetHashCode() ^ Lat.GetHashCode() ^ Lng.GetHashCode();
            return hash;
        }
    }
}
