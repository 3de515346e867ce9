/*
 * Forwards the cluster options of an icon pin layer to the map host. Each method reaches the host
 * through the pin layer cast to FeatureLayer and passes the layer id first, then its own values.
 * NotifyIconPinClusterColors renders one circle marker image per cluster size and sends the list
 * of image paths together with the zoom levels. GetIconPinClusterSizeAsync is the one call that
 * waits for a host result.
 */
using System;
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;

internal static partial class IconPinClusterExtensions
{
    internal static void NotifyIconPinState(this ClusterableIconPinClusterCollection collection, int clusterId, bool update)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.PinLayer).Host;
        host.ReadStringAsync("FixClusterStyle", new object[] { collection.PinLayer.Id, clusterId, update });
    }

    internal static void NotifyIconPinDetails(this ClusterableIconPinClusterCollection collection, int clusterId, string label, int latitude, int longitude)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.PinLayer).Host;
        host.ReadStringAsync("ClusterDistanceMarkerLabel", new object[] { collection.PinLayer.Id, clusterId, label, latitude, longitude });
    }

    internal static void NotifyIconPinVisibility(this ClusterableIconPinClusterCollection collection, bool visibility)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.PinLayer).Host;
        host.ReadStringAsync("ClusterVisibilityByMap", new object[] { collection.PinLayer.Id, visibility });
    }

    internal static void NotifyIconPinEnabled(this ClusterableIconPinClusterCollection collection, bool visibility)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.PinLayer).Host;
        host.ReadStringAsync("ClusterMarkerVisibilityByMap", new object[] { collection.PinLayer.Id, visibility });
    }

    internal static void NotifyIconPinClusterColors(this ClusterableIconPinClusterCollection collection)
    {
        // There is one entry per value of ClusterSizeOption and the array slot is the enum's
        // integer value, so the values must run from 0 to Length-1 without gaps or the store at
        // the end of the loop throws.
        Array surfaces = Enum.GetValues(typeof(ClusterSizeOption));
        string[] list = new string[surfaces.Length];

        foreach (ClusterSizeOption surface in surfaces)
        {
            ClusterStyleInfo style = new ClusterStyleInfo();
            style.Size = surface;
            style.Color = collection.PinLayer.ClusterDisplaySettings.GetClusterColor(surface);
            // RenderCircleMarker returns a cached file path, or an empty string if rendering
            // failed, so a failed size still sends an empty entry.
            list[(int)surface] = MarkerImageCache.RenderCircleMarker(style);
        }

        // Images are rendered and cached even when the collection is empty; only the host call is
        // skipped.
        if (collection.Count > 0)
        {
            ConnectivityMonitorBase host = ((FeatureLayer)collection.PinLayer).Host;
            host.ReadStringAsync("ClusterMarkersByMap", new object[]
            {
                collection.PinLayer.Id,
                JsonHelper.Serialize<string[]>(list).Replace(" ", ""),
                JsonHelper.Serialize<int[]>(ColorPalette.ClusterZoomLevels)
            });
        }
    }

    internal static async Task<ClusterSizeOption> GetIconPinClusterSizeAsync(this ClusterableIconPinClusterCollection collection, int pinIndex)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.PinLayer).Host;
        int holder = await host.EvaluateIntAsync("ClusterMarkerByMapGetSize", new object[] { collection.PinLayer.Id, pinIndex });
        ClusterSizeOption size = (ClusterSizeOption)holder;
        return size;
    }
}
