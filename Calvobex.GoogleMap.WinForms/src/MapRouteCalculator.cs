using System.Threading.Tasks;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GeoData.Extensions;

/// <summary>
/// Performs geometry calculations through the map's JavaScript bridge.
/// </summary>
internal partial class MapRouteCalculator
{
    /// <summary>
    /// Get an instance of the calculator
    /// </summary>
    /// <param name="mapService">The service that evaluates the map's JavaScript functions</param>
    internal MapRouteCalculator(ConnectivityMonitorBase mapService)
    {
        MapService = mapService;
    }

    /// <summary>
    /// Gets the service that evaluates the map's JavaScript functions
    /// </summary>
    /// <value>The map service</value>
    internal ConnectivityMonitorBase MapService { get; private set; }

    /// <summary>
    /// Calculates the measurement of a path.
    /// </summary>
    /// <param name="path">The path where the measurement will be calculated.</param>
    /// <returns>The calculated distance will be returned</returns>
    internal async Task<double> MeasurePathAsync(Path path)
    {
        string jsonPath = PathExtensions.ToPath(path).Replace("\"", "\\\"");
        return await MapService.EvaluateDoubleAsync("CALVOBEXMapGoogleMapProvider.calvobexBridge.googleConvertPath", new object[] { jsonPath });
    }

    /// <summary>
    /// Computes the offset from a certain location.
    /// </summary>
    /// <param name="location">The original location to move from</param>
    /// <param name="distance">The distance to move the location by meters.</param>
    /// <param name="head">The bearing to move the location in degrees.</param>
    /// <returns>Returns the computed location, or <c>null</c> when nothing was returned.</returns>
    internal async Task<LatLng> OffsetPointAsync(LatLng location, double distance, double head)
    {
        dynamic result = await MapService.EvaluateObjectAsync("CALVOBEXMapGoogleMapProvider.calvobexBridge.computeOffsetFromLatLng", new object[] { location.Lat, location.Lng, distance, head });
        if (result == null)
        {
            return null;
        }

        return new LatLng((double)result.lat, (double)result.lng);
    }

    /// <summary>
    /// Projects a location by the given values.
    /// </summary>
    /// <param name="location">The original location to project from</param>
    /// <param name="distance">The first projection value.</param>
    /// <param name="head">The second projection value.</param>
    /// <returns>Returns the computed location, or <c>null</c> when nothing was returned.</returns>
    internal async Task<LatLng> ProjectPointAsync(LatLng location, double distance, double head)
    {
        dynamic result = await MapService.EvaluateObjectAsync("CALVOBEXMapGoogleMapProvider.calvobexBridge.computeOffset", new object[] { location.Lat, location.Lng, distance, head });
        if (result == null)
        {
            return null;
        }

        return new LatLng((double)result.lat, (double)result.lng);
    }

    /// <summary>
    /// Calculates the measurement of a route.
    /// </summary>
    /// <param name="path">The path of the route.</param>
    /// <returns>The calculated distance will be returned</returns>
    internal async Task<double> MeasureRouteAsync(Path path)
    {
        string jsonPath = PathExtensions.ToPath(path).Replace("\"", "\\\"");
        return await MapService.EvaluateDoubleAsync("CALVOBEXMapGoogleMapProvider.calvobexBridge.computeLength", new object[] { jsonPath });
    }

    /// <summary>
    /// Computes a location lying between two points.
    /// </summary>
    /// <param name="origin">The first point.</param>
    /// <param name="destination">The second point.</param>
    /// <param name="fraction">The fraction of the way between the points.</param>
    /// <returns>Returns the computed location, or <c>null</c> when nothing was returned.</returns>
    internal async Task<LatLng> InterpolatePointAsync(LatLng origin, LatLng destination, double fraction)
    {
        dynamic result = await MapService.EvaluateObjectAsync("CALVOBEXMapGoogleMapProvider.calvobexBridge.interpolate", new object[] { origin.Lat, origin.Lng, destination.Lat, destination.Lng, fraction });
        if (result == null)
        {
            return null;
        }

        return new LatLng((double)result.lat, (double)result.lng);
    }

    /// <summary>
    /// Determines whether the location is on or near a polyline.
    /// </summary>
    /// <param name="location">The location to check.</param>
    /// <param name="polyline">The polyline to check.</param>
    /// <param name="tolerance">The tolerance of the check in meters.</param>
    /// <returns>Returns a boolean of the checking result.</returns>
    internal async Task<bool> IsPointNearPolylineAsync(LatLng location, Calvobex.GoogleMap.Features.Polyline polyline, double tolerance)
    {
        string paths = PathExtensions.ToPath(polyline.Path).Replace("\"", "\\\"");
        return await MapService.EvaluateBoolAsync("CALVOBEXMapGoogleMapProvider.calvobexBridge.isLocationOnPolyline", new object[] { location.Lat, location.Lng, paths, tolerance });
    }
}
