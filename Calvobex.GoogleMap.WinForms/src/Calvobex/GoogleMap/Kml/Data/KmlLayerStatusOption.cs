/*
 * Status codes of a KML layer load; Ok is zero, Unknown is eight.
 */
namespace Calvobex.GoogleMap.Kml.Data
{
    public enum KmlLayerStatusOption
    {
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
