using System;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Elevations
{
    /// <summary>
    /// Holds the information returned about an elevation location.
    /// </summary>
    public class ElevationResult
    {
        /// <summary>
        /// The elevation in meters.
        /// </summary>
        public double? Elevation { get; set; }

        /// <summary>
        /// The geographic loacation requested.
        /// </summary>
        public LatLng Location { get; set; }

        /// <summary>
        /// The distance between the sampled locations of the elevation request.
        /// </summary>
        /// <remarks>
        /// This will always be populated when the ElevationResult has been returned for a Path Elevation request
        /// and will be null when it is for a Location Elevation request.
        /// </remarks>
        public double? Resolution { get; set; }

        #region Constructors

        /// <summary>
        /// Create a new ElevationResult instance.
        /// </summary>
        /// <param name="elevation">The elevation in meters.</param>
        /// <param name="resolution">The distance between the sampled locations.</param>
        /// <param name="location">The geographic location requested.</param>
        public ElevationResult(double elevation, double resolution, LatLng location)
        {
            // This constructor always sets Resolution, so values built here never have the null
            // resolution of a location request.
            Elevation = elevation;
            Resolution = resolution;
            Location = location;
        }

        /// <summary>
        /// Initialize an ElevationResult instance using a JSON string from the Maps API service.
        /// </summary>
        /// <param name="src">The JSON string containing the ElevationResult definition.</param>
        /// <param name="seedToken">The token used to obtain the value delimiter.</param>
        internal ElevationResult(string src, uint seedToken)
        {
            // The delimiter depends on the seed token, so the same token must be used here as when
            // the service encoded the values; otherwise the split yields the wrong fields.
            var javaScript = JsonValueParser.GetDelimiter(seedToken);
            // Fields are positional: index 0 is the elevation, 2 the resolution and 5 the
            // location. Fewer than six parts throws an index error.
            var values = JsonValueParser.Split(src, javaScript);

            // A field equal to the parser's null marker becomes null rather than failing to parse,
            // so location-only results can carry no resolution.
            Elevation = (values[0] == JsonValueParser.NullValue ?  (double?)null : JsonValueParser.ParseDouble(values[0]));
            Resolution = (values[2] == JsonValueParser.NullValue ?  (double?)null : JsonValueParser.ParseDouble(values[2]));
            Location = (values[5] == JsonValueParser.NullValue ?  null : new LatLng(values[5]));
        }
        #endregion
    }
}
