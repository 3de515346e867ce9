/*
 * Outcome codes of a directions result; Ok is zero, UnknownError is seven.
 */
namespace Calvobex.GoogleMap.Directions.Results
{
    public enum DirectionsStatusOption
    {
        Ok,
        NotFound,
        ZeroResults,
        MaxWaypointsExceeded,
        InvalidRequest,
        OverQueryLimit,
        RequestDenied,
        UnknownError
    }
}
