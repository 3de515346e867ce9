/*
 * A single-position geometry wrapping a LatLng, given directly or parsed from text by the LatLng
 * text constructor; MultiPoint uses the text form for each piece.
 */
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Data
{

    public class Point : Geometry
    {
        private LatLng _latLng;

        public LatLng LatLng { get => this._latLng; private set => this._latLng = value; }

        public Point(LatLng latLng) : base(EGeometryType.Point)
        {
            this.LatLng = latLng;
        }

        internal Point(string text) : base(EGeometryType.Point)
        {
            this.LatLng = new LatLng(text);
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
