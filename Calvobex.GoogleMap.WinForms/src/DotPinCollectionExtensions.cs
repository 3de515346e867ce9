/*
 * Keeps a clusterable dot-pin collection and the map page in step. Each operation updates the
 * local Pins list and calls a named page function with the layer Id. The index parameters address
 * the local Pins list and are also sent to the page, so both sides must hold the pins in the same
 * order.
 */
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;

/// <summary>
/// Operations on a <see cref="ClusterableDotPinCollection"/> that keep the map in step with its pins.
/// </summary>
internal static class DotPinCollectionExtensions
{
    internal static void AddPin(this ClusterableDotPinCollection collection, DotPin pin)
    {
        // Pin-level display settings take precedence. When a pin has none, the layer's settings
        // for the same DisplayMode are used, and the 'as' cast leaves null if those are not
        // DotPinDisplaySettings.
        var displaySettings = pin.GetDisplaySettings(pin.DisplayMode);
        if (displaySettings == null)
        {
            displaySettings = collection.Layer.GetDisplaySettings(pin.DisplayMode) as DotPinDisplaySettings;
        }
        var labelString = PinUrlBuilder.BuildDotPinParams(pin, displaySettings);

        // One circle marker is rendered for each ClusterSizeOption member and stored at that
        // member's integer value, which assumes the values run from 0 to n-1. With three members
        // 0, 1 and 2, slots 0, 1 and 2 are filled.
        var clusterSizes = System.Enum.GetValues(typeof(ClusterSizeOption));
        var clusterSizeStrings = new string[clusterSizes.Length];

        foreach (var clusterSizeObject in clusterSizes)
        {
            var clusterSize = (ClusterSizeOption)clusterSizeObject;

            var clusterColor = collection.Layer.ClusterDisplaySettings.GetClusterColor(clusterSize);

            var clusterStyle = new ClusterStyleInfo
            {
                Color = clusterColor,
                Size = clusterSize,
            };

            clusterSizeStrings[(int)clusterSize] = MarkerImageCache.RenderCircleMarker(clusterStyle);
        }

        // The arguments are positional and must match the page function's parameters. Replace runs
        // on the serialized JSON, so it also rewrites matching text inside the rendered marker
        // strings.
        collection.Layer.Host.ReadStringAsync(JSFunction.InsertClusterDotPinToDotPinLayer, new object[]
        {
            collection.Layer.Id,
            pin.Lat,
            pin.Lng,
            labelString,
            pin.Description,
            JsonHelper.Serialize<string[]>(clusterSizeStrings).Replace("OLD_TEXT", "NEW_TEXT"),
            JsonHelper.Serialize<int[]>(ColorPalette.ClusterSizeValues),
            true,
            collection.Layer.ClusterInspectable,
            collection.Layer.ClusterClickable,
            collection.Layer.ShowDescription,
            collection.Layer.Inspectable,
            collection.Layer.Clickable,
            collection.Layer.DoubleClickable,
            collection.Layer.Visible,
            collection.Layer.ZIndex,
            collection.Layer.Draggable,
            collection.Layer.MaxClusteringZoom
        });

        // The pin is appended locally after the page call is issued, so its index is the old
        // Pins.Count.
        collection.Pins.Add(pin);
    }

    internal static void RemovePin(this ClusterableDotPinCollection collection, int index)
    {
        // index must address an existing entry in Pins. The list is not changed here; only the
        // pin's label and description are sent to the page again.
        var pin = collection.Pins[index];

        var displaySettings = pin.GetDisplaySettings(pin.DisplayMode);
        if (displaySettings == null)
        {
            displaySettings = collection.Layer.GetDisplaySettings(pin.DisplayMode) as DotPinDisplaySettings;
        }
        var labelString = PinUrlBuilder.BuildDotPinParams(pin, displaySettings);

        collection.Layer.Host.ReadStringAsync(JSFunction.UpdateClusterDotPinInDotPinLayer, new object[]
        {
            collection.Layer.Id,
            index,
            labelString,
            pin.Description
        });
    }

    internal static void MovePin(this ClusterableDotPinCollection collection, int index, double lat, double lng)
    {
        // The local coordinates are updated before the page call, so an index that Pins rejects
        // stops the method before anything is sent.
        var pin = collection.Pins[index];
        pin.Lat = lat;
        pin.Lng = lng;

        collection.Layer.Host.ReadStringAsync(JSFunction.UpdateClusterDotPinMarkerPosition, new object[]
        {
            collection.Layer.Id,
            index,
            lat,
            lng
        });
    }

    internal static void SetPinZIndex(this ClusterableDotPinCollection collection, int index, int zIndex)
    {
        var pin = collection.Pins[index];
        pin.ZIndex = zIndex;

        collection.Layer.Host.ReadStringAsync("updateClusterDotPinZIndex", new object[]
        {
            collection.Layer.Id,
            index,
            zIndex
        });
    }

    internal static void SetPinClickable(this ClusterableDotPinCollection collection, int index, bool clickability)
    {
        var pin = collection.Pins[index];
        pin.Clickable = clickability;

        collection.Layer.Host.ReadStringAsync("updateClusterDotPinClickability", new object[]
        {
            collection.Layer.Id,
            index,
            clickability
        });
    }

    internal static void RefreshPinZIndex(this ClusterableDotPinCollection collection, int zIndex)
    {
        // One page call covers the whole layer, and then every local pin gets the same ZIndex. An
        // empty collection still sends the call.
        collection.Layer.Host.ReadStringAsync(JSFunction.RemoveLastClusterPinInDotPinLayer, new object[]
        {
            collection.Layer.Id,
            zIndex
        });

        for (int j = 0; j < collection.Pins.Count; j++)
        {
            collection.Pins[j].ZIndex = zIndex;
        }
    }
}
