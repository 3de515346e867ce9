/*
 * Extension methods that send cluster settings for a ball-pin cluster collection to the map's
 * script host. Each method fills a JavaScript template in which {0} is Layer.Id, so it targets the
 * object window["map_instance_" + id]. It then passes the template to Host.ReadStringAsync without
 * keeping or awaiting the result. GetClusterSizeOptionsAsync is the only method that awaits and
 * reads a value back. SendClusterColors combines the layer's cluster colours with MarkerImageCache
 * to build one image per size option.
 */
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;

// ReSharper disable once CheckNamespace
internal static class BallPinClusterExtensions
{
    internal static void NotifyIndexAndFlag(this ClusterableBallPinClusterCollection d, int minClusterSize, bool highlightAsTarget)
    {
        // Because {1} sits inside quotes, minClusterSize reaches the script as a string literal,
        // not a number.
        d.Layer.Host.ReadStringAsync(
            @"window[""map_instance_"" + {0}].addClusterFormatting(""{1}"", {2}, {3});",
            d.Layer.Id,
            minClusterSize,
            highlightAsTarget);
    }

    internal static async Task<ClusterSizeOption> GetClusterSizeOptionsAsync(
        this ClusterableBallPinClusterCollection d,
        int numMarkersInCluster)
    {
        var ret = await d.Layer.Host.EvaluateIntAsync(
            @"return window[""map_instance_"" + {0}].getClusterSize({1});",
            d.Layer.Id,
            numMarkersInCluster);
        // The cast does not check the number, so a script value that matches no ClusterSizeOption
        // member still comes back as that raw enum value.
        return (ClusterSizeOption)ret;
    }

    internal static void NotifyFullUpdate(
        this ClusterableBallPinClusterCollection d,
        int minClusterSize,
        string markerUrl,
        int markerWidth,
        int markerHeight)
    {
        // Only {2} is quoted, so markerUrl arrives as a string and the size values arrive as bare
        // numbers.
        d.Layer.Host.ReadStringAsync(
            @"window[""map_instance_"" + {0}].addCustomClusterImage({1}, ""{2}"",{3},{4});",
            d.Layer.Id,
            minClusterSize,
            markerUrl,
            markerWidth,
            markerHeight);
    }

    internal static void NotifyVisibility(this ClusterableBallPinClusterCollection d, bool showClusterLabels)
    {
        d.Layer.Host.ReadStringAsync(
            @"window[""map_instance_"" + {0}].addCustomClusterLabelSettings({1});",
            d.Layer.Id,
            showClusterLabels);
    }

    internal static void NotifyEnabled(this ClusterableBallPinClusterCollection d,
        bool forceClusterRange)
    {
        d.Layer.Host.ReadStringAsync(
            @"window[""map_instance_"" + {0}].addCustomClusterRange({1});",
            d.Layer.Id,
            forceClusterRange);
    }

    internal static void SendClusterColors(this ClusterableBallPinClusterCollection d)
    {
        // The array has one slot per ClusterSizeOption and is indexed by each member's numeric
        // value, so the members must be numbered 0 to count-1.
        string[] colorArray = new string[System.Enum.GetValues(typeof(ClusterSizeOption)).Length];
        foreach (var sizeOption in (ClusterSizeOption[])System.Enum.GetValues(typeof(ClusterSizeOption)))
        {
            var sizeColor = new ClusterStyleInfo
            {
                ClusterSizeOption = sizeOption,
                Color = d.Layer.ClusterDisplaySettings.GetClusterColor(sizeOption)
            };
            colorArray[(int)sizeOption] = MarkerImageCache.RenderCircleMarker(sizeColor);
        }

        // With zero or one item, nothing is sent, although the images above are still rendered.
        if (d.Count > 1)
        {
            // Every empty string in the serialized array becomes undefined, so ["a","","c"] is
            // sent as ["a",undefined,"c"], together with the serialized ColorPalette.ClusterSizes.
            d.Layer.Host.ReadStringAsync(
                @"window[""map_instance_"" + {0}].addColorClusterSettings({1}, {2});",
                d.Layer.Id,
                JsonHelper.Serialize(colorArray).Replace(@"""""", "undefined"),
                JsonHelper.Serialize(ColorPalette.ClusterSizes));
        }
    }
}
