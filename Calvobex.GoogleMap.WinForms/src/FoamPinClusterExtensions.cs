/*
 * Extension methods that run script in the layer's host for a foam-pin cluster collection, always
 * passing the layer Id first. One method awaits an integer reply and turns it into a size option,
 * while the others send commands and drop the reply. PushFoamPinClusterStyles renders one marker
 * string per size option and sends them with the palette.
 */
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;
using Calvobex.GoogleMap.GeoData;
using System;
using System.Linq;
using System.Threading.Tasks;

internal static partial class FoamPinClusterExtensions
{
    #region 04 - JS调用

    /// <summary>
    /// Casting the returned integer does not check it against ClusterSizeOption, so a value with no
    /// matching member passes through unnamed. Source.Layer must be a FeatureLayer or the cast
    /// throws.
    /// </summary>
    static internal async Task<ClusterSizeOption> GetFoamPinClusterSizeAsync(
        this ClusterableFoamPinClusterCollection source,
         int count)
    {
        var iInt = await ((FeatureLayer)source.Layer).Host
            .EvaluateIntAsync(
            GetClusterSizeForMobileJs,
            new object[] { source.Layer.Id, count });
        return (ClusterSizeOption)iInt;

    }

    /// <summary>
    /// The return value of ReadStringAsync is discarded, so the caller gets no result from the
    /// script.
    /// </summary>
    static internal void SendFoamPinVisibility(
        this ClusterableFoamPinClusterCollection source,
        bool isShow)
    {

        ((FeatureLayer)source.Layer).Host.ReadStringAsync(
            ShowAllMobileJs,
            new object[] { source.Layer.Id, isShow });
    }

    static internal void SendFoamPinToggle(
        this ClusterableFoamPinClusterCollection source,
        bool isShow)
    {
        ((FeatureLayer)source.Layer).Host.ReadStringAsync(
            ShowSingleMobileJs,
            new object[] { source.Layer.Id, isShow });
    }

    static internal void SendFoamPinFlag(
        this ClusterableFoamPinClusterCollection source,
        int clusterSize,
        bool fillsColor)
    {
        ((FeatureLayer)source.Layer).Host.ReadStringAsync(
            PinSetIconMobileJs,
            new object[] { source.Layer.Id, clusterSize, fillsColor });
    }

    static internal void SendFoamPinClusterUpdate(
        this ClusterableFoamPinClusterCollection source,
        int clusterSize,
        string title,
        int tintColor,
        int opacity)
    {
        ((FeatureLayer)source.Layer).Host.ReadStringAsync(
            PinSetIconTitleMobileJs,
            new object[] { source.Layer.Id, clusterSize, title, tintColor, opacity });
    }
    #endregion

    #region 05 - JS辅助

    static internal void PushFoamPinClusterStyles(
        this ClusterableFoamPinClusterCollection source)
    {
        var iconColors = (Array)Enum.GetValues(typeof(ClusterSizeOption));
        var colorStrs = new string[iconColors.Length];

        foreach (var item in iconColors)
        {
            var enumData = (ClusterSizeOption)item;
            var styleInfo = new ClusterStyleInfo();
            styleInfo.SizeOption = enumData;
            styleInfo.Color = source.Layer.ClusterDisplaySettings.GetClusterColor(enumData);
            // The enum's numeric value is the array index, so its values must run 0 to n-1 without
            // gaps: members valued 0, 1, 2 fill a length-3 array exactly, while a member valued 3
            // would throw IndexOutOfRangeException.
            colorStrs[(int)enumData] = MarkerImageCache.RenderCircleMarker(styleInfo);
        }

        // Markers are rendered before this check, so an empty collection still builds them but
        // sends nothing.
        if (source.Count <= 0)
            return;

        ((FeatureLayer)source.Layer).Host.ReadStringAsync(
            SetupMobileJs,
            new object[]
            {
                source.Layer.Id,
                JsonHelper.Serialize<string[]>(colorStrs).Replace("00000000", "FFFFFFFF"),
                JsonHelper.Serialize<int[]>(ColorPalette.Ints)
            });
    }

    #endregion
}
