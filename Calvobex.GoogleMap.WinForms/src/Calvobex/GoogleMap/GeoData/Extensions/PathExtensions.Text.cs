/*
 * Converts paths to and from the JSON text of LatLng lists. One path becomes a flat list, and
 * several paths become a list of lists. Parsing falls back to an empty list when deserialising
 * yields null. CopyTo builds a new Path and fills it through CopyFrom.
 */
using System.Collections.Generic;

namespace Calvobex.GoogleMap.GeoData.Extensions
{
    /// <summary>
    /// Paths to and from the JSON text the page uses (the lists of <see cref="LatLng"/> that
    /// <see cref="LatLngExtensions"/> writes).
    /// </summary>
    public static partial class PathExtensions
    {
        internal static string ToPath(this Path path) => path.LatLngs.LatLngListToText();

        internal static string ToJson(this List<Path> paths)
        {
            var latLngGroups = new List<List<LatLng>>();
            // Each path's own LatLngs list is added as it is, with no copy taken, and the order of
            // the paths is kept.
            foreach (Path path in paths)
                latLngGroups.Add(path.LatLngs);
            return latLngGroups.LatLngListToText();
        }

        /// <summary>
        /// A null result becomes an empty list, so callers can enumerate the result without a null
        /// check.
        /// </summary>
        internal static List<LatLng> CreateFromString(this string value)
            => JsonHelper.Deserialize<List<LatLng>>(value) ?? new List<LatLng>();

        internal static List<List<LatLng>> CreateFromStringCollection(this string value)
            => JsonHelper.Deserialize<List<List<LatLng>>>(value) ?? new List<List<LatLng>>();

        public static Path CopyTo(this Path path)
        {
            var copy = new Path();
            copy.CopyFrom(path);
            return copy;
        }
    }
}
