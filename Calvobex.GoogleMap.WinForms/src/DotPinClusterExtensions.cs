/*
 * Sends cluster font, color, offset and visibility settings for a dot-pin cluster collection to
 * the map page, and reads back a cluster size. Every method casts PinLayer to FeatureLayer to
 * reach its Host, so a layer of another type throws InvalidCastException. Each call passes the
 * layer Id first so that the page function can find the layer.
 */
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Styles;
using Newtonsoft.Json;
using System;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;

internal static partial class DotPinClusterExtensions
{
    /// <summary>
    /// The page function gets the layer Id, the font and the bold flag, and the returned value is
    /// discarded.
    /// </summary>
    internal static void SetDotPinClusterOptions(this ClusterableDotPinClusterCollection collection, int font, bool isBold)
    {
        ((FeatureLayer)collection.PinLayer).Host.ReadStringAsync("AddPinLetterFont", collection.PinLayer.Id, font, isBold);
    }

    internal static void SetDotPinClusterStyle(this ClusterableDotPinClusterCollection collection, int font, string color, int clusterClusterClusterOffSetX, int clusterClusterClusterOffSetY)
    {
        ((FeatureLayer)collection.PinLayer).Host.ReadStringAsync("AddPinLetterFontColor", collection.PinLayer.Id, font, color, clusterClusterClusterOffSetX, clusterClusterClusterOffSetY);
    }

    internal static void SetDotPinClusterVisible(this ClusterableDotPinClusterCollection collection, bool visibility)
    {
        ((FeatureLayer)collection.PinLayer).Host.ReadStringAsync("showClusteredPins", collection.PinLayer.Id, visibility);
    }

    /// <summary>
    /// The flag goes to the label function, not to the pin-visibility function used above.
    /// </summary>
    internal static void SetDotPinClusterEnabled(this ClusterableDotPinClusterCollection collection, bool visibility)
    {
        ((FeatureLayer)collection.PinLayer).Host.ReadStringAsync("showClusteredPinLabels", collection.PinLayer.Id, visibility);
    }

    internal static async Task<ClusterSizeOption> GetDotPinClusterSizeAsync(this ClusterableDotPinClusterCollection collection, int collectionSize)
    {
        var result = await ((FeatureLayer)collection.PinLayer).Host.EvaluateIntAsync("getClusterSizeOption", collection.PinLayer.Id, collectionSize);
        // The integer from the page is cast without a range check, so a value outside
        // ClusterSizeOption's members still becomes an undefined enum value.
        return (ClusterSizeOption)result;
    }
}
