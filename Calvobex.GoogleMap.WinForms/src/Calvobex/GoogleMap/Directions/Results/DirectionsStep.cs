/*
 * Describes one step of directions as settable properties. A step can hold its own nested steps,
 * and every value starts unset.
 */
namespace Calvobex.GoogleMap.Directions.Results
{
    using Calvobex.GoogleMap.GeoData;
    using System.Collections.Generic;
    public class DirectionsStep
    {
        public Distance Distance { get; set; }
        public Duration Duration { get; set; }
        public LatLng EndLocation { get; set; }
        public string Instructions { get; set; }
        public List<LatLng> Path { get; set; }
        public LatLng StartLocation { get; set; }
        /// <summary>
        /// The list holds the same type, so steps can nest to any depth.
        /// </summary>
        public List<DirectionsStep> StepCollection { get; set; }
        public TransitDetails Transit { get; set; }
        public TravelModeOption? TravelMode { get; set; }
        }
}
