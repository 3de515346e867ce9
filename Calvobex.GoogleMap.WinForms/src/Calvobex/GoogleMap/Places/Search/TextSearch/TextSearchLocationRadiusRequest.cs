/*
 * Text search request centred on a LatLng with a radius. Validate requires a Location, while
 * Radius is clamped whenever it is assigned.
 */
using System.Data;
using Calvobex.GoogleMap.GeoData;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap.Places.Search.TextSearch {
    public class TextSearchLocationRadiusRequest : TextSearchRequest {
        private int _radius;

        public LatLng Location { get; set; }

        public int Radius {
            get { return this._radius; }
            // Out-of-range values are clamped rather than rejected: 0 becomes 1 and 60000 becomes
            // 50000.
            set {
                if (value < 1)
                    this._radius = 1;
                else if (value > 50000)
                    this._radius = 50000;
                else
                    this._radius = value;
            }
        }

        public TextSearchLocationRadiusRequest() {
            this.Location = null;
            // Assigned through the property, so the default also goes through the clamp.
            this.Radius = 1250;
        }

        public override void Validate() {
            base.Validate();

            if (this.Location == null)
                throw new NoNullAllowedException(UriParam.LOCATION + " is not allowed to be null");
        }
    }
}
