// Page calls of the feature collections that the extension classes leave out, written as their
// neighbours in each class: the item is changed in the collection and the change goes to the page.
using System;
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Geocoding;
using Calvobex.GoogleMap.Places;
using Calvobex.GoogleMap.Elevation;

internal static partial class CircleCollectionExtensions
{
    /// <summary>
    /// Sends the new centre to the page first, then replaces the local circle's Center with a new
    /// LatLng built from the same pair.
    /// </summary>
    internal static void SetCircleCenter(this CircleCollection thiz, int index, double lat, double lng)
    {
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("SetMarkerCenter", new object[] { thiz.Layer.Id, index, lat, lng });
        thiz.Circles[index].Center = new LatLng(lat, lng);
    }

    /// <summary>
    /// Page call first, then the local flag; the clickable, double-clickable and draggable setters
    /// below keep the same order.
    /// </summary>
    internal static void SetCircleInspectable(this CircleCollection thiz, int index, bool inspectable)
    {
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("SetMarkerInspectable", new object[] { thiz.Layer.Id, index, inspectable });
        thiz.Circles[index].Inspectable = inspectable;
    }

    internal static void SetCircleClickable(this CircleCollection thiz, int index, bool clickable)
    {
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("SetMarkerClickable", new object[] { thiz.Layer.Id, index, clickable });
        thiz.Circles[index].Clickable = clickable;
    }

    internal static void SetCircleDoubleClickable(this CircleCollection thiz, int index, bool doubleClickable)
    {
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("SetMarkerDoubleClickable", new object[] { thiz.Layer.Id, index, doubleClickable });
        thiz.Circles[index].DoubleClickable = doubleClickable;
    }

    internal static void SetCircleDraggable(this CircleCollection thiz, int index, bool draggable)
    {
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("SetMarkerDraggable", new object[] { thiz.Layer.Id, index, draggable });
        thiz.Circles[index].Draggable = draggable;
    }

    /// <summary>
    /// Sends the circle's current centre, radius and display mode (as its integer value) so the
    /// page draws it again; no local state changes.
    /// </summary>
    internal static void RefreshCircle(this CircleCollection thiz, int index)
    {
        Circle circle = thiz.Circles[index];
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("RefreshMarker", new object[] { thiz.Layer.Id, index, circle.Center.Lat, circle.Center.Lng, circle.Radius, (int)circle.DisplayMode });
    }

    /// <summary>
    /// Empties the local list before asking the page to remove the layer's markers.
    /// </summary>
    internal static void RemoveAllCircles(this CircleCollection thiz)
    {
        thiz.Circles.Clear();
        ((FeatureLayer)thiz.Layer).Host.ReadStringAsync("RemoveAllMarkers", new object[] { thiz.Layer.Id });
    }
}

internal static partial class ClusterableBallPinExtensions
{
    /// <summary>
    /// Page first, then the local pin; an index outside Pins fails at the local step, after the
    /// page call has been made.
    /// </summary>
    internal static void SetMarkerVisible(this ClusterableBallPinCollection collection, int index, bool visible)
    {
        collection.Layer.Host.ReadStringAsync("setBallPinVisible", new object[] { collection.Layer.Id, index, visible });
        collection.Pins[index].Visible = visible;
    }

    /// <summary>
    /// Same order as SetMarkerVisible: page call, then the local flag.
    /// </summary>
    internal static void SetMarkerShowDescription(this ClusterableBallPinCollection collection, int index, bool showDescription)
    {
        collection.Layer.Host.ReadStringAsync("setBallPinShowDescription", new object[] { collection.Layer.Id, index, showDescription });
        collection.Pins[index].ShowDescription = showDescription;
    }

    /// <summary>
    /// Draws the pin again with its current text, description and display settings.
    /// </summary>
    internal static void UpdateMarker(this ClusterableBallPinCollection collection, int index)
    {
        // The image and description sent below come from this pin's current state.
        BallPin pin = collection.Pins[index];
        // The as operator binds tighter than ??, so the pin's own settings win and the layer's
        // settings are used only when those are null; layer settings of another type give null.
        BallPinDisplaySettings settings = pin.GetDisplaySettings(pin.DisplayMode) ?? collection.Layer.GetDisplaySettings(pin.DisplayMode) as BallPinDisplaySettings;
        // Rendered from the resolved settings and the pin's text, then sent with the description
        // for the same index.
        string image = MarkerImageCache.RenderDrawableMarker(settings, pin.Text);
        collection.Layer.Host.ReadStringAsync("updateBallPin", new object[] { collection.Layer.Id, index, image, pin.Description });
    }
}

internal static partial class ClusterableBubblePinExtensions
{
    /// <summary>
    /// Draws the pin again with its current text, description and display settings.
    /// </summary>
    internal static void RefreshPin(this ClusterableBubblePinCollection input, int index)
    {
        BubblePin pin = input.Pins[index];
        // Settings resolve as for the ball pin: the pin's own, or else the layer's cast to
        // BubblePinDisplaySettings.
        BubblePinDisplaySettings settings = pin.GetDisplaySettings(pin.DisplayMode) ?? input.Layer.GetDisplaySettings(pin.DisplayMode) as BubblePinDisplaySettings;
        string image = MarkerImageCache.RenderDrawableMarker(settings, pin.Text);
        // The description becomes a double-quoted JSON string literal, so a null description is
        // sent as "" and an inner quote as \", while the id and image sit inside single quotes in
        // the template.
        input.Layer.Host.ReadStringAsync("map.refreshBubblePin('{0}', {1}, '{2}', {3});", new object[] { input.Layer.Id, index, image, Newtonsoft.Json.JsonConvert.ToString(pin.Description ?? string.Empty) });
    }

    /// <summary>
    /// Local coordinates change first, then the page receives the same pair for that index.
    /// </summary>
    internal static void SetPinLocation(this ClusterableBubblePinCollection input, int index, double lat, double lng)
    {
        input.Pins[index].Lat = lat;
        input.Pins[index].Lng = lng;
        input.Layer.Host.ReadStringAsync("map.setBubblePinLocation('{0}', {1}, {2}, {3});", new object[] { input.Layer.Id, index, lat, lng });
    }

    /// <summary>
    /// Every local pin takes the flag, then one page call applies it to the whole layer.
    /// </summary>
    internal static void SetAllClickable(this ClusterableBubblePinCollection input, bool clickable)
    {
        foreach (BubblePin pin in input.Pins)
            pin.Clickable = clickable;
        input.Layer.Host.ReadStringAsync("map.setAllBubblePinClickability('{0}', {1});", new object[] { input.Layer.Id, clickable });
    }

    /// <summary>
    /// Only the page is told; no local pin state records the selection.
    /// </summary>
    internal static void SelectPin(this ClusterableBubblePinCollection input, int index)
    {
        input.Layer.Host.ReadStringAsync("map.selectBubblePin('{0}', {1});", new object[] { input.Layer.Id, index });
    }
}

internal static partial class ClusterableIconPinExtensions
{
    /// <summary>
    /// Local coordinates first, then the page call with the same layer id, index and pair.
    /// </summary>
    internal static void SetPinLocation(this ClusterableIconPinCollection a, int index, double lat, double lng)
    {
        a.Pins[index].Lat = lat;
        a.Pins[index].Lng = lng;
        ((FeatureLayer)a.Layer).Host.ReadStringAsync("Set_MarkerPosition( {0}, {1}, {2}, {3} );", new object[] { a.Layer.Id, index, lat, lng });
    }
}

internal static partial class ClusterableTextPinExtensions
{
    /// <summary>
    /// Sets Visible on every local pin, then sends one call for the whole layer.
    /// </summary>
    internal static void SetLayerVisible(this ClusterableTextPinCollection collection, bool visible)
    {
        foreach (TextPin pin in collection.Pins)
            pin.Visible = visible;
        collection.Layer.Host.ReadStringAsync("FeatureCollection.setLayerVisible('{0}',{1});", new object[] { collection.Layer.Id, visible });
    }

    /// <summary>
    /// Throws when the index is not a pin of the collection.
    /// </summary>
    internal static void ValidateIndex(this ClusterableTextPinCollection collection, int index)
    {
        // Valid indices run from 0 to Count-1: with three pins, 2 passes while 3 and -1 throw.
        if (index < 0 || index >= collection.Pins.Count)
            throw new ArgumentOutOfRangeException(nameof(index));
    }
}

internal static partial class FoamPinCollectionExtensions
{
    /// <summary>
    /// Draws the pin again with its current text, description and display settings.
    /// </summary>
    internal static void Refresh(this ClusterableFoamPinCollection collection, int index)
    {
        FoamPin pin = collection.Pins[index];
        // Uses the collection's MarkerLayer, not Layer, both for fallback settings and for the
        // host below.
        FoamPinDisplaySettings settings = pin.GetDisplaySettings(pin.DisplayMode) ?? collection.MarkerLayer.GetDisplaySettings(pin.DisplayMode) as FoamPinDisplaySettings;
        string image = MarkerImageCache.RenderDrawableMarker(settings, pin.Text);
        // Sends the rendered image and description for the same index.
        collection.MarkerLayer.Host.ReadStringAsync("refreshFoamPin", new object[] { collection.MarkerLayer.Id, index, image, pin.Description });
    }

    /// <summary>
    /// The page removal is sent before the local removal; afterwards every later pin moves down
    /// one, so removing index 1 from pins A, B, C leaves C at index 1.
    /// </summary>
    internal static void RemoveAt(this ClusterableFoamPinCollection collection, int index)
    {
        collection.MarkerLayer.Host.ReadStringAsync("removeFoamPin", new object[] { collection.MarkerLayer.Id, index });
        collection.Pins.RemoveAt(index);
    }
}

internal static partial class FoamPinCollectionExtensions2
{
    /// <summary>
    /// Draws the pin again with its current text, description and display settings.
    /// </summary>
    internal static void UpdatePin(this FoamPinCollection collection, int index)
    {
        FoamPin pin = collection.Pins[index];
        // Same settings order as the clusterable foam pin, but falling back to Layer.
        FoamPinDisplaySettings settings = pin.GetDisplaySettings(pin.DisplayMode) ?? collection.Layer.GetDisplaySettings(pin.DisplayMode) as FoamPinDisplaySettings;
        // The host for this refresh comes from Layer cast to FeatureLayer.
        string image = MarkerImageCache.RenderDrawableMarker(settings, pin.Text);
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("FoamPinCollection_Update", new object[] { collection.Layer.Id, index, image, pin.Description });
    }
}

internal static partial class HeatmapCollectionExtensions
{
    /// <summary>
    /// Removes locally first, then sends the same index to the page; later heatmaps shift down by
    /// one in the list.
    /// </summary>
    internal static void RemoveHeatmap(this HeatmapCollection collection, int index)
    {
        collection.Heatmaps.RemoveAt(index);
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("removeHeatmap", new object[] { collection.Layer.Id, index });
    }
}

internal static partial class IconPinExtensions
{
    /// <summary>
    /// Appends the pin, then refreshes it at Count-1, its new position: a list of three becomes
    /// four and index 3 is refreshed.
    /// </summary>
    internal static void AddIconPin(this IconPinCollection collection, IconPin pin)
    {
        collection.Pins.Add(pin);
        RefreshIconPin(collection, collection.Pins.Count - 1);
    }

    /// <summary>
    /// The id parameter is the list position: the pin is removed at that index and the same number
    /// goes to the page.
    /// </summary>
    internal static void RemoveIconPin(this IconPinCollection collection, int id)
    {
        collection.Pins.RemoveAt(id);
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.iconpin.remove", new object[] { collection.Layer.Id, id });
    }

    /// <summary>
    /// Each setter here changes the local pin first, then sends the layer id, the position and the
    /// flag.
    /// </summary>
    internal static void SetIconPinClickable(this IconPinCollection collection, int id, bool clickable)
    {
        collection.Pins[id].Clickable = clickable;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.iconpin.toggleClickable", new object[] { collection.Layer.Id, id, clickable });
    }

    internal static void SetIconPinVisible(this IconPinCollection collection, int id, bool visible)
    {
        collection.Pins[id].Visible = visible;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.iconpin.setVisible", new object[] { collection.Layer.Id, id, visible });
    }

    internal static void SetIconPinDraggable(this IconPinCollection collection, int id, bool draggable)
    {
        collection.Pins[id].Draggable = draggable;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.iconpin.toggleDraggable", new object[] { collection.Layer.Id, id, draggable });
    }
}

internal static partial class MarkerClusterExtensions
{
    /// <summary>
    /// Local icon first, then the page call with the same index and value.
    /// </summary>
    internal static void SetMarkerShowDescription(this ClusterableIconCollection collection, int index, bool value)
    {
        collection.Icons[index].ShowDescription = value;
        collection.Layer.Host.ReadStringAsync("setMarkerShowDescription", new object[] { collection.Layer.Id, index, value });
    }
}

internal static partial class PinCollectionExtensions2
{
    /// <summary>
    /// Page first, then the local coordinates.
    /// </summary>
    internal static void SetLocation(this CharPinCollection @this, Int32 Index, Double Lat, Double Lng)
    {
        // The host is read once from Layer cast to FeatureLayer.
        ConnectivityMonitorBase host = ((FeatureLayer)@this.Layer).Host;
        host.ReadStringAsync("setCharPinLocation", new object[] { @this.Layer.Id, Index, Lat, Lng });
        @this.Pins[Index].Lat = Lat;
        @this.Pins[Index].Lng = Lng;
    }

    /// <summary>
    /// Draws the pin again with its current character, description and display settings.
    /// </summary>
    internal static void UpdatePin(this CharPinCollection @this, Int32 Index)
    {
        CharPin pin = @this.Pins[Index];
        // Settings resolve to the pin's own, or else the layer's cast to CharPinDisplaySettings.
        CharPinDisplaySettings settings = pin.GetDisplaySettings(pin.DisplayMode) ?? @this.Layer.GetDisplaySettings(pin.DisplayMode) as CharPinDisplaySettings;
        ConnectivityMonitorBase host = ((FeatureLayer)@this.Layer).Host;
        // Sends chart parameters from PinUrlBuilder.BuildCharPinParams rather than a rendered
        // image, together with the description.
        host.ReadStringAsync("updateCharPin", new object[] { @this.Layer.Id, Index, PinUrlBuilder.BuildCharPinParams(pin, settings), pin.Description });
    }
}

internal static partial class PolygonCollectionExtensions
{
    /// <summary>
    /// Local flag first, then the page call naming the layer and index.
    /// </summary>
    internal static void SetVisibleAt(this PolygonCollection polygons, int index, bool visible)
    {
        polygons.Polygons[index].Visible = visible;
        polygons.Layer.Host.ReadStringAsync("layers['{0}'].shapes.updatePolygonVisible({1}, {2});", new object[] { polygons.Layer.Id, index, visible });
    }

    /// <summary>
    /// Same order as SetVisibleAt, for the z-index.
    /// </summary>
    internal static void SetZIndexAt(this PolygonCollection polygons, int index, int zIndex)
    {
        polygons.Polygons[index].ZIndex = zIndex;
        polygons.Layer.Host.ReadStringAsync("layers['{0}'].shapes.updatePolygonZIndex({1}, {2});", new object[] { polygons.Layer.Id, index, zIndex });
    }
}

namespace Calvobex.GoogleMap.Features.Collections
{
    internal static partial class RectangleCollectionExtensions
    {
        internal static void AddRectangle(this RectangleCollection collection, Rectangle rectangle)
        {
            // Appended locally before the page call.
            collection.Rectangles.Add(rectangle);
            ConnectivityMonitorBase host = ((FeatureLayer)collection.Layer).Host;
            LatLngBounds bounds = rectangle.Bounds;
            // Null-conditional access sends null for a missing Bounds or corner instead of
            // throwing; for example, a null Bounds sends four null coordinates.
            host.ReadStringAsync("addRectangle", new object[] { collection.Layer.Id, bounds?.SwLatLng?.Lat, bounds?.SwLatLng?.Lng, bounds?.NeLatLng?.Lat, bounds?.NeLatLng?.Lng });
        }
    }
}

internal static partial class BubblePinClusterExtensions
{
    /// <summary>
    /// Asks for the size option that matches the cluster's marker count; a cluster with 12 marker
    /// indices requests the option for 12.
    /// </summary>
    internal static Task<ClusterSizeOption> GetClusterSizeAsync(this ClusterableBubblePinClusterCollection d, int clusterIndex)
        => d.GetClusterSizeOptionsAsync(d.Clusters[clusterIndex].MarkerIndices.Count);
}

internal static partial class IconPinClusterExtensions
{
    /// <summary>
    /// Same as the bubble pin form, for icon pin clusters.
    /// </summary>
    internal static Task<ClusterSizeOption> RequestIconPinClusterSize(this ClusterableIconPinClusterCollection collection, int clusterIndex)
        => collection.GetIconPinClusterSizeAsync(collection.Clusters[clusterIndex].MarkerIndices.Count);
}

internal static partial class PinClusterExtensions
{
    /// <summary>
    /// Same as the bubble pin form, for char pin clusters.
    /// </summary>
    internal static Task<ClusterSizeOption> RequestCharPinClusterSize(this ClusterableCharPinClusterCollection collection, int clusterIndex)
        => collection.GetPinClusterSizeAsync(collection.Clusters[clusterIndex].MarkerIndices.Count);
}

internal static partial class DotPinClusterExtensions
{
    /// <summary>
    /// Shows every cluster again in its current display mode.
    /// </summary>
    internal static void RefreshDotPinClusters(ClusterableDotPinClusterCollection collection)
    {
        // Not an extension method, since the collection is an ordinary argument; each cluster, in
        // index order, is given its own current display mode.
        for (int index = 0; index < collection.Clusters.Count; index++)
            collection.SetDisplayModeAsync(index, collection.Clusters[index].DisplayMode);
    }
}

internal partial class PinStyleLookup
{
    /// <summary>
    /// The row is the option's integer value; the column comes from NumericHelper.hyp(1).
    /// </summary>
    internal static string GetPinStyleName(PinStyleOption option) => (string)StyleNameTable[(int)option, NumericHelper.hyp(1)];
}

/// <summary>
/// Chart URLs of the pins (Google Chart API "d_map_xpin_letter" and "d_map_xpin_icon": style,
/// text or icon, fill colour, text colour, star colour).
/// </summary>
internal partial class PinUrlBuilder
{
    /// <summary>
    /// Joins the fixed prefix parts with the chart name and then the values, separated by
    /// ValueSeparator; for values "a" and "b" the string ends with ChartDataParameter, "a",
    /// ValueSeparator, "b", and with no values it ends at ChartDataParameter.
    /// </summary>
    private static string Build(string chart, params string[] values)
        => ChartBaseUrl + ChartTypeParameter + chart + ParameterSeparator + ChartDataParameter + string.Join(ValueSeparator, values);

    /// <summary>
    /// Values go in the order style, character, fill colour, character colour and star colour; the
    /// style string is taken from PinParameterTable at the style's row.
    /// </summary>
    internal static string BuildCharPinParams(CharPin pin, CharPinDisplaySettings settings)
        => Build(CharPinChart, (string)PinParameterTable[(int)settings.PinStyle, NumericHelper.hyp(1)], pin.Char,
            ColorFormatter.ToColorString(settings.FillColor), ColorFormatter.ToColorString(settings.CharColor), ColorFormatter.ToColorString(settings.StarFillColor));

    /// <summary>
    /// Same order as the char pin, with an empty text slot and the dot colour in place of the
    /// character colour.
    /// </summary>
    internal static string BuildDotPinParams(DotPin pin, DotPinDisplaySettings settings)
        => Build(DotPinChart, (string)PinParameterTable[(int)settings.PinStyle, NumericHelper.hyp(1)], string.Empty,
            ColorFormatter.ToColorString(settings.FillColor), ColorFormatter.ToColorString(settings.DotColor), ColorFormatter.ToColorString(settings.StarFillColor));

    /// <summary>
    /// A text pin ("d_map_spin": scale, rotation, fill colour, font size, bold or not, text).
    /// </summary>
    internal static string BuildCharPinParams(TextPin pin, TextPinDisplaySettings settings)
        => Build(SpinChart, settings.ScaleFactor.ToString(System.Globalization.CultureInfo.InvariantCulture), settings.RotationDegree.ToString(System.Globalization.CultureInfo.InvariantCulture),
            ColorFormatter.ToColorString(settings.FillColor), settings.FontSize.ToString(System.Globalization.CultureInfo.InvariantCulture), settings.FontBold ? "b" : "_", pin.Text);

    /// <summary>
    /// Four values: the style, the icon name from IconNameTable at the icon's row, the fill colour
    /// and the star colour.
    /// </summary>
    internal static string BuildIconPinParams(IconPin pin, IconPinDisplaySettings settings)
        => Build(IconPinChart, (string)PinParameterTable[(int)settings.PinStyle, NumericHelper.hyp(1)], (string)IconNameTable[(int)pin.Icon, NumericHelper.hyp(1)],
            ColorFormatter.ToColorString(settings.FillColor), ColorFormatter.ToColorString(settings.StarFillColor));
}

internal partial class DateMatcher
{
    /// <summary>
    /// Both methods return the value of DateHelper.MinimumDate.
    /// </summary>
    internal static DateTime GetDefaultDateTime() => DateHelper.MinimumDate();

    internal static DateTime GetDefaultDate() => DateHelper.MinimumDate();
}

internal static partial class DateHelper
{
    /// <summary>
    /// Returns whatever MinimumDate returns.
    /// </summary>
    internal static DateTime GetDefaultDate() => MinimumDate();
}

internal static partial class PriceLevelFormatter
{
    /// <summary>
    /// Reads a price level written by <see cref="FormatPriceLevel"/>.
    /// </summary>
    internal static PriceLevelOption? ParsePriceLevel(string text)
    {
        // Returns null when the text yields no number.
        int? value = ValueParser.ParseNullableInt(text);
        // Any number casts straight to the enum, so 99 gives (PriceLevelOption)99 even with no
        // such named member.
        return value.HasValue ? (PriceLevelOption?)value.Value : null;
    }
}

internal static partial class StringLookup
{
    internal static String LookupDetail(ConnectionModeOption eValue)
    {
        // Column 1 of m_TYPE, at the row ToInt gives for the value.
        return (String)m_TYPE[ToInt(eValue), 1];
    }
}

internal partial class EmptyGeocoderHelper
{
    internal static GeocoderLocationOption? ParseLocationType(string text)
    {
        // Same parse as ParsePriceLevel: no number gives null.
        int? value = ValueParser.ParseNullableInt(text);
        // Any number casts directly, with no check that the enum defines it.
        return value.HasValue ? (GeocoderLocationOption?)value.Value : null;
    }
}
