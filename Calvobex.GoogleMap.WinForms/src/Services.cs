using System.Drawing;
using System.Threading.Tasks;
using Calvobex.GoogleMap.Places.Search.NearbySearch;
using Calvobex.GoogleMap.Places.Search.TextSearch;

namespace Calvobex.GoogleMap.Directions
{
    public partial class DirectionsService
    {
        /// <summary>
        /// Whether directions are shown on the map when they arrive: the value last set.
        /// </summary>
        public Task<bool> GetAutoDisplayRouteEnableAsync() => Task.FromResult(autoDisplayRouteEnabled);
    }
}

namespace Calvobex.GoogleMap.AutoComplete
{
    public partial class AutoCompleteService
    {
        /// <summary>
        /// Whether found addresses are drawn on the map (on from the start).
        /// </summary>
        public Task<bool> GetDrawFoundAddressEnableAsync() => Task.FromResult(isRouteVisible);
    }
}

internal partial class SearchInvoker
{
    /// <summary>
    /// Calls a JavaScript function to execute nearby search within bounds.
    /// </summary>
    internal void Execute(NearbySearchBoundsRequest queryParams)
    {
        queryParams.Validate();
        Bridge.ReadStringAsync("nearbySearch({0},{1},{2},{3})", new object[] { NearbySearchBoundsUrlBuilder.BuildBoundsQuery(0, queryParams), 0 });
    }

    /// <summary>
    /// Calls a JavaScript function to execute text search around a location.
    /// </summary>
    internal void Execute(TextSearchLocationRadiusRequest queryParams)
    {
        queryParams.Validate();
        Bridge.ReadStringAsync("textSearch({0},{1},{2},{3},{4})", new object[] { LocationRadiusRequestQueryBuilder.Build(0, queryParams), 1 });
    }
}

internal partial class MapBridge
{
    /// <summary>
    /// The screen point (in the map control) of a position.
    /// </summary>
    internal async Task<Point> LatLngToPixel(double lat, double lng)
    {
        dynamic result = await this.Bridge.EvaluateAnyAsync("latLngToPixel", lat, lng);
        return new Point((int)(double)result.x, (int)(double)result.y);
    }
}

/// <summary>
/// Images of windows: the control behind the handle draws itself into a bitmap.
/// </summary>
internal static class ScreenCapture
{
    internal static Image CaptureWindow(System.IntPtr handle)
    {
        System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle(handle);
        var image = new Bitmap(System.Math.Max(1, control.Width), System.Math.Max(1, control.Height));
        control.DrawToBitmap(image, new Rectangle(0, 0, image.Width, image.Height));
        return image;
    }
}

internal static partial class IconClusterExtensions
{
    internal static Task<Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterSizeOption> GetClusterSizeAsync(this Calvobex.GoogleMap.Features.Collections.ClusterCollections.ClusterableIconClusterCollection collection, int clusterIndex)
        => collection.GetIconClusterSizeAsync(collection.Clusters[clusterIndex].MarkerIndices.Count);
}
