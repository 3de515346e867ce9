/*
 * Holds a nearby-search request that adds a rectangular Bounds area; Validate throws
 * NoNullAllowedException naming Bounds when it is unset.
 */
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Places.Search.RadarSearch;
using System.Data;

namespace Calvobex.GoogleMap.Places.Search.NearbySearch
{
    public class NearbySearchBoundsRequest : NearbySearchRequest
    {
        public LatLngBounds Bounds { get; set; }

        public void Validate()
        {
            if (Bounds == null)
            {
                throw new NoNullAllowedException(nameof(Bounds));
            }
        }
    }
}
