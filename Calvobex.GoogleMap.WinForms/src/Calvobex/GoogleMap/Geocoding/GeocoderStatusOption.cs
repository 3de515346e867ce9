/*
 * Geocoder result status codes; Ok is zero, UnknownError is six.
 */
namespace Calvobex.GoogleMap.Geocoding
{
    public enum GeocoderStatusOption
    {
        Ok,
        ZeroResults,
        InvalidRequest,
        OverQueryLimit,
        RequestDenied,
        Error,
        UnknownError,
    }
}
