using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;

/// <summary>
/// Cluster colours and sizes shared by the clusterable layers. The count limits of the five
/// cluster sizes (fewer than 10, 10 to 100, 100 to 1000, 1000 to 10000, 10000 to 100000 markers)
/// are the ones the cluster display settings control names; the layers hand them to the page.
/// </summary>
internal static class ColorPalette
{
    internal static readonly CalvobexColor DefaultClusterColor = CalvobexColor.Blue;
    internal static readonly CalvobexColor ClusterHighlightColor = CalvobexColor.Orange;
    internal static readonly CalvobexColor DefaultBackgroundColorWithAlpha = CalvobexColor.From(128, CalvobexColor.Blue);
    internal static readonly CalvobexColor Highlight = CalvobexColor.Orange;
    internal static readonly CalvobexColor HighlightColor = CalvobexColor.Orange;
    internal static readonly CalvobexColor LightBlue = CalvobexColor.LightBlue;
    internal static readonly CalvobexColor Purple = CalvobexColor.Purple;

    internal static readonly int[] ClusterSizes = { 10, 100, 1000, 10000, 100000 };
    internal static readonly int[] ClusterLevels = ClusterSizes;
    internal static readonly int[] ClusterSizeValues = ClusterSizes;
    internal static readonly int[] ClusterZoomLevels = ClusterSizes;
    internal static readonly int[] Colors = ClusterSizes;
    internal static readonly int[] Ints = ClusterSizes;
    internal static readonly string ClusterColorValues = "[10,100,1000,10000,100000]";

    /// <summary>
    /// Width and height in pixels of a cluster image: 30 for the smallest size, 10 more for each
    /// larger size.
    /// </summary>
    internal static double GetPixelSize(ClusterSizeOption size) => 30 + 10 * (int)size;

    internal static double GetClusterIconSize(ClusterSizeOption size) => GetPixelSize(size);
    internal static double GetClusterImageSize(ClusterSizeOption size) => GetPixelSize(size);
    internal static double GetClusterSize(ClusterSizeOption size) => GetPixelSize(size);
    internal static double GetDiameter(ClusterSizeOption size) => GetPixelSize(size);
    internal static double GetScale(ClusterSizeOption size) => GetPixelSize(size);
    internal static double ToPixelSize(ClusterSizeOption size) => GetPixelSize(size);
}
