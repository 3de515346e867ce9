/*
 * Extension methods that send cluster settings for a bubble-pin cluster collection to its pin
 * layer's script host. Every template uses {0} for PinLayer.Id to select window["map_instance_" +
 * id], and PinLayer.Host.ReadStringAsync runs it. The returned value is neither kept nor awaited,
 * so these calls return before the script has run. GetClusterSizeOptionsAsync awaits an integer
 * from the script and casts it to ClusterSizeOption. SendClusterColors renders one marker per size
 * option from the pin layer's colour settings and sends them as a single array.
 */
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;

// ReSharper disable once CheckNamespace
internal static partial class BubblePinClusterExtensions
{
    internal static void NotifyIndexAndFlag(this ClusterableBubblePinClusterCollection d, int minClusterSize, bool highlightAsTarget)
    {
        // Because {1} sits inside quotes, minClusterSize reaches the script as a string, not a
        // number.
        d.PinLayer.Host.ReadStringAsync(
            @"window[""map_instance_"" + {0}].addClusterFormatting(""{1}"", {2}, {3});",
            d.PinLayer.Id,
            minClusterSize,
            highlightAsTarget);
    }

    internal static async Task<ClusterSizeOption> GetClusterSizeOptionsAsync(
        this ClusterableBubblePinClusterCollection d,
        int numMarkersInCluster)
    {
        var ret = await d.PinLayer.Host.EvaluateIntAsync(
            @"return window[""map_instance_"" + {0}].getClusterSize({1});",
            d.PinLayer.Id,
            numMarkersInCluster);
        // The cast does no range check, so an integer with no named ClusterSizeOption member is
        // returned as that raw value.
        return (ClusterSizeOption)ret;
    }

    internal static void NotifyFullUpdate(
        this ClusterableBubblePinClusterCollection d,
        int minClusterSize,
        string markerUrl,
        int markerWidth,
        int markerHeight)
    {
        // Only markerUrl is quoted, as a string literal; the width and height go in as bare
        // numbers.
        d.PinLayer.Host.ReadStringAsync(
            @"window[""map_instance_"" + {0}].addCustomClusterImage({1}, ""{2}"",{3},{4});",
            d.PinLayer.Id,
            minClusterSize,
            markerUrl,
            markerWidth,
            markerHeight);
    }

    /// <summary>
    /// This method sends its flag to addCustomClusterLabelSettings, while NotifyVisibility below
    /// targets addCustomClusterRange.
    /// </summary>
    internal static void NotifyEnabled(this ClusterableBubblePinClusterCollection d, bool showClusterLabels)
    {
        d.PinLayer.Host.ReadStringAsync(
            @"window[""map_instance_"" + {0}].addCustomClusterLabelSettings({1});",
            d.PinLayer.Id,
            showClusterLabels);
    }

    internal static void NotifyVisibility(this ClusterableBubblePinClusterCollection d,
        bool forceClusterRange)
    {
        d.PinLayer.Host.ReadStringAsync(
            @"window[""map_instance_"" + {0}].addCustomClusterRange({1});",
            d.PinLayer.Id,
            forceClusterRange);
    }

    internal static void SendClusterColors(this ClusterableBubblePinClusterCollection d)
    {
        // There is one entry per enum member, indexed by numeric value, which requires the members
        // to be numbered from 0 with no gaps.
        string[] colorArray = new string[System.Enum.GetValues(typeof(ClusterSizeOption)).Length];
        foreach (var sizeOption in (ClusterSizeOption[])System.Enum.GetValues(typeof(ClusterSizeOption)))
        {
            var sizeColor = new ClusterStyleInfo
            {
                ClusterSizeOption = sizeOption,
                Color = d.PinLayer.ClusterDisplaySettings.GetClusterColor(sizeOption)
            };
            colorArray[(int)sizeOption] = MarkerImageCache.RenderCircleMarker(sizeColor);
        }

        // For a collection with zero or one item, the colours are rendered but nothing is sent to
        // the script.
        if (d.Count > 1)
        {
            // The Replace call turns each empty string into undefined, so ["a","","c"] becomes
            // ["a",undefined,"c"] before it is sent with the serialized ColorPalette.ClusterSizes.
            d.PinLayer.Host.ReadStringAsync(
                @"window[""map_instance_"" + {0}].addColorClusterSettings({1}, {2});",
                d.PinLayer.Id,
                JsonHelper.Serialize(colorArray).Replace(@"""""", "undefined"),
                JsonHelper.Serialize(ColorPalette.ClusterSizes));
        }
    }
}
