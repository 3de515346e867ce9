using System.Threading.Tasks;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GeoData.Extensions;

/// <summary>
/// The geometry calls the geometry service makes that the calculator leaves out, sent to the
/// page's bridge as its neighbours are (Google Maps geometry library functions).
/// </summary>
internal partial class MapRouteCalculator
{
    internal async Task<double> ComputeDistanceBetweenAsync(LatLng from, LatLng to)
    {
        return await MapService.EvaluateDoubleAsync("CALVOBEXMapGoogleMapProvider.calvobexBridge.computeDistanceBetween", new object[] { from.Lat, from.Lng, to.Lat, to.Lng });
    }

    internal async Task<double> ComputePathAreaAsync(Path path)
    {
        string jsonPath = PathExtensions.ToPath(path).Replace("\"", "\\\"");
        return await MapService.EvaluateDoubleAsync("CALVOBEXMapGoogleMapProvider.calvobexBridge.computeArea", new object[] { jsonPath });
    }

    internal async Task<bool> ContainsPointAsync(LatLng point, Calvobex.GoogleMap.Features.Polygon polygon)
    {
        string paths = polygon.Paths.ToJson().Replace("\"", "\\\"");
        return await MapService.EvaluateBoolAsync("CALVOBEXMapGoogleMapProvider.calvobexBridge.containsLocation", new object[] { point.Lat, point.Lng, paths });
    }
}
