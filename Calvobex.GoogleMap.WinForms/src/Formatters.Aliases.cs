using System.Collections.Generic;
using Calvobex.GoogleMap.GeoData;

/// <summary>
/// Positions written to and read from the page's text form, under the names their callers use.
/// </summary>
internal partial class LocationFormatter
{
    internal static string Format(int dimension, LatLng latLng) => ItemToString(dimension, latLng);

    internal static string FormatLocation(int dimension, LatLng latLng) => ItemToString(dimension, latLng);

    internal static string FormatLocations(int dimension, List<LatLng> latLngs) => ItemToString(dimension, latLngs);

    internal static LatLng ParseLocation(int dimension, string item) => StringToItem(dimension, item);

    internal static List<LatLng> ParseLocations(int dimension, string items) => StringToItems(dimension, items);
}

/// <summary>
/// Bounds written to and read from the page's text form, under the names their callers use.
/// </summary>
internal partial class BoundsFormatter
{
    internal static string Format(int dimension, LatLngBounds bounds) => ItemToString(dimension, bounds);

    internal static string FormatBounds(int dimension, LatLngBounds bounds) => ItemToString(dimension, bounds);

    internal static LatLngBounds ParseBounds(int dimension, string item) => StringToItem(dimension, item);
}

/// <summary>
/// Colours as text: <see cref="ToColorString"/> is the hex digits alone (its callers put the "#"
/// in front), the others are "#rrggbb".
/// </summary>
internal partial class ColorFormatter
{
    internal static string ToColorString(Calvobex.GoogleMap.DisplaySettings.CalvobexColor color) => ToHexString(color).Substring(1);

    internal static string ToHex(Calvobex.GoogleMap.DisplaySettings.CalvobexColor color) => ToHexString(color);
}
