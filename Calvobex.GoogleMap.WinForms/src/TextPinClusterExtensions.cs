/*
 * Extension methods that send cluster commands for a text-pin cluster collection to the host of
 * its pin layer, calling a named function with the layer's Id as the first argument. Each method
 * casts PinLayer to FeatureLayer, so a pin layer of another type throws InvalidCastException. The
 * four Notify methods discard what ReadStringAsync returns, so callers neither wait for nor see
 * the outcome.
 */
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;

internal static class TextPinClusterExtensions
{
    internal static void NotifyTextPinState(this ClusterableTextPinClusterCollection collection, int clusterId, bool update)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.PinLayer).Host;
        host.ReadStringAsync("FixClusterStyle", new object[] { collection.PinLayer.Id, clusterId, update });
    }

    internal static async Task<ClusterSizeOption> GetTextPinClusterSizeAsync(this ClusterableTextPinClusterCollection collection, int pinIndex)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.PinLayer).Host;
        // Awaited, unlike the other calls, because the integer is needed as the result.
        int holder = await host.EvaluateIntAsync("ClusterMarkerByMapGetSize", new object[] { collection.PinLayer.Id, pinIndex });
        // The integer is cast without checking that ClusterSizeOption defines that value.
        ClusterSizeOption size = (ClusterSizeOption)holder;
        return size;
    }

    internal static void NotifyTextPinDetails(this ClusterableTextPinClusterCollection collection, int clusterId, string label, int latitude, int longitude)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.PinLayer).Host;
        host.ReadStringAsync("ClusterDistanceMarkerLabel", new object[] { collection.PinLayer.Id, clusterId, label, latitude, longitude });
    }

    internal static void NotifyTextPinVisibility(this ClusterableTextPinClusterCollection collection, bool visibility)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.PinLayer).Host;
        host.ReadStringAsync("ClusterVisibilityByMap", new object[] { collection.PinLayer.Id, visibility });
    }

    internal static void NotifyTextPinEnabled(this ClusterableTextPinClusterCollection collection, bool visibility)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.PinLayer).Host;
        // Passes its flag to a different function than NotifyTextPinVisibility.
        host.ReadStringAsync("ClusterMarkerVisibilityByMap", new object[] { collection.PinLayer.Id, visibility });
    }
}
