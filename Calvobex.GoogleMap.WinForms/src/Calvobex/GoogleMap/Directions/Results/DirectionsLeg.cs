/*
 * Holds one leg of a route: arrival and departure times, distance, duration with and without
 * traffic, start and end addresses and coordinates, its steps and its via waypoints.
 */
using Calvobex.GoogleMap.GeoData;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Directions.Results
{
    public class DirectionsLeg
    {
        #region  ### Public Property Fields ###
        /// <summary>
        /// Both time properties use DirectionsDateTime, which keeps text, zone and value together.
        /// </summary>
        public DirectionsDateTime ArrivalTime { get; set; }

        public DirectionsDateTime DepartureTime { get; set; }

        public Distance Distance { get; set; }

        public Duration Duration { get; set; }

        public Duration DurationInTraffic { get; set; }

        public string EndAddress { get; set; }

        public LatLng EndLocation { get; set; }

        public string StartAddress { get; set; }

        public LatLng StartLocation { get; set; }

        public List<DirectionsStep> StepCollection { get; set; }

        public List<LatLng> ViaWayPointCollection { get; set; }
        #endregion  ### Public Property Fields ###
    }
}
