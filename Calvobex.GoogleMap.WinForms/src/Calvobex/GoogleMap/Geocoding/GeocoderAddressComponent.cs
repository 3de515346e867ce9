using System.Collections.Generic;

namespace Calvobex.GoogleMap.Geocoding
{
    /// <summary>
    /// Represents a Geocoder address component.
    /// </summary>
    /// <see href="http://code.google.com/apis/maps/documentation/javascript/reference.html#GeocoderAddressComponent"/>
    public class GeocoderAddressComponent
    {
        /// <summary>
        /// The full text description or name of the address component, returned by the <see cref="GeocoderResult"/>.
        /// </summary>
        /// <value>A <c>System.String</c> containing the full text description or name of the address component,
        /// returned by the <see cref="GeocoderResult"/> object.</value>
        public string LongName { get; set; }

        /// <summary>
        /// An abbreviated text name for the address component.
        /// </summary>
        /// <value>A <c>System.String</c> containing an abbreviated name for the address component.</value>
        public string ShortName { get; set; }

        /// <summary>
        /// An array of strings containing the types of the address component.
        /// </summary>
        /// <value>A list containing the strings of address component types.</value>
        public List<string> Types { get; set; }
    }
}
