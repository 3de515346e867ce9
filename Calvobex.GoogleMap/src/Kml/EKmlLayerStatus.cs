/*
 * Nine KML layer statuses; Ok is value zero, and Unknown ends the list.
 */
namespace Calvobex.GoogleMap.Kml {
    public enum EKmlLayerStatus {
        Ok,
        DocumentNotFound,
        DocumentTooLarge,
        FetchError,
        InvalidDocument,
        InvalidRequest,
        LimitsExceeded,
        TimedOut,
        Unknown
    }
}
