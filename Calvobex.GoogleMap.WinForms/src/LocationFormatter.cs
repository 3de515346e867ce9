using Calvobex.GoogleMap.GeoData;
using System;
using System.Collections.Generic;

/// <summary>
/// Converts geographic coordinate points to and from strings.
/// </summary>
internal partial class LocationFormatter
{
    private enum ItemOption
    {
        Lat,
        Lng
    }

    private static readonly int _count = Enum.GetValues(typeof(ItemOption)).Length;

    /// <summary>
    /// Convert to string.
    /// </summary>
    /// <param name="dimension">Number of dimension.</param>
    /// <param name="latLng">LatLng.</param>
    /// <returns>String conversion value.</returns>
    internal static string ItemToString(int dimension, LatLng latLng)
    {
        if (latLng == null) return string.Empty;

        var item = new System.Text.StringBuilder();
        item.Append(ValueParser.NullableBoolToString(new double?(latLng.Lat)));
        item.Append(ValueParser.NumberFormat(dimension));
        item.Append(ValueParser.NullableBoolToString(new double?(latLng.Lng)));

        return item.ToString();
    }

    /// <summary>
    /// Convert to value.
    /// </summary>
    /// <param name="dimension">Number of dimension.</param>
    /// <param name="item">String conversion value.</param>
    /// <returns>LatLng.</returns>
    internal static LatLng StringToItem(int dimension, string item)
    {
        if (item.Equals(string.Empty)) return null;

        var values = ValueParser.SplitByDelimiter(dimension, item);
        if (values == null || values.Length != _count) return null;

        var latNull = ValueParser.ParseNullableDouble(values[(int)ItemOption.Lat]);
        var lngNull = ValueParser.ParseNullableDouble(values[(int)ItemOption.Lng]);
        if (!latNull.HasValue || !lngNull.HasValue) return null;

        var latLng = new LatLng(latNull.Value, lngNull.Value);

        return latLng;
    }

    /// <summary>
    /// Convert to string.
    /// </summary>
    /// <param name="dimension">Number of dimension.</param>
    /// <param name="latLngs">List of LatLng.</param>
    /// <returns>String conversion value.</returns>
    internal static string ItemToString(int dimension, List<LatLng> latLngs)
    {
        if (latLngs == null || latLngs.Count == 0) return string.Empty;

        var item = new System.Text.StringBuilder();
        for (var i = 0; i < latLngs.Count; i++)
        {
            var isWrite = i < latLngs.Count - 1;
            item.Append(ItemToString(dimension + 1, latLngs[i]));
            if (isWrite) item.Append(ValueParser.NumberFormat(dimension));
        }
        return item.ToString();
    }

    /// <summary>
    /// Convert to list.
    /// </summary>
    /// <param name="dimension">Number of dimension.</param>
    /// <param name="items">String conversion value.</param>
    /// <returns>List of LatLng.</returns>
    internal static List<LatLng> StringToItems(int dimension, string items)
    {
        if (items.Equals(string.Empty)) return null;

        var values = ValueParser.SplitByDelimiter(dimension, items);
        if (values == null || values.Length == 0) return null;

        var latLngs = new List<LatLng>();
        for (var i = 0; i < values.Length;)
        {
            var latLng = StringToItem(dimension + 1, values[i]);
            if (latLng != null) latLngs.Add(latLng);
            i += 1;
        }
        return latLngs.Count > 0 ? latLngs : null;
    }
}
