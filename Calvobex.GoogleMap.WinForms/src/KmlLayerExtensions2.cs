/*
 * Extension helpers for KmlLayer and KmlLayerOptions: ZIndex checks, option copying and cloning,
 * and two calls through the layer collection's Monitor. One call sends the layer's options in a
 * command. The other reads metadata text, trims it and parses it as JSON.
 */
using System;
using Calvobex.GoogleMap.Kml;
using Calvobex.GoogleMap.Kml.Data;
using System.Threading.Tasks;

internal static class KmlLayerExtensions2
{
    internal static void EnsureValidZIndex(this KmlLayerOptions options)
    {
        if (options.ZIndex < (double)0)
        {
            throw new Exception("");
        }
    }

    internal static bool IsZIndexBelowThreshold(this KmlLayerOptions options)
    {
        // True for a ZIndex of zero or above; NaN also gives true because the comparison fails.
        return options.ZIndex < (double)0 == false ? true : false;
    }

    internal static void CopyOptionsFrom(this KmlLayerOptions options, KmlLayerOptions source)
    {
        // A null source leaves the options unchanged.
        if (source == null)
        {
            return;
        }
        options.Clickable = source.Clickable;
        options.ScreenOverlays = source.ScreenOverlays;
        options.PreserveViewport = source.PreserveViewport;
        options.ZIndex = source.ZIndex;
    }

    internal static KmlLayerOptions CloneOptions(this KmlLayerOptions options)
    {
        return new KmlLayerOptions(options);
    }

    internal static void PushLayerOptions(this KmlLayer layer)
    {
        // Values follow the template order: layer id for __LAYER, then one value per __OPT.
        layer.Collection.Monitor.ReadStringAsync("hamapdata(layerId='__LAYER' ,clickable=__OPT, preserveViewport =__OPT, \r\n                                    screenOverlays=__OPT , zIndex =__OPT)",
                                new object[]
                                {
                                    layer.LayerId,
                                    layer.Options.Clickable,
                                    layer.Options.PreserveViewport,
                                    layer.Options.ScreenOverlays,
                                    layer.Options.ZIndex
                                });
    }

    internal static async Task<KmlLayerMetadata> LoadMetadataAsync(this KmlLayer layer)
    {
        string result = await layer.Collection.Monitor.ReadStringAsync("hamapdata_getMetadata(layerId='__LAYER' )", new object[] { layer.LayerId });
        // Strips all single quotes, then drops the first and last characters, so a 10-character
        // string keeps indices 1 to 8. A string shorter than 2 characters makes Substring throw.
        result = result.Replace("'", "");
        result = result.Substring(1, result.Length - 2);
        var metadata = JsonHelper.Deserialize<KmlLayerMetadata>(result);
        return metadata;
    }
}
