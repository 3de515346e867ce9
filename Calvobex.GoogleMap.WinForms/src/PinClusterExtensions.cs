/*
 * Sends the cluster settings of a character pin layer to the map host. Each method reaches the
 * host through the pin layer cast to FeatureLayer and passes the layer id followed by its own
 * arguments, without waiting for the script. GetPinClusterSizeAsync alone awaits a result, an
 * integer that it casts to ClusterSizeOption.
 */
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Styles;
using Newtonsoft.Json;

internal static partial class PinClusterExtensions
{
    internal static void SetPinClusterOptions(this ClusterableCharPinClusterCollection collection, int font, bool isBold)
    {
        ((FeatureLayer)collection.PinLayer).Host.ReadStringAsync("AddPinLetterFont", collection.PinLayer.Id, font, isBold);
    }

    /// <summary>
    /// The color string is passed on unchanged, followed by the two offsets in X then Y order.
    /// </summary>
    internal static void SetPinClusterStyle(this ClusterableCharPinClusterCollection collection, int font, string color, int clusterClusterClusterOffSetX, int clusterClusterClusterOffSetY)
    {
        ((FeatureLayer)collection.PinLayer).Host.ReadStringAsync("AddPinLetterFontColor", collection.PinLayer.Id, font, color, clusterClusterClusterOffSetX, clusterClusterClusterOffSetY);
    }


    internal static void SetPinClusterVisible(this ClusterableCharPinClusterCollection collection, bool visibility)
    {
        ((FeatureLayer)collection.PinLayer).Host.ReadStringAsync("showClusteredPins", collection.PinLayer.Id, visibility);
    }

    internal static void SetPinClusterEnabled(this ClusterableCharPinClusterCollection collection, bool visibility)
    {
        ((FeatureLayer)collection.PinLayer).Host.ReadStringAsync("showClusteredPinLabels", collection.PinLayer.Id, visibility);
    }

    internal static async Task<ClusterSizeOption> GetPinClusterSizeAsync(this ClusterableCharPinClusterCollection collection, int collectionSize)
    {
        var result = await ((FeatureLayer)collection.PinLayer).Host.EvaluateIntAsync("getClusterSizeOption", collection.PinLayer.Id, collectionSize);
        // The cast is unchecked, so a host value outside the defined ClusterSizeOption members
        // comes back as an unnamed enum value rather than an error.
        return (ClusterSizeOption)result;
    }
}
