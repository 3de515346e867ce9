/*
 * Seven place request kinds: two find-place lookups, place and text searches each by bounds or by
 * location radius, and place details.
 */
namespace Calvobex.GoogleMap.Places {
    public enum EPlaceRequestType {
        FindPlaceFromPhoneNumberRequest,
        FindPlaceFromQueryRequest,
        PlaceSearchFromBoundsRequest,
        PlaceSearchFromLocationRadiusRequest,
        TextSearchFromBoundsRequest,
        TextSearchFromLocationRadiusRequest,
        PlaceDetailsRequest
    }
}
