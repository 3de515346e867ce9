using System.Collections.Generic;
using System.Linq;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.JavaScript;

namespace Calvobex.GoogleMap.Elevations
{
    /// <summary>
    /// Defines an elevation request in terms of a collection of geographic locations that sequentially define a path or line
    /// of locations that define a trace, trail, or arbitrary path that elevations are to be obtained for.
    /// </summary>
    public class PathElevationRequest : WebMessage
    {
        /// <summary>
        /// The locations that define a path that elevations are to be obtained for.
        /// </summary>
        public List<LatLng> Path { get; private set; }

        /// <summary>
        /// The number of samples to be returned along the path. Elevations will be collected at evenly-spaced distances along
        /// the path. At minimum, this must be at least 2 to include both endpoints of a path.
        /// </summary>
        public int Samples { get; set; }

        /// <summary>
        /// Create a new Path-based ElevationRequest instance.
        /// <para>
        /// This type of request returns a set of samples that are interpolated along the Path length creatintg a
        /// continuous trace of elevations along a geographic route or trail defined by the locations provided in
        /// the path parameter.
        /// </para>
        /// </summary>
        /// <param name="path">A list of latitude/longitude pairs defining a path along a trace, trail, or other section of
        /// terrain to obtain elevations for.</param>
        /// <param name="sampleCount">The number of samples to retreive for each coordinate pair.
        /// The minimum of 2 will include both endpoints of the supplied path.</param>
        public PathElevationRequest(int sampleCount, List<LatLng> path)
        {
            // Note the argument order: sample count first, then the path. The path list is kept by
            // reference.
            Samples = sampleCount;
            Path = path;
        }

        /// <summary>
        /// Obtain a string in JSON format containing the definition of this PathElevationRequest instance.
        /// </summary>
        /// <returns>A string containing the JSON definition.</returns>
        internal override string ToJson(uint seedToken)
        {
            // Produces JSON such as {"path":[a,b],"samples":2}. The seed token is ignored. Samples
            // is written as given, with no check against the minimum of 2, and a null path throws.
            return
                "{\"path\":[" +
                    string.Join(",", Path.Select(location => location.ToJson(0))) +
                    "],\"samples\":" + Samples +
                "}";
        }
    }
}
