using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.GeoData;

/// <summary>
/// Small conversions the request and geometry code calls and nothing defines.
/// </summary>
internal static class Conversions
{
    /// <summary>A point as a URL value: "lat,lng".</summary>
    internal static string ToUrlValue(this LatLng latLng)
    {
        return latLng.Lat.ToString(CultureInfo.InvariantCulture) + "," + latLng.Lng.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>A path as a URL value: its points joined by '|'.</summary>
    internal static string ToUrlValue(this Path path)
    {
        return string.Join("|", path.LatLngs.Select(latLng => latLng.ToUrlValue()));
    }

    /// <summary>A transit mode as a URL value: its name in lower case.</summary>
    internal static string ToUrlValue(this ETransitMode mode)
    {
        return mode.ToString().ToLowerInvariant();
    }

    /// <summary>A path as the flat list lat0, lng0, lat1, lng1... the geometry functions take.</summary>
    internal static List<double> ToDoubleCollection(this Path path)
    {
        var values = new List<double>();
        foreach (var latLng in path.LatLngs)
        {
            values.Add(latLng.Lat);
            values.Add(latLng.Lng);
        }
        return values;
    }

    /// <summary>The text after prefix, or nothing when the text is empty.</summary>
    internal static string AppendIfNotEmpty(this string text, string prefix)
    {
        return string.IsNullOrEmpty(text) ? string.Empty : prefix + text;
    }

    /// <summary>Whether the text holds anything (the proxy host check).</summary>
    internal static bool HasText(this string text)
    {
        return !string.IsNullOrEmpty(text);
    }
}

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// Every path of a polygon in the form of Conversions.ToDoubleCollection.
    /// </summary>
    internal static class PathsConverter
    {
        internal static List<List<double>> ToDoubleCollection(List<Path> paths)
        {
            return paths.Select(path => path.ToDoubleCollection()).ToList();
        }
    }

    /// <summary>
    /// Argument checks of the Places requests.
    /// </summary>
    internal static class ArgumentValidator
    {
        internal static void AssertNotNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }

        internal static void AssertIsPositive(double value, string name)
        {
            if (value <= 0)
                throw new ArgumentOutOfRangeException(name);
        }
    }
}

namespace Calvobex.GoogleMap.Utilities
{
    internal static class GeoConstants
    {
        /// <summary>
        /// The sphere radius google.maps.geometry uses by default, in metres.
        /// </summary>
        internal const double EarthRadius = 6378137;
    }
}
