/*
 * Two elevation request kinds: LocationElevationRequest and PathElevationRequest.
 */
namespace Calvobex.GoogleMap.Elevations {
    public enum EElevationRequestType {
        LocationElevationRequest,
        PathElevationRequest
    }
}
