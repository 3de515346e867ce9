using System.Collections.Generic;
using System.Linq;
using Calvobex.GoogleMap.JavaScript;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Elevations
{
    /// <summary>
    /// Defines an elevation request in terms of a collection of one or more geographic locations to perform elevation 
    /// lookups on.
    /// </summary>
    public class LocationElevationRequest : WebMessage
    {
        /// <summary>
        /// The locations to get the elevation for.
        /// </summary>
        public List<LatLng> Locations { get; private set; }

        /// <summary>
        /// Create a new Location-based ElevationRequest instance.
        /// <para>This type of request will return an elevation for each of the positions described.</para>
        /// </summary>
        /// <param name="locations">Collection of latitude/longitude values to obtain elevation locations for.</param>
        public LocationElevationRequest(List<LatLng> locations)
        {
            // The list is kept by reference, so later changes by the caller show up in the next
            // serialized request.
            Locations = locations;
        }

        /// <summary>
        /// Obtain a string in JSON format containing the definition of this LocationElevationRequest instance.
        /// </summary>
        /// <returns>A string containing the JSON definition.</returns>
        internal override string ToJson(uint seedToken)
        {
            // The seed token is ignored; the output is plain JSON such as {"locations":[a,b]} with
            // each point written by its own ToJson. An empty list gives {"locations":[]}, and a
            // null list throws.
            return
                "{\"locations\":[" +
                string.Join(",", Locations.Select(location => location.ToJson(0))) +
                "]}";
        }
    }
}
