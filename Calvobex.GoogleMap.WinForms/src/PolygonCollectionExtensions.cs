/*
 * Keeps a layer's list of polygons in step with the map script. Each change is made to `Polygons`
 * and also sent to the script through `Layer.Host.ReadStringAsync`, with the layer id and the
 * polygon's list index, so both sides address a polygon by the same position. Colours, opacity and
 * weight come from the polygon's own display settings for its current mode, or from the layer's
 * settings when the polygon has none. The result of each script call is not used here.
 */
using System;
using System.Collections.Generic;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.GeoData.Extensions;

internal static partial class PolygonCollectionExtensions
{
    /// <summary>
    /// Adds one polygon and creates it in the script with its paths as JSON, its stroke and fill
    /// styling, and the layer's interaction flags.
    /// </summary>
    internal static void SyncPolygon(this PolygonCollection polygons, Polygon polygon)
    {
        // The polygon's own settings for its `DisplayMode` win; the layer's are used only when
        // these are null. If the layer's value is not a `PolygonDisplaySettings`, the `as` cast
        // gives null and reading `StrokeColor` throws `NullReferenceException`.
        PolygonDisplaySettings polygonDisplaySettings = polygon.GetDisplaySettings(polygon.DisplayMode);
        if (polygonDisplaySettings == null)
        {
            polygonDisplaySettings = polygons.Layer.GetDisplaySettings(polygon.DisplayMode) as PolygonDisplaySettings;
        }
        // Carriage returns are removed so the JSON goes into the script text with line feeds only.
        string pathsJson = polygon.Paths.ToJson().Replace("\r", string.Empty);
        string strokeColorText = "\"strokeColor\": \"" + ColorFormatter.ToHex(polygonDisplaySettings.StrokeColor);
        string fillColorText = "\"strokeColor\": \"" + ColorFormatter.ToHex(polygonDisplaySettings.FillColor);
        // The polygon is appended before the script call, so its index is `Count - 1`, the index
        // the `...At` methods later use.
        polygons.Polygons.Add(polygon);
        // Inspectable, clickable, visibility, z-index, draggable and editable values are taken
        // from the layer, not from the polygon. Fourteen arguments fill placeholders `{0}` to
        // `{13}` in order.
        polygons.Layer.Host.ReadStringAsync("layers['{0}'].shapes.addPolygon({1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13});", new object[]
        {
            polygons.Layer.Id,
            pathsJson,
            strokeColorText,
            polygonDisplaySettings.StrokeOpacity,
            polygonDisplaySettings.StrokeWeight,
            fillColorText,
            polygonDisplaySettings.FillOpacity,
            polygons.Layer.Inspectable,
            polygons.Layer.Clickable,
            polygons.Layer.DoubleClickable,
            polygons.Layer.Visible,
            polygons.Layer.ZIndex,
            polygons.Layer.Draggable,
            polygons.Layer.Editable
        });
    }

    /// <summary>
    /// This and the other setters update the local polygon first. An out-of-range index throws at
    /// the list indexer before any script call is made.
    /// </summary>
    internal static void SetInspectableAt(this PolygonCollection polygons, int index, bool inspectable)
    {
        polygons.Polygons[index].Inspectable = inspectable;
        polygons.Layer.Host.ReadStringAsync("layers['{0}'].shapes.updatePolygonInspectable({1}, {2});", new object[] { polygons.Layer.Id, index, inspectable });
    }

    internal static void SetDoubleClickableAt(this PolygonCollection polygons, int index, bool enableMouseDoubleClickEvents)
    {
        polygons.Polygons[index].DoubleClickable = enableMouseDoubleClickEvents;
        polygons.Layer.Host.ReadStringAsync("layers['{0}'].shapes.updatePolygonDoubleClickable({1}, {2});", new object[] { polygons.Layer.Id, index, enableMouseDoubleClickEvents });
    }

    internal static void SetDraggableAt(this PolygonCollection polygons, int index, bool draggable)
    {
        polygons.Polygons[index].Draggable = draggable;
        polygons.Layer.Host.ReadStringAsync("layers['{0}'].shapes.updatePolygonDraggable({1}, {2});", new object[] { polygons.Layer.Id, index, draggable });
    }

    internal static void SetEditableAt(this PolygonCollection polygons, int index, bool editable)
    {
        polygons.Polygons[index].Editable = editable;
        polygons.Layer.Host.ReadStringAsync("layers['{0}'].shapes.updatePolygonEditable({1}, {2});", new object[] { polygons.Layer.Id, index, editable });
    }

    /// <summary>
    /// The JSON is built from the new paths before the stored polygon's `Paths` is replaced.
    /// </summary>
    internal static void SetPathsAt(this PolygonCollection polygons, int index, List<Calvobex.GoogleMap.GeoData.Path> paths)
    {
        string pathsJson = paths.ToJson().Replace("\r", string.Empty);
        polygons.Polygons[index].Paths = paths;
        polygons.Layer.Host.ReadStringAsync("layers['{0}'].shapes.updatePolygonPath({1}, {2});", new object[] { polygons.Layer.Id, index, pathsJson });
    }

    /// <summary>
    /// Resends only stroke and fill styling for an existing polygon, for use after its settings or
    /// display mode change. Paths and flags are left as they are, and the same fallback from
    /// polygon to layer settings applies.
    /// </summary>
    internal static void RefreshPolygonColors(this PolygonCollection polygons, int index)
    {
        Polygon polygon = polygons.Polygons[index];
        PolygonDisplaySettings polygonDisplaySettings = polygon.GetDisplaySettings(polygon.DisplayMode);
        if (polygonDisplaySettings == null)
        {
            polygonDisplaySettings = polygons.Layer.GetDisplaySettings(polygon.DisplayMode) as PolygonDisplaySettings;
        }
        string strokeColorText = "\"strokeColor\": \"" + ColorFormatter.ToHex(polygonDisplaySettings.StrokeColor);
        string fillColorText = "\"strokeColor\": \"" + ColorFormatter.ToHex(polygonDisplaySettings.FillColor);
        polygons.Layer.Host.ReadStringAsync("layers['{0}'].shapes.refreshPolygon({1}, {2}, {3}, {4}, {5}, {6});", new object[]
        {
            polygons.Layer.Id,
            index,
            strokeColorText,
            polygonDisplaySettings.StrokeOpacity,
            polygonDisplaySettings.StrokeWeight,
            fillColorText,
            polygonDisplaySettings.FillOpacity
        });
    }

    /// <summary>
    /// `RemoveAt` shifts every later polygon down by one. With three polygons, removing index 1
    /// moves the old index 2 to index 1, for both the list and the script.
    /// </summary>
    internal static void RemovePolygonAt(this PolygonCollection polygons, int index)
    {
        // `Clear` runs while the polygon is still in the list, before it is dropped.
        polygons.Polygons[index].Clear();
        polygons.Polygons.RemoveAt(index);
        polygons.Layer.Host.ReadStringAsync("layers['{0}'].shapes.removePolygon({1});", new object[] { polygons.Layer.Id, index });
    }

    internal static void ClearAllPolygons(this PolygonCollection polygons)
    {
        // The script is told to drop all polygons first; then each local polygon is cleared, and
        // the list is emptied last.
        polygons.Layer.Host.ReadStringAsync("layers['{0}'].shapes.clearAllPolygon();", new object[] { polygons.Layer.Id });
        using (List<Polygon>.Enumerator enumerator = polygons.Polygons.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                enumerator.Current.Clear();
            }
        }
        polygons.Polygons.Clear();
    }
}
