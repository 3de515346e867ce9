/*
 * Holds the routes, available travel modes and geocoded waypoints of a directions response. The
 * public constructor takes the three lists directly. The internal constructor splits a delimited
 * string into partitions and builds each list from a fixed index: routes from 0, travel modes from
 * 2 and geocoded waypoints from 5. A partition equal to JsonParser.Null leaves its property null
 * rather than an empty list. Clear empties whichever lists exist.
 */
using Calvobex.GoogleMap.Exceptions;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Directions
{
    /// <summary>
    /// Results returned as a result of a directions request
    /// </summary>
    public class DirectionsResult
    {
        private List<DirectionsRoute> routes;
        private List<ETravelMode> availableTravelModes;
        private List<DirectionsGeocodedWaypoint> geocodedWaypoints;

        /// <summary>
        /// Routes
        /// </summary>
        public List<DirectionsRoute> Routes
        {
            get { return this.routes; }
            set { this.routes = value; }
        }

        /// <summary>
        /// AvailableTravelModes
        /// </summary>
        public List<ETravelMode> AvailableTravelModes
        {
            get { return this.availableTravelModes; }
            set { this.availableTravelModes = value; }
        }

        /// <summary>
        /// GeocodedWaypoints
        /// </summary>
        public List<DirectionsGeocodedWaypoint> GeocodedWaypoints
        {
            get { return this.geocodedWaypoints; }
            set { this.geocodedWaypoints = value; }
        }

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="routes"></param>
        /// <param name="availableTravelModes"></param>
        /// <param name="geocodedWaypoints"></param>
        public DirectionsResult(
            List<DirectionsRoute> routes,
            List<ETravelMode> availableTravelModes,
            List<DirectionsGeocodedWaypoint> geocodedWaypoints)
        {
            // The given list references are stored as they are, so later changes by the caller
            // show through these properties, and Clear empties the caller's lists.
            this.Routes = routes;
            this.AvailableTravelModes = availableTravelModes;
            this.GeocodedWaypoints = geocodedWaypoints;
        }

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="json"></param>
        /// <param name="preferredFeatureLayerCulture"></param>
        internal DirectionsResult(
            string json,
            uint preferredFeatureLayerCulture)
        {
            // The delimiter depends on preferredFeatureLayerCulture, and the split must yield at
            // least six partitions or the index 5 lookup below fails.
            var delimiter =
                JsonParser.GetDelimiter(preferredFeatureLayerCulture);
            // parse
            var rawPartitions =
                JsonParser.Split(json, delimiter);
            // first set of values
            if (rawPartitions[0] == JsonParser.Null)
            {
                // Null here means the input partition was the Null marker, which differs from an
                // empty route list, so callers must check for null before iterating.
                this.Routes = null;
            }
            else
            {
                this.Routes = new List<DirectionsRoute>();
                // ParseRoutes fills the list passed in, and the nested parse gets
                // preferredFeatureLayerCulture plus 2, as the other two partitions do.
                JsonParser.ParseRoutes(
                    this.Routes,
                    rawPartitions[0],
                    preferredFeatureLayerCulture + (uint)2);
            }
            // second set of values
            if (rawPartitions[2] == JsonParser.Null)
            {
                this.AvailableTravelModes = null;
            }
            else
            {
                this.AvailableTravelModes = new List<ETravelMode>();
                var temporary = new List<string>();
                // Travel modes are first parsed as plain strings, then each string is mapped
                // through GetTravelMode in the same order.
                JsonParser.ParseStrings(
                    temporary,
                    rawPartitions[2],
                    preferredFeatureLayerCulture + (uint)2);
                foreach (var nextItem in temporary)
                {
                    this.AvailableTravelModes.Add(nextItem.GetTravelMode());
                }
            }
            // third set of values
            if (rawPartitions[5] == JsonParser.Null)
            {
                this.GeocodedWaypoints = null;
            }
            else
            {
                this.GeocodedWaypoints = new List<DirectionsGeocodedWaypoint>();
                JsonParser.ParseGeocodedWaypoints(
                    this.GeocodedWaypoints,
                    rawPartitions[5],
                    preferredFeatureLayerCulture + (uint)2);
            }
        }

        /// <summary>
        /// Clears instance
        /// </summary>
        public void Clear()
        {
            // The null-conditional calls skip any list left null by the JSON constructor, so Clear
            // never throws on those and leaves them null.
            this.Routes?.Clear();
            this.AvailableTravelModes?.Clear();
            this.GeocodedWaypoints?.Clear();
        }
    }
}
