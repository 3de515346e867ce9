/*
 * Keeps each rectangle's stored state and the page in step. Every setter first writes the new
 * value onto the Rectangle in the collection's list, then sends the layer's Id, the index and the
 * value to the layer's host through ReadStringAsync. ApplyDisplaySettings finds the style for the
 * rectangle's current mode, falling back to the layer's style, and sends its colours, opacities
 * and weight. Removal sends its call first and only then drops the list entry, so the index sent
 * is the one the rectangle had before the removal.
 */
namespace Calvobex.GoogleMap.Features.Collections
{
    using Calvobex.GoogleMap.DisplaySettings;
    using Calvobex.GoogleMap.Features;
    using Calvobex.GoogleMap.FeatureLayers;
    using Calvobex.GoogleMap.GeoData;

    internal static partial class RectangleCollectionExtensions
    {
        internal static void SetClickable(this RectangleCollection collection, int index, bool value)
        {
            // The list indexer throws on an index outside 0 to Count - 1 before anything is sent,
            // so the host gets no call for a rectangle the list does not hold.
            collection.Rectangles[index].Clickable = value;
            ConnectivityMonitorBase host = ((FeatureLayer) collection.Layer).Host;
            host.ReadStringAsync(StringLookup2.hyx("", 60830), new object[] { collection.Layer.Id, index, value });
        }

        internal static void SetDoubleClickable(this RectangleCollection collection, int index, bool value)
        {
            collection.Rectangles[index].DoubleClickable = value;
            ConnectivityMonitorBase host = ((FeatureLayer) collection.Layer).Host;
            host.ReadStringAsync(StringLookup2.hyx("", 59800), new object[] { collection.Layer.Id, index, value });
        }

        internal static void SetVisible(this RectangleCollection collection, int index, bool value)
        {
            collection.Rectangles[index].Visible = value;
            ConnectivityMonitorBase host = ((FeatureLayer) collection.Layer).Host;
            host.ReadStringAsync(StringLookup2.hyx("", 62818), new object[] { collection.Layer.Id, index, value });
        }

        internal static void SetZIndex(this RectangleCollection collection, int index, int value)
        {
            collection.Rectangles[index].ZIndex = value;
            ConnectivityMonitorBase host = ((FeatureLayer) collection.Layer).Host;
            host.ReadStringAsync(StringLookup2.hyx("", 62353), new object[] { collection.Layer.Id, index, value });
        }

        internal static void SetEditable(this RectangleCollection collection, int index, bool value)
        {
            collection.Rectangles[index].Editable = value;
            ConnectivityMonitorBase host = ((FeatureLayer) collection.Layer).Host;
            host.ReadStringAsync(StringLookup2.hyx("", 60529), new object[] { collection.Layer.Id, index, value });
        }

        internal static void SetBounds(this RectangleCollection collection, int index, LatLngBounds bounds)
        {
            collection.Rectangles[index].Bounds = null;
            collection.Rectangles[index].Bounds = bounds;
            ConnectivityMonitorBase host = ((FeatureLayer) collection.Layer).Host;
            // The bounds go out as four numbers in this order: south-west latitude, south-west
            // longitude, north-east latitude, north-east longitude.
            host.ReadStringAsync(StringLookup2.hyx("", 63350), new object[] { collection.Layer.Id, index, bounds.SwLatLng.Lat, bounds.SwLatLng.Lng, bounds.NeLatLng.Lat, bounds.NeLatLng.Lng });
        }

        internal static void ApplyDisplaySettings(this RectangleCollection collection, int index)
        {
            Rectangle feature = collection.Rectangles[index];
            // The rectangle's own style for its current mode wins. For example, a rectangle in
            // Highlight mode with no highlight style of its own takes the layer's Highlight style
            // instead.
            RectangleDisplaySettings displaySettings = feature.GetDisplaySettings(feature.DisplayMode);
            if (displaySettings == null)
            {
                displaySettings = ((FeatureLayer) collection.Layer).GetDisplaySettings(feature.DisplayMode) as RectangleDisplaySettings;
            }
            // Both colours get the same StringLookup2 prefix joined in front of the text from
            // ColorFormatter.ToHex.
            string strokeColor = string.Concat(StringLookup2.hyx("", 60717), ColorFormatter.ToHex(displaySettings.StrokeColor));
            string fillColor = string.Concat(StringLookup2.hyx("", 60717), ColorFormatter.ToHex(displaySettings.FillColor));
            ConnectivityMonitorBase host = ((FeatureLayer) collection.Layer).Host;
            // The arguments go in a fixed order: layer Id, index, stroke colour, stroke opacity,
            // stroke weight, fill colour, fill opacity.
            host.ReadStringAsync(StringLookup2.hyx("", 60011), new object[] { collection.Layer.Id, index, strokeColor, displaySettings.StrokeOpacity, displaySettings.StrokeWeight, fillColor, displaySettings.FillOpacity });
        }

        internal static void RemoveRectangle(this RectangleCollection collection, int index)
        {
            ConnectivityMonitorBase host = ((FeatureLayer) collection.Layer).Host;
            // The page call goes out before RemoveAt, so it carries the index the rectangle had.
            // After RemoveAt every later rectangle moves down by one in the list.
            host.ReadStringAsync(StringLookup2.hyx("", 60601), new object[] { collection.Layer.Id, index });
            collection.Rectangles.RemoveAt(index);
        }
    }
}
