/*
 * Groups the transit facts of a step: the stops and times at both ends, the head sign, the line,
 * the headway and the stop count.
 */
namespace Calvobex.GoogleMap.Directions.Results
{
    using Calvobex.GoogleMap.GeoData;

    public class TransitDetails
    {
        public TransitStop ArrivalStop { get; set; }
        public TransitStop DepartureStop { get; set; }
        public DirectionsDateTime ArrivalTime { get; set; }
        public DirectionsDateTime DepartureTime { get; set; }
        public string HeadSign { get; set; }
        /// <summary>
        /// Null means no headway was set.
        /// </summary>
        public int? HeadWay { get; set; }
        public TransitLine Line { get; set; }
        public int? NumberOfStops { get; set; }
    }
}
