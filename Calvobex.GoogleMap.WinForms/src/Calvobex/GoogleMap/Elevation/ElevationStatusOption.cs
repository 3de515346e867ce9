/*
 * Elevation request status codes; Ok is zero, UnknownError is four.
 */
namespace Calvobex.GoogleMap.Elevation
{
    public enum ElevationStatusOption
    {
        Ok,
        InvalidRequest,
        OverQueryLimit,
        RequestDenied,
        UnknownError,
    }
}
