/*
 * Eight status values a directions result can carry, with Ok as value zero and UnknownError last.
 */
namespace Calvobex.GoogleMap.Directions {
    public enum EDirectionsStatus {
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
