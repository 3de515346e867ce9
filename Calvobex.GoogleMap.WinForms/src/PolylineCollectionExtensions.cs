/*
 * Mirrors a layer's polylines into the map script. Each change issues a script call through the
 * owner layer's `Host` with the layer id and the polyline's list index, and updates `Polylines`
 * after that call. Styling comes from the polyline's display settings for its current mode, or
 * from the layer's settings when the polyline has none. The style must be a `LineArrowStyle` or a
 * `LineDashStyle`, and it chooses which of three script forms is sent. The owner layer must be a
 * `FeatureLayer`, or the cast to reach `Host` throws `InvalidCastException`.
 */
using System;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.GeoData.Extensions;
using Calvobex.GoogleMap.Styles;

internal static class PolylineCollectionExtensions
{
    /// <summary>
    /// Creates the polyline in the script with its path, colour, opacity, weight and the layer's
    /// interaction flags, then stores it.
    /// </summary>
    internal static void AddPolyline(this PolylineCollection collection, Polyline polyline)
    {
        // The polyline's own settings are used unless they are null; if the layer's value is not a
        // `PolylineDisplaySettings`, the cast yields null and `settings.Style` throws
        // `NullReferenceException`.
        PolylineDisplaySettings settings = polyline.GetDisplaySettings(polyline.DisplayMode);
        if (settings == null)
        {
            settings = collection.OwnerLayer.GetDisplaySettings(polyline.DisplayMode) as PolylineDisplaySettings;
        }
        // Both casts are tried, and any other style kind, including a null style, throws before
        // any script call.
        LineArrowStyle arrowStyle = settings.Style as LineArrowStyle;
        LineDashStyle dashStyle = settings.Style as LineDashStyle;
        if (arrowStyle == null && dashStyle == null)
        {
            throw new Exception(StringLookup2.hyx("", 57820));
        }
        // The path text has one looked-up string replaced by another before it is placed in the
        // script.
        string path = PathExtensions.ToPath(polyline.Path).Replace(StringLookup2.hyx("", 61509), StringLookup2.hyx("", 58626));
        string color = string.Concat(StringLookup2.hyx("", 59969), ColorFormatter.ToHex(settings.StrokeColor));
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        // The arrow check comes first, so a style that passes as an arrow always uses this form.
        // The arrow option is sent as its integer value, as an extra argument after the path.
        if (arrowStyle != null)
        {
            host.ReadStringAsync(StringLookup2.hyx("", 58259), new object[]
            {
                collection.OwnerLayer.Id,
                path,
                (int)arrowStyle.Option,
                color,
                settings.StrokeOpacity,
                settings.StrokeWeight,
                collection.OwnerLayer.Inspectable,
                collection.OwnerLayer.Clickable,
                collection.OwnerLayer.DoubleClickable,
                collection.OwnerLayer.Visible,
                collection.OwnerLayer.ZIndex,
                collection.OwnerLayer.Draggable,
                collection.OwnerLayer.Editable
            });
        }
        else if ((int)dashStyle.Option == 1)
        {
            // A dash option with integer value 1 selects this script; every other dash option
            // falls to the last branch. Both dash forms send the same arguments, without an option
            // value.
            host.ReadStringAsync(StringLookup2.hyx("", 58187), new object[]
            {
                collection.OwnerLayer.Id,
                path,
                color,
                settings.StrokeOpacity,
                settings.StrokeWeight,
                collection.OwnerLayer.Inspectable,
                collection.OwnerLayer.Clickable,
                collection.OwnerLayer.DoubleClickable,
                collection.OwnerLayer.Visible,
                collection.OwnerLayer.ZIndex,
                collection.OwnerLayer.Draggable,
                collection.OwnerLayer.Editable
            });
        }
        else
        {
            host.ReadStringAsync(StringLookup2.hyx("", 62206), new object[]
            {
                collection.OwnerLayer.Id,
                path,
                color,
                settings.StrokeOpacity,
                settings.StrokeWeight,
                collection.OwnerLayer.Inspectable,
                collection.OwnerLayer.Clickable,
                collection.OwnerLayer.DoubleClickable,
                collection.OwnerLayer.Visible,
                collection.OwnerLayer.ZIndex,
                collection.OwnerLayer.Draggable,
                collection.OwnerLayer.Editable
            });
        }
        // The polyline is stored only after its script call returns. If that call throws, the
        // polyline is not added, and its index will be `Count - 1` once it is.
        collection.Polylines.Add(polyline);
    }

    /// <summary>
    /// This and the following setters send the script call first and update the local polyline
    /// afterwards. The index must be valid in `Polylines`, but it is checked only by the indexer,
    /// after the call has gone out.
    /// </summary>
    internal static void SetInspectable(this PolylineCollection collection, int index, bool value)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        host.ReadStringAsync(StringLookup2.hyx("", 62106), new object[] { collection.OwnerLayer.Id, index, value });
        collection.Polylines[index].Inspectable = value;
    }

    internal static void SetClickable(this PolylineCollection collection, int index, bool value)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        host.ReadStringAsync(StringLookup2.hyx("", 59630), new object[] { collection.OwnerLayer.Id, index, value });
        collection.Polylines[index].Clickable = value;
    }

    internal static void SetDoubleClickable(this PolylineCollection collection, int index, bool value)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        host.ReadStringAsync(StringLookup2.hyx("", 58327), new object[] { collection.OwnerLayer.Id, index, value });
        collection.Polylines[index].DoubleClickable = value;
    }

    internal static void SetVisible(this PolylineCollection collection, int index, bool value)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        host.ReadStringAsync(StringLookup2.hyx("", 63586), new object[] { collection.OwnerLayer.Id, index, value });
        collection.Polylines[index].Visible = value;
    }

    /// <summary>
    /// Same pattern as the boolean setters, carrying an integer z-index.
    /// </summary>
    internal static void SetZIndex(this PolylineCollection collection, int index, int value)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        host.ReadStringAsync(StringLookup2.hyx("", 58156), new object[] { collection.OwnerLayer.Id, index, value });
        collection.Polylines[index].ZIndex = value;
    }

    internal static void SetDraggable(this PolylineCollection collection, int index, bool value)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        host.ReadStringAsync(StringLookup2.hyx("", 59302), new object[] { collection.OwnerLayer.Id, index, value });
        collection.Polylines[index].Draggable = value;
    }

    internal static void SetEditable(this PolylineCollection collection, int index, bool value)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        host.ReadStringAsync(StringLookup2.hyx("", 59343), new object[] { collection.OwnerLayer.Id, index, value });
        collection.Polylines[index].Editable = value;
    }

    /// <summary>
    /// The path is converted and has the same kind of text replacement applied before it is sent;
    /// the stored `Path` is replaced last.
    /// </summary>
    internal static void SetPath(this PolylineCollection collection, int index, Calvobex.GoogleMap.GeoData.Path path)
    {
        string pathText = PathExtensions.ToPath(path).Replace(StringLookup2.hyx("", 58013), StringLookup2.hyx("", 61367));
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        host.ReadStringAsync(StringLookup2.hyx("", 58680), new object[] { collection.OwnerLayer.Id, index, pathText });
        collection.Polylines[index].Path = path;
    }

    /// <summary>
    /// Resends the colour, opacity, weight and, for arrows, the option of an existing polyline. It
    /// picks its branch as `AddPolyline` does, but sends the index in place of the path and sends
    /// no interaction flags.
    /// </summary>
    internal static void UpdateStyle(this PolylineCollection collection, int index)
    {
        Polyline polyline = collection.Polylines[index];
        PolylineDisplaySettings settings = polyline.GetDisplaySettings(polyline.DisplayMode);
        if (settings == null)
        {
            settings = collection.OwnerLayer.GetDisplaySettings(polyline.DisplayMode) as PolylineDisplaySettings;
        }
        LineArrowStyle arrowStyle = settings.Style as LineArrowStyle;
        LineDashStyle dashStyle = settings.Style as LineDashStyle;
        if (arrowStyle == null && dashStyle == null)
        {
            throw new Exception(StringLookup2.hyx("", 61574));
        }
        string color = string.Concat(StringLookup2.hyx("", 61096), ColorFormatter.ToHex(settings.StrokeColor));
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        if (arrowStyle != null)
        {
            host.ReadStringAsync(StringLookup2.hyx("", 59376), new object[]
            {
                collection.OwnerLayer.Id,
                index,
                (int)arrowStyle.Option,
                color,
                settings.StrokeOpacity,
                settings.StrokeWeight
            });
            // Returning here keeps the dash branches from running once an arrow style has been
            // sent.
            return;
        }
        // A dash option of 1 gets its own script; any other option goes to the remaining one.
        if ((int)dashStyle.Option == 1)
        {
            host.ReadStringAsync(StringLookup2.hyx("", 60922), new object[]
            {
                collection.OwnerLayer.Id,
                index,
                color,
                settings.StrokeOpacity,
                settings.StrokeWeight
            });
        }
        else
        {
            host.ReadStringAsync(StringLookup2.hyx("", 63050), new object[]
            {
                collection.OwnerLayer.Id,
                index,
                color,
                settings.StrokeOpacity,
                settings.StrokeWeight
            });
        }
    }

    /// <summary>
    /// Removal shifts later polylines down by one. With indexes 0 to 3, removing 1 makes the old 2
    /// and 3 into 1 and 2, on both sides.
    /// </summary>
    internal static void RemovePolyline(this PolylineCollection collection, int index)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        host.ReadStringAsync(StringLookup2.hyx("", 61903), new object[] { collection.OwnerLayer.Id, index });
        // `Clear` runs while the polyline is still in the list, before `RemoveAt` drops it.
        collection.Polylines[index].Clear();
        collection.Polylines.RemoveAt(index);
    }

    /// <summary>
    /// Issues one script call for the whole layer, then clears each polyline and finally empties
    /// the list.
    /// </summary>
    internal static void ClearAllPolylines(this PolylineCollection collection)
    {
        ConnectivityMonitorBase host = ((FeatureLayer)collection.OwnerLayer).Host;
        host.ReadStringAsync(StringLookup2.hyx("", 61073), new object[] { collection.OwnerLayer.Id });
        foreach (Polyline polyline in collection.Polylines)
        {
            polyline.Clear();
        }
        collection.Polylines.Clear();
    }
}
