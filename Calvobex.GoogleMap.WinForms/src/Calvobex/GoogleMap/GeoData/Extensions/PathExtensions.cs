using System.Collections.Generic;

namespace Calvobex.GoogleMap.GeoData.Extensions
{
    /// <summary>
    /// Path extensions with various helper methods.
    /// </summary>
    public static partial class PathExtensions
    {
        /// <summary>
        /// Instantiates a <see cref="Path"/> from a <c>string</c> denoting one or more list of <see cref="LatLng"/> pairs, if possible.
        /// </summary>
        /// <param name="value">A <c>string</c> containing a list of <see cref="LatLng"/> pairs.</param>
        /// <returns>An instance of the <see cref="Path"/> class, if conversion was possible.</returns>
        internal static Path ToPath(this string value)
        {
            var path = new Path(value.CreateFromString());
            return path;
        }

        /// <summary>
        /// Instantiates a collection of <see cref="Path"/> items out of <c>string</c> denoting one or more list of <see cref="LatLng"/> pairs, if possible.
        /// </summary>
        /// <param name="value">A <c>string</c> containing a list of <see cref="LatLng"/> pairs.</param>
        /// <returns>An collection of <see cref="Path"/> instances, if conversion was possible.</returns>
        internal static List<Path> ToPaths(this string value)
        {
            var latLngGroups = value.CreateFromStringCollection();

            var paths = new List<Path>();

            for (int i = 0; i < latLngGroups.Count; i++)
            {
                paths.Add(new Path(latLngGroups[i]));
            }

            return paths;
        }

        /// <summary>
        /// Copies the properties of one <see cref="Path"/> instance in a destination <see cref="Path"/> instance.
        /// </summary>
        /// <param name="path">Destination path.</param>
        /// <param name="other">Source path.</param>
        public static void CopyFrom(this Path path, Path other)
        {
            if (other == null)
            {
                return;
            }

            path.LatLngs.CopyFrom(other.LatLngs);
        }

        /// <summary>
        /// Copies the properties of one collection of <see cref="Path"/> instances in a destination collection of <see cref="Path"/> instances.
        /// </summary>
        /// <param name="paths">Destination collection.</param>
        /// <param name="other">Source collection.</param>
        public static void CopyFrom(this List<Path> paths, List<Path> other)
        {
            if (other == null)
            {
                return;
            }

            paths.Clear();

            for (int i = 0; i < other.Count; i++)
            {
                paths.Add(other[i].CopyTo());
            }
        }
    }
}
