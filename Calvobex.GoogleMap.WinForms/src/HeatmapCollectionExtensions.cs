/*
 * Mirrors heatmap changes into the map host. Each method updates the local Heatmaps list and sends
 * a named script call with the layer id, so host-side entries and list positions are addressed by
 * the same index. Display settings come from the heatmap's own settings for its current display
 * mode and fall back to the layer's settings for that mode. The host calls return tasks that are
 * not awaited here, so the local list change does not wait for the script.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Collections;

internal static partial class HeatmapCollectionExtensions {
    internal static void AddHeatmap(this HeatmapCollection collection, Heatmap heatmap) {
        HeatmapDisplaySettings displaySettings = heatmap.GetDisplaySettings(heatmap.DisplayMode);
        bool displaySettingsAreMissing = displaySettings is null;
        // The layer fallback uses 'as', so a layer setting of another type leaves displaySettings
        // null, and the Gradient read below then throws before anything is sent or added.
        if (displaySettingsAreMissing) displaySettings = collection.Layer.GetDisplaySettings(heatmap.DisplayMode) as HeatmapDisplaySettings;
        string weightedLatLngCollectionJson = PointSerializer.FormatPoints(0, heatmap.WeightedLatLngCollection);
        string gradientJson = RgbaFormatter.FormatRgbaList(0, displaySettings.Gradient);
        collection.Layer.Host.ReadStringAsync("Heatmap.Add", new object[] { collection.Layer.Id, weightedLatLngCollectionJson, displaySettings.Radius, displaySettings.Opacity, gradientJson, collection.Layer.Visible });
        collection.Heatmaps.Add(heatmap);
    }

    internal static void RefreshHeatmap(this HeatmapCollection collection, int visualPositionIndex) {
        Heatmap heatmap = collection.Heatmaps[visualPositionIndex];
        HeatmapDisplaySettings displaySettings = heatmap.GetDisplaySettings(heatmap.DisplayMode);
        if (displaySettings is null) displaySettings = collection.Layer.GetDisplaySettings(heatmap.DisplayMode) as HeatmapDisplaySettings;
        string gradientJson = RgbaFormatter.FormatRgbaList(0, displaySettings.Gradient);
        collection.Layer.Host.ReadStringAsync("Heatmap.Insert", new object[] { collection.Layer.Id, visualPositionIndex, displaySettings.Radius, displaySettings.Opacity, gradientJson });
    }

    internal static void SetHeatmapVisibility(this HeatmapCollection collection, int index, bool visibility) {
        collection.Layer.Host.ReadStringAsync("", new object[] { collection.Layer.Id, index, visibility });
        collection.Heatmaps[index].Visible = visibility;
    }

    internal static void ClearHeatmaps(this HeatmapCollection collection) {
        collection.Heatmaps.Clear();
        collection.Layer.Host.ReadStringAsync("Heatmap.Clear", new object[] { collection.Layer.Id });
    }
}
