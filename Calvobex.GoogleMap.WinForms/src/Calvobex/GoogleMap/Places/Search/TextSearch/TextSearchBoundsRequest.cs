/*
 * Adds a LatLngBounds area to the inherited text search request fields.
 */
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Places.Search.TextSearch
{
    public class TextSearchBoundsRequest : TextSearchRequest
    {
        public LatLngBounds Bounds { get; set; }
    }
}
