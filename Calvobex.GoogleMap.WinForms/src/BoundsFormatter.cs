using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GeoData.Extensions;
using System;

/// <summary>
/// Converts geographic coordinate bounds to and from strings.
/// </summary>
internal partial class BoundsFormatter
{
    private enum ItemOption
    {
        Sw,
        Ne
    }

    private static readonly int _count = Enum.GetValues(typeof(ItemOption)).Length;

    /// <summary>
    /// Convert to string.
    /// </summary>
    /// <param name="dimension">Number of dimension.</param>
    /// <param name="bounds">LatLngBounds.</param>
    /// <returns>String conversion value.</returns>
    internal static string ItemToString(int dimension, LatLngBounds bounds)
    {
        if (bounds == null) return string.Empty;

        var item = new System.Text.StringBuilder();
        item.Append(LocationFormatter.ItemToString(dimension + 1, bounds.SwLatLng));
        item.Append(ValueParser.NumberFormat(dimension));
        item.Append(LocationFormatter.ItemToString(dimension + 1, bounds.NeLatLng));

        return item.ToString();
    }

    /// <summary>
    /// Convert to value.
    /// </summary>
    /// <param name="dimension">Number of dimension.</param>
    /// <param name="item">String conversion value.</param>
    /// <returns>LatLngBounds.</returns>
    internal static LatLngBounds StringToItem(int dimension, string item)
    {
        if (item.Equals(string.Empty)) return null;

        var values = ValueParser.SplitByDelimiter(dimension, item);
        if (values == null || values.Length != _count) return null;

        var bounds = new LatLngBounds(0, 0, 0, 0);
        bounds.SwLatLng.CopyFrom(LocationFormatter.StringToItem(dimension + 1, values[(int)ItemOption.Sw]));
        bounds.NeLatLng.CopyFrom(LocationFormatter.StringToItem(dimension + 1, values[(int)ItemOption.Ne]));

        return bounds;
    }
}
