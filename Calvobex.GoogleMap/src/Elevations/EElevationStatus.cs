/*
 * Five elevation status values, with Ok as value zero and so the default.
 */
namespace Calvobex.GoogleMap.Elevations {
    public enum EElevationStatus {
        Ok,
        InvalidRequest,
        OverQueryLimit,
        RequestDenied,
        UnknownError
    }
}
