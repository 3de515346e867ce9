/*
 * Seven geocoder status values; the list holds both Error and UnknownError.
 */
namespace Calvobex.GoogleMap.Geocodings {
    public enum EGeocoderStatus {
        Ok,
        ZeroResults,
        InvalidRequest,
        OverQueryLimit,
        RequestDenied,
        Error,
        UnknownError
    }
}
