/*
 * Three geocoder request kinds: by address, by location or by place id.
 */
namespace Calvobex.GoogleMap.Geocodings.Requests {
    public enum EGeocoderRequestType {
        AddressRequest,
        LocationRequest,
        PlaceIdRequest
    }
}
