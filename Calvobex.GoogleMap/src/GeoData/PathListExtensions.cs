using System.Collections.Generic;
using System.Linq;

namespace Calvobex.GoogleMap.GeoData
{
    /// <summary>
    /// The paths of a polygon as one script array, each path in its own script form.
    /// </summary>
    internal static class PathListExtensions
    {
        internal static string ToJson(this List<Path> paths)
        {
            return "[" + string.Join(",", paths.Select(path => path.ToScript())) + "]";
        }
    }
}
