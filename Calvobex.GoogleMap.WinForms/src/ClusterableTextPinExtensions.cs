/*
 * Sends script commands that add, change and remove clusterable text pins on the map page and
 * keeps the layer's Pins list in step. AddPin takes display settings from the pin or the layer and
 * renders one circle icon per cluster size. It sends these with the pin's position, text
 * parameters and the layer's flags. Text values pass through ToScriptString so they arrive as
 * single-quoted script literals. Every other method sends its command first and then applies the
 * same change to the stored pins, addressing a pin by its index in Pins.
 */
#region

using System;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;
using Newtonsoft.Json;

#endregion

internal static partial class ClusterableTextPinExtensions
{
    #region Methods

    /// <summary>
    /// The pin is appended only after the command is sent, so its index is the Pins.Count read at
    /// send time, and a failure before that leaves Pins unchanged.
    /// </summary>
    internal static void AddPin(this ClusterableTextPinCollection collection, TextPin tp)
    {
        var textPinDisplaySettings = tp.GetDisplaySettings(tp.DisplayMode);
        if (textPinDisplaySettings == null)
            textPinDisplaySettings = collection.Layer.GetDisplaySettings(tp.DisplayMode) as TextPinDisplaySettings;
        var displaySettings = PinUrlBuilder.BuildCharPinParams(tp, textPinDisplaySettings);

        // Each cluster icon is stored at its ClusterSizeOption value cast to int, which requires
        // the values to run from 0 up to the number of values minus one.
        var clusterSizes = Enum.GetValues(typeof(ClusterSizeOption));
        var clusterIcons = new string[clusterSizes.Length];
        foreach (ClusterSizeOption clusterSize in clusterSizes)
        {
            var clusterStyle = new ClusterStyleInfo();
            clusterStyle.Color = collection.Layer.ClusterDisplaySettings.GetClusterColor(clusterSize);
            clusterStyle.Size = clusterSize;
            clusterIcons[(int)clusterSize] = MarkerImageCache.RenderCircleMarker(clusterStyle);
        }

        // Placeholders 0 and 6 are wrapped in quotes by the template itself, while arguments 3 to
        // 5 are already quoted by ToScriptString. The flags and numbers from placeholder 7 on are
        // inserted with string.Format's default formatting.
        collection.Layer.Host.ReadStringAsync(
            "FeatureCollection.addPin('{0}',{1},{2},{3},{4},{5},'{6}',{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},'')",
            new object[]
            {
                collection.Layer.Id,
                tp.Lat,
                tp.Lng,
                ToScriptString(displaySettings),
                ToScriptString(tp.Description),
                ToScriptString(JsonHelper.Serialize<string[]>(clusterIcons).Replace("<g a=1.0", "<g a=0.0")),
                JsonHelper.Deserialize<int[]>(ColorPalette.ClusterColorValues),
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

        collection.Pins.Add(tp);
    }

    /// <summary>
    /// JsonConvert.ToString with a single-quote delimiter wraps the text in single quotes and
    /// escapes quotes and control characters. For example, it's becomes 'it\'s', and null becomes
    /// '' because it is first replaced by an empty string.
    /// </summary>
    private static string ToScriptString(object value)
    {
        return JsonConvert.ToString(value?.ToString() ?? string.Empty, '\'');
    }

    /// <summary>
    /// Like every setter here, the command goes out before the stored pin is changed.
    /// </summary>
    internal static void SetInspectable(this ClusterableTextPinCollection collection, int index, bool value)
    {
        collection.Layer.Host.ReadStringAsync(
            "FeatureCollection.setPinInspectable('{0}',{1},{2});",
            new object[] { collection.Layer.Id, index, value });
        collection.Pins[index].Inspectable = value;
    }

    internal static void SetDoubleClickable(this ClusterableTextPinCollection collection, int index, bool value)
    {
        collection.Layer.Host.ReadStringAsync(
            "FeatureCollection.setPinDoubleClickable('{0}',{1},{2});",
            new object[] { collection.Layer.Id, index, value });
        collection.Pins[index].DoubleClickable = value;
    }

    internal static void SetVisible(this ClusterableTextPinCollection collection, int index, bool value)
    {
        collection.Layer.Host.ReadStringAsync(
            "FeatureCollection.setPinVisible('{0}',{1},{2});",
            new object[] { collection.Layer.Id, index, value });
        collection.Pins[index].Visible = value;
    }

    /// <summary>
    /// Sends one command for the whole layer, then sets ZIndex on every stored pin. An empty list
    /// still gets the command.
    /// </summary>
    internal static void SetAllZIndex(this ClusterableTextPinCollection collection, int zIndex)
    {
        collection.Layer.Host.ReadStringAsync(
            "FeatureCollection.setPinsZIndex('{0}',{1});",
            new object[] { collection.Layer.Id, zIndex });
        for (var i = 0; i < collection.Pins.Count; i++)
        {
            collection.Pins[i].ZIndex = zIndex;
        }
    }

    internal static void SetZIndex(this ClusterableTextPinCollection collection, int index, int zIndex)
    {
        collection.Layer.Host.ReadStringAsync(
            "FeatureCollection.setPinZIndex('{0}',{1},{2});",
            new object[] { collection.Layer.Id, index, zIndex });
        collection.Pins[index].ZIndex = zIndex;
    }

    internal static void SetDraggable(this ClusterableTextPinCollection collection, int index, bool value)
    {
        collection.Layer.Host.ReadStringAsync(
            "FeatureCollection.setPinDraggable('{0}',{1},{2});",
            new object[] { collection.Layer.Id, index, value });
        collection.Pins[index].Draggable = value;
    }

    /// <summary>
    /// For a pin at index 2 moved to 51.5, -0.1, the command carries Id, 2, 51.5, -0.1, and then
    /// the stored pin's Lat and Lng are overwritten.
    /// </summary>
    internal static void SetPosition(this ClusterableTextPinCollection collection, int index, double lat, double lng)
    {
        collection.Layer.Host.ReadStringAsync(
            "FeatureCollection.setPinPosition('{0}',{1},{2},{3});",
            new object[] { collection.Layer.Id, index, lat, lng });
        collection.Pins[index].Lat = lat;
        collection.Pins[index].Lng = lng;
    }

    /// <summary>
    /// The page removes the pin by the index it has before removal. Locally, every later pin then
    /// moves down one index.
    /// </summary>
    internal static void RemovePin(this ClusterableTextPinCollection collection, int index)
    {
        collection.Layer.Host.ReadStringAsync(
            "FeatureCollection.removePin('{0}',{1});",
            new object[] { collection.Layer.Id, index });
        collection.Pins.RemoveAt(index);
    }

    /// <summary>
    /// The page removes this layer's whole feature collection in one command rather than pin by
    /// pin, and then the local list is emptied.
    /// </summary>
    internal static void ClearPins(this ClusterableTextPinCollection collection)
    {
        collection.Layer.Host.ReadStringAsync(
            " FeatureShared.removeFeatureCollection('{0}');",
            new object[] { collection.Layer.Id });
        collection.Pins.Clear();
    }

    #endregion
}
