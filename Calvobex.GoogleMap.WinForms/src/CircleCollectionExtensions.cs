/*
 * Keeps a layer's Circles list and the map page in step. Each method sends a named command with
 * the layer Id, an index and new values through the Host of the layer, which must be a
 * FeatureLayer. It also updates the stored circle. Indices are positions in Circles and are shared
 * by both sides.
 */
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Styles;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.FeatureLayers;

internal static partial class CircleCollectionExtensions
{
    /// <summary>
    /// The circle is appended before the command is sent, so its index is Circles.Count - 1. Stroke
    /// and fill colours get a leading # sign. The behaviour flags sent come from the layer, not
    /// from the circle.
    /// </summary>
    internal static void AddCircle(this CircleCollection thiz,
        Circle circle)
    {
        CircleDisplaySettings _settings = circle.GetDisplaySettings(circle.DisplayMode);
        if (_settings == null)
            _settings = (thiz.Layer.GetDisplaySettings(circle.DisplayMode) as CircleDisplaySettings);

        thiz.Circles.Add(circle);
        var strokeColor = "#" + ColorFormatter.ToColorString(_settings.StrokeColor);
        var fillColor = "#" + ColorFormatter.ToColorString(_settings.FillColor);
        var host = ((FeatureLayer)thiz.Layer).Host;
        host.ReadStringAsync("AddMarker", new object[] {
            thiz.Layer.Id,
            circle.Center.Lat, circle.Center.Lng, circle.Radius,
            strokeColor, _settings.StrokeOpacity, _settings.StrokeWeight,
            fillColor, _settings.FillOpacity,
            thiz.Layer.Inspectable,
            thiz.Layer.Clickable, thiz.Layer.DoubleClickable,
            thiz.Layer.Visible, thiz.Layer.ZIndex,
            thiz.Layer.Draggable, thiz.Layer.Editable });
    }

    /// <summary>
    /// These setters send the command first and then update the stored circle.
    /// </summary>
    internal static void SetCircleVisible(this CircleCollection thiz,
        int index, bool visible)
    {
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("SetMarkerVisible", new object[] { thiz.Layer.Id, index, visible });
        thiz.Circles[index].Visible = visible;
    }

    internal static void SetCircleZIndex(this CircleCollection thiz,
        int index, int z)
    {
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("SetMarkerZIndex", new object[] { thiz.Layer.Id, index, z });
        thiz.Circles[index].ZIndex = z;
    }

    internal static void SetCircleEditable(this CircleCollection thiz,
        int index, bool editable)
    {
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("SetMarkerEditable", new object[] { thiz.Layer.Id, index, editable });
        thiz.Circles[index].Editable = editable;
    }

    internal static void SetCircleRadius(this CircleCollection thiz,
        int index, double radius)
    {
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("SetMarkerRadius", new object[] { thiz.Layer.Id, index, radius });
        thiz.Circles[index].Radius = radius;
    }

    /// <summary>
    /// Removal is the reverse order: the local entry goes first, then the index is sent, and
    /// circles after it move down one index.
    /// </summary>
    internal static void RemoveCircle(this CircleCollection thiz,
        int index)
    {
        thiz.Circles.RemoveAt(index);
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("RemoveMarker", new object[] { thiz.Layer.Id, index });
    }
}
