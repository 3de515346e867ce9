using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.JavaScript;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Calvobex.GoogleMap.Directions
{
    /// <summary>
    /// https://developers.google.co.uk/maps/documentation/directions/#DirectionsRequests
    /// </summary>
    public class DirectionsRequest : WebMessage
    {
        private DirectionsPlace destination;
        private DirectionsPlace origin;
        private ETravelMode travelMode;
        private bool? avoidFerries;
        private bool? avoidHighways;
        private bool? avoidTolls;
        private DrivingOptions drivingOptions;
        private string language;
        private bool? optimizeWaypoints;
        private bool? provideRouteAlternatives;
        private string region;
        private TransitOptions transitOptions;
        private EUnitSystem? unitSystem;
        private List<DirectionsWaypoint> waypoints;

        /// <summary>
        /// Destination
        /// </summary>
        public DirectionsPlace Destination
        {
            get { return this.destination; }
            set { this.destination = value; }
        }

        /// <summary>
        /// Origin
        /// </summary>
        public DirectionsPlace Origin
        {
            get { return this.origin; }
            set { this.origin = value; }

        }

        /// <summary>
        /// Travel mode
        /// </summary>
        public ETravelMode TravelMode
        {
            get { return this.travelMode; }
            set { this.travelMode = value; }
        }

        /// <summary>
        /// Specifies whether the API should avoid ferries when calculating the route
        /// </summary>
        public bool? AvoidFerries
        {
            get { return this.avoidFerries; }
            set { this.avoidFerries = value; }
        }

        /// <summary>
        /// Specifies whether the API should avoid highways when calculating the route
        /// </summary>
        public bool? AvoidHighways
        {
            get { return this.avoidHighways; }
            set { this.avoidHighways = value; }
        }

        /// <summary>
        /// Specifies whether the API should avoid toll roads when calculating the route
        /// </summary>
        public bool? AvoidTolls
        {
            get { return this.avoidTolls; }
            set { this.avoidTolls = value; }
        }

        /// <summary>
        /// Driving options
        /// </summary>
        public DrivingOptions DrivingOptions
        {
            get { return this.drivingOptions; }
            set { this.drivingOptions = value; }
        }

        /// <summary>
        /// Language
        /// https://developers.google.co.uk/maps/faq#languagesupport
        /// </summary>
        public string Language
        {
            get { return this.language; }
            private set { this.language = value; }
        }

        /// <summary>
        /// Specifies whether the API should optimize waypoints
        /// </summary>
        public bool? OptimizeWaypoints
        {
            get { return this.optimizeWaypoints; }
            set { this.optimizeWaypoints = value; }
        }

        /// <summary>
        /// Specifies whether the API should offer alternatives to the main route
        /// </summary>
        public bool? ProvideRouteAlternatives
        {
            get { return this.provideRouteAlternatives; }
            set { this.provideRouteAlternatives = value; }
        }

        /// <summary>
        /// Region bias
        /// https://developers.google.co.uk/maps/documentation/directions/#RegionCodes
        /// </summary>
        public string Region
        {
            get { return this.region; }
            set { this.region = value; }
        }

        /// <summary>
        /// Transit options
        /// </summary>
        public TransitOptions TransitOptions
        {
            get { return this.transitOptions; }
            set { this.transitOptions = value; }
        }

        /// <summary>
        /// Unit system to use when displaying distance & duration.
        /// Return result values in a specific unit system. 
        /// If this is not specified, the unit system is inferred from the region of the origin and destination. 
        /// For example, a route between cities in the United States will display distances in miles, 
        /// while a route in France will display distances in kilometres. 
        /// You can override the inferred unit system, which is based on the request's origin, by setting the unitSystem property.
        /// </summary>
        public EUnitSystem? UnitSystem
        {
            get { return this.unitSystem; }
            set { this.unitSystem = value; }
        }

        /// <summary>
        /// Waypoints to include in the route searching calculation
        /// </summary>
        public List<DirectionsWaypoint> Waypoints
        {
            get { return this.waypoints; }
            set { this.waypoints = value; }
        }

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="origin"></param>
        /// <param name="travelMode"></param>
        /// <param name="preferredCultureInResults"></param>
        public DirectionsRequest(
            DirectionsPlace destination,
            DirectionsPlace origin,
            ETravelMode travelMode,
            ECultureType? preferredCultureInResults = null) : base()
        {
            // Only the preferred culture is turned into the Language value here, since its setter
            // is private; every optional option starts as null, which leaves its query parameter
            // out of the string.
            this.Destination = destination;
            this.Origin = origin;
            this.TravelMode = travelMode;
            this.AvoidHighways = null;
            this.AvoidTolls = null;
            this.AvoidFerries = null;
            this.DrivingOptions = null;
            this.Language = preferredCultureInResults == null ? null : CultureConventions.GetLanguageCode(preferredCultureInResults.Value);
            this.OptimizeWaypoints = null;
            this.Region = null;
            this.ProvideRouteAlternatives = null;
            this.TransitOptions = null;
            this.Waypoints = null;
            this.UnitSystem = null;
        }

        /// <summary>
        /// Constructs a string representation of instance for use in building static URIs
        /// </summary>
        /// <param name="preferredFeatureLayerCulture"></param>
        /// <returns></returns>
        internal override string ToJson(
            uint preferredFeatureLayerCulture)
        {
            // Builds a query string of the form
            // "origin=...&destination=...&sensor=false&mode=driving...", with every value
            // formatted using the invariant culture.
            var stringBuilder = new StringBuilder();
            // required parameters
            stringBuilder.AppendFormat(
                CultureInfo.InvariantCulture,
                "origin={0}&destination={1}&sensor={2}",
                this.Origin.ToJson(preferredFeatureLayerCulture),
                this.Destination.ToJson(preferredFeatureLayerCulture),
                "false"
            );
            // The mode name is the lower-cased enum member name, so renaming an ETravelMode member
            // changes what is sent.
            stringBuilder.AppendFormat(
                CultureInfo.InvariantCulture,
                "&mode={0}",
                this.TravelMode.ToString().ToLower()
            );
            // optional parameters
            var avoid = new List<string>();
            if (this.AvoidHighways.HasValue && this.AvoidHighways.Value)
            {
                // The active avoid flags are joined by pipes into a single "avoid" parameter.
                avoid.Add("highways");
            }
            if (this.AvoidTolls.HasValue && this.AvoidTolls.Value)
            {
                avoid.Add("tolls");
            }
            if (this.AvoidFerries.HasValue && this.AvoidFerries.Value)
            {
                avoid.Add("ferries");
            }
            if (avoid.Count > 0)
            {
                stringBuilder.Append("&avoid=" + string.Join("|", avoid));
            }
            // A non-null DrivingOptions always writes the "drivingOptions=" key, even when both
            // the departure time and the traffic model are missing, in which case the value is
            // empty.
            if (this.DrivingOptions != null)
            {
                stringBuilder.Append("&drivingOptions=");
                // The departure time is sent as Unix seconds through ToUnixTime, after converting
                // the DateTime to a DateTimeOffset.
                stringBuilder.Append(this.DrivingOptions.DepartureTime.ToUnixTime().ToString());
                if (this.DrivingOptions.TrafficModel != null)
                {
                    if (this.DrivingOptions.TrafficModel != null)
                    {
                        // The pipe separates the departure time from the traffic model, and it is
                        // still written when the departure time is empty, which gives
                        // "drivingOptions=|n".
                        stringBuilder.Append("|");
                    }
                    // The traffic model is sent as its numeric enum value, not as its name.
                    stringBuilder.AppendFormat(
                        CultureInfo.InvariantCulture,
                        "{0}",
                        ((uint)this.DrivingOptions.TrafficModel.Value).ToString()
                    );
                }
            }
            if (string.IsNullOrWhiteSpace(this.Language) == false)
            {
                stringBuilder.AppendFormat(
                    CultureInfo.InvariantCulture,
                    "&language={0}",
                    this.Language
                );
            }
            // Transit options are written only when the travel mode is Transit; for any other mode
            // they are ignored even when they are set.
            if (this.TravelMode == ETravelMode.Transit && this.TransitOptions != null)
            {
                if (this.TransitOptions.ArrivalTime.HasValue)
                {
                    stringBuilder.AppendFormat(
                        CultureInfo.InvariantCulture,
                        "&arrival_time={0}",
                        this.TransitOptions.ArrivalTime.Value.ToUnixTime().ToString()
                    );
                }
                if (this.TransitOptions.DepartureTime.HasValue)
                {
                    stringBuilder.AppendFormat(
                        CultureInfo.InvariantCulture,
                        "&departure_time={0}",
                        this.TransitOptions.DepartureTime.Value.ToUnixTime().ToString()
                    );
                }
                // A non-null but empty Mode list still writes "&transit_mode=" with nothing after
                // it; the values are lower-cased enum names joined by pipes, for example
                // "bus|rail".
                if (this.TransitOptions.Modes != null)
                {
                    stringBuilder.Append("&transit_mode=");
                    for(int i = 0; i < this.TransitOptions.Modes.Count; i++)
                    {
                        stringBuilder.Append(this.TransitOptions.Modes[i].ToString().ToLower());
                        if (i < this.TransitOptions.Modes.Count - 1)
                        {
                            stringBuilder.Append("|");
                        }
                    }
                }
                // Routing preferences follow the same rule as the modes: the list is joined by
                // pipes, and an empty list leaves the key with no value.
                if (this.TransitOptions.RoutingPreference != null)
                {
                    stringBuilder.Append("&transit_routing_preference=");
                    stringBuilder.Append(this.TransitOptions.RoutingPreference.Value.ToString().ToLower());
                }
            }
            // Boolean options are written only when they are true; false and null both leave the
            // parameter out.
            if (this.OptimizeWaypoints.HasValue && this.OptimizeWaypoints.Value)
            {
                stringBuilder.Append("&optimize=true");
            }
            if (string.IsNullOrWhiteSpace(this.Region) == false)
            {
                stringBuilder.AppendFormat(
                    CultureInfo.InvariantCulture,
                    "&region={0}",
                    this.Region
                );
            }
            if (this.ProvideRouteAlternatives.HasValue && this.ProvideRouteAlternatives.Value)
            {
                stringBuilder.Append("&alternatives=true");
            }
            // Each waypoint formats itself through the same culture value, and the waypoints are
            // joined by pipes in list order; an empty list gives "&waypoints=" with nothing after
            // it.
            if (this.Waypoints != null)
            {
                stringBuilder.Append("&waypoints=");
                for (int i = 0; i < this.Waypoints.Count; i++)
                {
                    stringBuilder.Append(
                    this.Waypoints[i].ToJson(preferredFeatureLayerCulture));
                    if (i < this.Waypoints.Count - 1)
                    {
                        stringBuilder.Append("|");
                    }
                }
            }
            // The unit system is sent as the lower-cased enum member name.
            if (this.UnitSystem.HasValue)
            {
                stringBuilder.AppendFormat(
                    CultureInfo.InvariantCulture,
                    "&units={0}",
                    this.UnitSystem.Value.ToString().ToLower()
                );
            }
            // done
            return stringBuilder.ToString();
        }
    }
}
