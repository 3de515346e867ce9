/*
 * Extension methods that keep a clusterable bubble pin collection's local Pins list in step with
 * the map script. Each method formats a script call holding the layer Id, and usually a pin index,
 * and sends it through the layer's Host with ReadStringAsync. Pins are addressed only by position,
 * so a pin's index in Pins has to match its index on the script side. For that reason every add,
 * remove and clear is applied to both sides.
 */
using System;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.Styles;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.GeoData;
using Newtonsoft.Json;

internal static partial class ClusterableBubblePinExtensions
{
    internal static void AddBubblePin(this Calvobex.GoogleMap.Features.Collections.MarkerCollections.ClusterableBubblePinCollection input, Calvobex.GoogleMap.Features.Markers.BubblePin pin)
    {
        Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings markerSettings = null;
        // The pin's own settings for its current display mode take priority. They are used only
        // when they are bubble pin settings.
        var markerSettingsBase = pin.GetDisplaySettings(pin.DisplayMode);
        if (markerSettingsBase != null && markerSettingsBase is Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings)
        {
            markerSettings = markerSettingsBase as Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings;
        }

        if (markerSettings == null)
        {
            // Falls back to the layer's settings for the same mode. The as cast yields null if
            // those are not bubble pin settings either.
            markerSettings = input.Layer.GetDisplaySettings(pin.DisplayMode) as Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings;
        }

        var actualText = MarkerImageCache.RenderDrawableMarker(markerSettings, pin.Text);

        var sizes = Enum.GetValues(typeof(ClusterSizeOption));
        // One icon per cluster size, stored at index (int)size. This relies on ClusterSizeOption
        // values running from zero without gaps; three values 0, 1 and 2 fill slots 0 to 2.
        var iconSetups = new string[sizes.Length];
        foreach (ClusterSizeOption size in sizes)
        {
            var color = input.Layer.ClusterDisplaySettings.GetClusterColor(size);
            iconSetups[(int)size] = MarkerImageCache.RenderCircleMarker(new ClusterStyleInfo()
                {
                    Color = color,
                    ClusterSize = size
                });
        }

        // Layer Id, text and icon JSON are wrapped in quotes by the format string. The description
        // is not, because JsonConvert.ToString already returns a quoted, escaped JSON string. The
        // eighth argument is always true.
        input.Layer.Host.ReadStringAsync("map.fuseBubblePin('{0}', {1}, {2}, '{3}', {4}, '{5}', {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17});", new object[]
            {
                input.Layer.Id,
                pin.Lat,
                pin.Lng,
                actualText,
                JsonConvert.ToString(pin.Description ?? string.Empty),
                JsonHelper.Serialize(iconSetups).Replace("  ", ""),
                JsonHelper.Serialize(ColorPalette.ClusterLevels),
                true,
                input.Layer.ClusterInspectable,
                input.Layer.ClusterClickable,
                input.Layer.ShowDescription,
                input.Layer.Inspectable,
                input.Layer.Clickable,
                input.Layer.DoubleClickable,
                input.Layer.Visible,
                input.Layer.ZIndex,
                input.Layer.Draggable,
                input.Layer.MaxClusteringZoom
            });

        // The pin is appended after the script call, so its index is the count Pins had before the
        // add.
        input.Pins.Add(pin);
    }

    internal static void SetPinVisible(this ClusterableBubblePinCollection input, int index, bool newValue)
    {
        // The script is updated before the local flag here. The clickability and description
        // setters below do the reverse.
        input.Layer.Host.ReadStringAsync("map.setBubblePinVisibility('{0}', {1}, {2});", new object[]
            {
                input.Layer.Id,
                index,
                newValue
            });
        input.Pins[index].Visible = newValue;
    }

    internal static void SetPinClickable(this ClusterableBubblePinCollection input, int index, bool newValue)
    {
        input.Pins[index].Clickable = newValue;
        input.Layer.Host.ReadStringAsync("map.setBubblePinClickability('{0}', {1}, {2});", new object[]
            {
                input.Layer.Id,
                index,
                newValue
            });
    }

    internal static void SetPinShowDescription(this ClusterableBubblePinCollection input, int index, bool newValue)
    {
        input.Pins[index].ShowDescription = newValue;
        input.Layer.Host.ReadStringAsync("map.setBubblePinShowDescription('{0}', {1}, {2});", new object[]
            {
                input.Layer.Id,
                index,
                newValue
            });
    }

    internal static void RemovePinAt(this ClusterableBubblePinCollection input, int index)
    {
        // Removing shifts every later pin down one place on both sides. Removing index 1 of three
        // pins turns the old index 2 into index 1.
        input.Pins.RemoveAt(index);
        input.Layer.Host.ReadStringAsync("map.removeBubblePin('{0}', {1});", new object[]
            {
                input.Layer.Id,
                index
            });
    }

    internal static void ClearPins(this ClusterableBubblePinCollection input)
    {
        // Removes every pin of this layer from the map, then empties the local list.
        input.Layer.Host.ReadStringAsync("map.removeAllBubblePin('{0}');", new object[]
            {
                input.Layer.Id
            });
        input.Pins.Clear();
    }
}
