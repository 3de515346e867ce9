namespace Calvobex.GoogleMap.Directions.Results
{
    using Calvobex.GoogleMap.GeoData;
    using System.Collections.Generic;
    public class DirectionsRoute
    {
        public LatLngBounds Bounds { get; set; }
        public string Copyrights { get; set; }
        public TransitFare Fare { get; set; }
        public List<DirectionsLeg> LegCollection { get; set; }
        public List<LatLng> OverviewPathCollection { get; set; }
        public string OverviewPolyline { get; set; }
        public List<string> WarningCollection { get; set; }
        public List<int> WaypointOrderCollection { get; set; }
        /// <summary>
        /// Leaves every property at its default, so each list stays null until assigned.
        /// </summary>
        public DirectionsRoute() { }
        }
}
