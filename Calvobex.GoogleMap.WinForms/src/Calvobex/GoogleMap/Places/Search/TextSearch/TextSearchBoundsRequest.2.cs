/*
 * Text search request with a LatLngBounds area and no extra validation.
 */
using Calvobex.GoogleMap.GeoData;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap.Places.Search.TextSearch {
    public class TextSearchBoundsRequest : TextSearchRequest {
        public LatLngBounds Bounds { get; set; }
    }
}
