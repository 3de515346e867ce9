/*
 * Converts values to and from URL text using invariant culture: it formats numbers, booleans and
 * Unix times, percent-encodes strings, joins lists with "," or "|", and parses numbers, including
 * timestamps prefixed with a backtick marker. The separators are set in the static constructor,
 * which runs before any member reads them.
 */
#pragma warning disable 1591

using Calvobex.GoogleMap.Data;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.Elevations;

using Calvobex.GoogleMap.Geocodings;

using Calvobex.GoogleMap.GeoData;

using Calvobex.GoogleMap.GoogleData;

using Calvobex.GoogleMap.Places;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Geocodings.Results;

static class UrlValueHelper
{
    internal static string FormatUInt(uint value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Empty pieces are dropped, so "a,,b" gives two items, not three.
    /// </summary>
    internal static string[] SplitBy(this string value, string separator)
    {
        return value.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// bool.ToString gives "True"; lowering makes it "true".
    /// </summary>
    internal static string ToLowerString(this bool value)
    {
        return value.ToString().ToLowerInvariant();
    }

    internal static string ToInvariantString(this int value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    internal static string ToInvariantString(this double value)
    {
        return value.ToString(NumberFormatInfo.InvariantInfo);
    }

    internal static string UrlEncode(this string value)
    {
        return Uri.EscapeDataString(value);
    }

    /// <summary>
    /// Each item is escaped on its own and the separator is left as is: ["a b","c"] with "|" gives
    /// "a%20b|c".
    /// </summary>
    internal static string JoinEncoded(this List<string> values, string separator)
    {
        return string.Join(separator, values.Select(UrlEncode).ToArray());
    }

    /// <summary>
    /// The prefix is a character code, with 0 meaning none; prefix 33 and ["x","y"] give "!x,y".
    /// </summary>
    internal static string JoinEncodedWithPrefix(this List<string> values, uint prefix)
    {
        var joined = string.Join(ItemSeparator, values.Select(UrlEncode).ToArray());
        var prefixText = prefix == 0 ? string.Empty : ((char)prefix).ToString();
        return prefixText + joined;
    }

    internal static string JoinLatLngs(this List<LatLng> values)
    {
        return string.Join(ItemSeparator, values.Select(latLng => latLng.ToUrlValue()).ToArray());
    }

    /// <summary>
    /// The whole joined string is escaped, so the separator is percent-encoded as well.
    /// </summary>
    internal static string JoinPathsEncoded(this List<Path> values, string separator, string extra)
    {
        return string.Join(separator, values.Select(path => path.ToUrlValue()).ToArray()).UrlEncode();
    }

    internal static string JoinPathsWithPipe(this List<Path> values)
    {
        return string.Join(GroupSeparator.ToString(), values.Select(path => path.ToUrlValue()).ToArray()).UrlEncode();
    }

    /// <summary>
    /// Subtraction ignores DateTime.Kind, so the value is read as UTC; the cast drops fractions, so
    /// 00:01:30.9 on the epoch day gives "90", and earlier dates give negative numbers.
    /// </summary>
    internal static string ToUnixTime(this DateTime value)
    {
        var seconds = (long)(value - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        return seconds.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Modes are joined with "|" and are not escaped here.
    /// </summary>
    internal static string JoinTransitModes(this List<ETransitMode> values)
    {
        return string.Join(GroupSeparator.ToString(), values.Select(mode => mode.ToUrlValue()).ToArray());
    }

    internal static DateTime ParseUnixTime(string value)
    {
        var result = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // The first character is removed as the marker before parsing; the double is cast to whole
        // seconds first, so "`90.7" gives 00:01:30 UTC.
        result = result.Add(TimeSpan.FromTicks((long)ParseDouble(StripMarker(value)) * TimeSpan.TicksPerSecond));
        return result;
    }

    internal static bool IsMarked(string value)
    {
        // Throws IndexOutOfRangeException on an empty string.
        var result = value[0] == '`';
        return result;
    }

    internal static int ParseInt(string value)
    {
        // Invalid text throws FormatException; out-of-range values throw OverflowException, as in
        // the other Parse helpers.
        var result = int.Parse(value, CultureInfo.InvariantCulture);
        return result;
    }

    internal static uint ParseUInt(string value)
    {
        var result = uint.Parse(value, CultureInfo.InvariantCulture);
        return result;
    }

    internal static ulong ParseULong(string value)
    {
        var result = ulong.Parse(value, CultureInfo.InvariantCulture);
        return result;
    }

    internal static double ParseDouble(string value)
    {
        var result = double.Parse(value, NumberFormatInfo.InvariantInfo);
        return result;
    }

    internal static string StripMarker(string value)
    {
        // Removes the first character whatever it is; an empty string throws
        // ArgumentOutOfRangeException.
        var result = value.Remove(0, 1);
        return result;
    }

    static UrlValueHelper()
    {
        ItemSeparator = ",";
        GroupSeparator = '|';
        DecimalPoint = ".";
        Marker = '`';
    }

    private static readonly string firstReserved;
    private static readonly string secondReserved;
    /// <summary>
    /// Kept as a string because Split and Join take string separators; GroupSeparator is a char and
    /// is converted with ToString where it is joined.
    /// </summary>
    internal static readonly string ItemSeparator;
    internal static readonly char GroupSeparator;
    internal static readonly string DecimalPoint;
    internal static readonly char Marker;
}
