/*
 * Mirrors a clusterable marker collection between a local icon list and a script-side marker store
 * keyed by the layer's Id. AddMarker renders the icon image and one circle image per cluster size,
 * then sends them with the layer's interaction flags through the layer host's ReadStringAsync. The
 * other methods address markers by their position in Icons and send that same index, so both sides
 * stay aligned only while adds and removes go through these methods. Setters write the local
 * property first and then issue the matching call.
 */
using System;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers;

internal static partial class MarkerClusterExtensions
{
    internal static void AddMarker(this ClusterableIconCollection collection, Icon icon)
    {
        // An icon's own settings for its current display mode take priority; when it has none, the
        // layer's settings are used. The `as` cast gives null if the layer's settings are not
        // IconDisplaySettings.
        IconDisplaySettings iconSettings = icon.GetDisplaySettings(icon.DisplayMode);
        if (iconSettings == null)
            iconSettings = collection.Layer.GetDisplaySettings(icon.DisplayMode) as IconDisplaySettings;
        string iconImage = MarkerImageCache.RenderIconMarker(iconSettings, icon.Text);

        // Builds one circle image per ClusterSizeOption value. Each image goes into slot
        // (int)size, so the enum values must run from 0 to count-1. For example, values 0, 1 and 2
        // fill a three-slot array.
        Array sizes = Enum.GetValues(typeof(ClusterSizeOption));
        string[] clusterImages = new string[sizes.Length];
        foreach (object value in sizes)
        {
            ClusterSizeOption size = (ClusterSizeOption)value;
            ClusterStyleInfo style = new ClusterStyleInfo();
            // The colour comes from the layer's cluster settings for each size, so a change there
            // affects only markers added afterwards.
            style.Color = collection.Layer.ClusterDisplaySettings.GetClusterColor(size);
            style.Size = size;
            clusterImages[(int)size] = MarkerImageCache.RenderCircleMarker(style);
        }

        // Throws InvalidCastException if the collection's layer is not a FeatureLayer.
        ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
        // The order here must match the placeholder numbers in the template below: {0} is the
        // layer Id, {1} and {2} the position, and so on.
        object[] args = new object[]
        {
            collection.Layer.Id,
            icon.Lat,
            icon.Lng,
            iconImage,
            icon.Description,
            JsonHelper.Serialize<string[]>(clusterImages).Replace("", ""),
            JsonHelper.Serialize<int[]>(ColorPalette.ClusterSizes),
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
        };
        host.ReadStringAsync("markersByHandle[\"{0}\"].AddMarkerWithClusteringCALVOBEX({1},{2},{3:x},\"{4}\",\"{5}\",\"{6}\",{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19})", args);
        // The icon is stored locally only after the call has been issued, so an exception thrown
        // while building or sending it leaves Icons unchanged.
        collection.Icons.Add(icon);
    }

    /// <summary>
    /// Re-renders only the icon image, using the same settings fallback as AddMarker. It then
    /// resends the image and description for the existing index; cluster images and flags are not
    /// sent again.
    /// </summary>
    internal static void NotifyMarkerRefreshed(this ClusterableIconCollection collection, int index)
    {
        Icon icon = collection.Icons[index];
        IconDisplaySettings iconSettings = icon.GetDisplaySettings(icon.DisplayMode);
        if (iconSettings == null)
            iconSettings = collection.Layer.GetDisplaySettings(icon.DisplayMode) as IconDisplaySettings;
        string iconImage = MarkerImageCache.RenderIconMarker(iconSettings, icon.Text);

        ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
        host.ReadStringAsync("markersByHandle[\"{0}\"].AddMarkerWithClusteringCALVOBEX({1}, {2:x}, \"{3}\", \"{4}\")", new object[]
        {
            collection.Layer.Id,
            index,
            iconImage,
            icon.Description
        });
    }

    internal static void SetMarkerInspectable(this ClusterableIconCollection collection, int index, bool value)
    {
        // The local flag is updated before the call, so it changes even if issuing the call
        // throws.
        collection.Icons[index].Inspectable = value;
        ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
        host.ReadStringAsync("markersByHandle[\"{0}\"].setInspectableByIndex({1},{2})", new object[] { collection.Layer.Id, index, value });
    }

    internal static void SetMarkerClickable(this ClusterableIconCollection collection, int index, bool value)
    {
        collection.Icons[index].Clickable = value;
        ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
        host.ReadStringAsync("markersByHandle[\"{0}\"].setClickableByIndex({1},{2})", new object[] { collection.Layer.Id, index, value });
    }

    internal static void SetMarkerDoubleClickable(this ClusterableIconCollection collection, int index, bool value)
    {
        collection.Icons[index].DoubleClickable = value;
        ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
        host.ReadStringAsync("markersByHandle[\"{0}\"].setDoubleClickableByIndex({1},{2})", new object[] { collection.Layer.Id, index, value });
    }

    /// <summary>
    /// One call covers the whole layer; the loop then copies the value onto every stored icon. With
    /// an empty list, only the call is made.
    /// </summary>
    internal static void SetAllMarkersVisible(this ClusterableIconCollection collection, bool visible)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
        host.ReadStringAsync("markersByHandle[\"{0}\"].setVisibleByIndex({1},{2})", new object[] { collection.Layer.Id, visible });
        for (int i = 0; i < collection.Icons.Count; i++)
            collection.Icons[i].Visible = visible;
    }

    /// <summary>
    /// Works like SetAllMarkersVisible: one call for the layer, then each local icon is updated.
    /// </summary>
    internal static void SetAllMarkersZIndex(this ClusterableIconCollection collection, int zIndex)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
        host.ReadStringAsync("markersByHandle[\"{0}\"].setZIndexByIndex({1},{2})", new object[] { collection.Layer.Id, zIndex });
        for (int i = 0; i < collection.Icons.Count; i++)
            collection.Icons[i].ZIndex = zIndex;
    }

    internal static void SetMarkerZIndex(this ClusterableIconCollection collection, int index, int zIndex)
    {
        collection.Icons[index].ZIndex = zIndex;
        ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
        host.ReadStringAsync("", new object[] { collection.Layer.Id, index, zIndex });
    }

    internal static void SetMarkerDraggable(this ClusterableIconCollection collection, int index, bool value)
    {
        collection.Icons[index].Draggable = value;
        ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
        host.ReadStringAsync("markersByHandle[\"{0}\"].setIconDraggablesByIndex({1},{2})", new object[] { collection.Layer.Id, index, value });
    }

    /// <summary>
    /// Latitude and longitude are stored locally and then passed in that order to the call.
    /// </summary>
    internal static void SetMarkerPosition(this ClusterableIconCollection collection, int index, double lat, double lng)
    {
        collection.Icons[index].Lat = lat;
        collection.Icons[index].Lng = lng;
        ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
        host.ReadStringAsync("markersByHandle[\"{0}\"].setLngLatByIndex({1},{2},{3})", new object[] { collection.Layer.Id, index, lat, lng });
    }

    /// <summary>
    /// Removing an entry shifts every later icon down one position, so any index held for a later
    /// marker now names the following one.
    /// </summary>
    internal static void RemoveMarker(this ClusterableIconCollection collection, int index)
    {
        collection.Icons.RemoveAt(index);
        ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
        host.ReadStringAsync("", new object[] { collection.Layer.Id, index });
    }
}
