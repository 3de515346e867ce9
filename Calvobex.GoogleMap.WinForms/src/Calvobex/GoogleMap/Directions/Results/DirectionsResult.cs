/*
 * Top-level directions result that pairs the geocoded waypoint list with the route list; both
 * lists are null until assigned.
 */
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Directions.Results
{
    public class DirectionsResult
    {
        #region  ### Public Property Fields ###

        public List<DirectionsGeocodedWaypoint> GeocodedWaypointsCollection { get; set; }

        public List<DirectionsRoute> RouteCollection { get; set; }

        #endregion  ### Public Property Fields ###
    }
}
