using System.Diagnostics.CodeAnalysis;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Geocoding
{
    /// <summary>
    /// Geographic geometry information.
    /// </summary>
    /// <see href="http://code.google.com/intl/en/apis/maps/documentation/geocoding/"/>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Bounds", 
        Justification = "Matches naming used by existing mapping API where possible.")]
    public class GeocoderGeometry
    {
        /// <summary>
        /// Stores the recommended viewport for displaying the returned result, specified as two latitude and longitude values
        /// defining the southwest and northeast corner of the viewport bounding box.
        /// </summary>
        /// <value>A <see cref="LatLngBounds"/> instance defining the viewport bounding box.</value>
        public LatLngBounds Bounds { get; set; }

        /// <summary>
        /// Stores the <b>center</b> of the location.
        /// </summary>
        /// <value>A <see cref="LatLng"/> object containing the latitude and longitude of the <b>center</b> of the location.</value>
        public LatLng Location { get; set; }

        /// <summary>
        /// Stores the location type object  indicating how accurately the returned geocode maps to the address geocoded.
        /// </summary>
        /// <value>A <see cref="GeocoderLocationOption"/> value that represents how accurately the resulting geocode maps to the geocoded address.</value>
        public GeocoderLocationOption? LocationType { get; set; }

        /// <summary>
        /// Stores the preferred portion of the map in which to display this result.
        /// </summary>
        /// <value>A <see cref="LatLngBounds"/> instance defining the viewport bounding box.</value>
        public LatLngBounds Viewport { get; set; }
    }
}
