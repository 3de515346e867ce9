/*
 * Describes one geocoded waypoint of a directions result: whether it was a partial match, its
 * place ID and its type strings.
 */
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Directions.Results
{
    public class DirectionsGeocodedWaypoint
    {
        #region  ### Public Property Fields ###

        public bool? PartialMatch { get; set; }

        public string PlaceId { get; set; }

        public List<string> TypeCollection { get; set; }

        #endregion  ### Public Property Fields ###
    }
}
