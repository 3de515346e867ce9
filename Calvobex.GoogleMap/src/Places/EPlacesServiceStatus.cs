/*
 * Seven places service statuses, the same names in the same order as EGeocoderStatus.
 */
namespace Calvobex.GoogleMap.Places {
    public enum EPlacesServiceStatus {
        Ok,
        ZeroResults,
        InvalidRequest,
        OverQueryLimit,
        RequestDenied,
        Error,
        UnknownError
    }
}
