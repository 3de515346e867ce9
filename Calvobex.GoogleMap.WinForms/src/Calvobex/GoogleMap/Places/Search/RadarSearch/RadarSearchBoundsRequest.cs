/*
 * Radar search request limited to a LatLngBounds area.
 */
using System.Data;
using Calvobex.GoogleMap.GeoData;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap.Places.Search.RadarSearch {
    public class RadarSearchBoundsRequest : RadarSearchRequest {
        public LatLngBounds Bounds { get; set; }

        public override void Validate() {
            base.Validate();
            // Base checks run first, so their exceptions come before this null check on Bounds.
            if (this.Bounds == null)
                throw new NoNullAllowedException(UriParam.BOUNDS + " is not allowed to be null");
        }
    }
}
