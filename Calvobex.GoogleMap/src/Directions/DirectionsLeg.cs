/*
 * Stores one leg of a directions route: its start and end addresses and locations, its steps, its
 * via waypoints, and optional timing, distance and duration values. The public constructor assigns
 * every value as given. The internal constructor splits a JSON fragment into tokens indexed by
 * Fields and builds each property only when its token is not Parser.empty_Data; otherwise the
 * property stays null. Nested objects such as Time, Distance, Duration and the step list are
 * parsed from their own token with count + 1, while the locations and via waypoints are parsed
 * without it. Clear resets every property to null.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Directions
{
    public partial class DirectionsLeg
    {
        public DirectionsLeg(
            string endAddress,
            LatLng endLocation,
            string startAddress,
            LatLng startLocation,
            List<DirectionsStep> steps,
            List<LatLng> viaWaypoints,
            Time arrivalTime,
            Time departureTime,
            Distance distance,
            Duration duration,
            Duration durationInTraffic)
        {
            this.EndAddress = endAddress;
            this.EndLocation = endLocation;
            this.StartAddress = startAddress;
            this.StartLocation = startLocation;
            this.Steps = steps;
            this.ViaWaypoints = viaWaypoints;

            this.ArrivalTime = arrivalTime;
            this.DepartureTime = departureTime;
            this.Distance = distance;
            this.Duration = duration;
            this.DurationInTraffic = durationInTraffic;
        }

        /// <summary>
        /// count goes to Parser.GetPrivateObject to tokenise this leg, and count + 1 goes to every
        /// nested parse that takes a count argument. For example, a leg parsed with count 2 builds
        /// its steps, times, distance and durations with 3.
        /// </summary>
        internal DirectionsLeg(string json, uint count)
        {
            // Every branch below indexes this token array by a Fields value and compares it with
            // Parser.empty_Data, so a field missing from the JSON ends up null rather than causing
            // a failed parse.
            string[] array = Parser.GetTokens(json, Parser.GetPrivateObject(count));
            if (array[(int)Fields.end_address] != Parser.empty_Data)
            {
                this.EndAddress = Parser.GetString(array[(int)Fields.end_address]);
            }
            else
            {
                this.EndAddress = null;
            }

            if (array[(int)Fields.end_location] != Parser.empty_Data)
            {
                // The location is built straight from its token, with no count argument, unlike
                // the nested objects further down.
                this.EndLocation = new LatLng(array[(int)Fields.end_location]);
            }
            else
            {
                this.EndLocation = null;
            }

            if (array[(int)Fields.start_address] != Parser.empty_Data)
            {
                this.StartAddress = Parser.GetString(array[(int)Fields.start_address]);
            }
            else
            {
                this.StartAddress = null;
            }

            if (array[(int)Fields.start_location] != Parser.empty_Data)
            {
                this.StartLocation = new LatLng(array[(int)Fields.start_location]);
            }
            else
            {
                this.StartLocation = null;
            }

            if (array[(int)Fields.steps] != Parser.empty_Data)
            {
                this.Steps = new List<DirectionsStep>();
                // Parser.GetArray fills the freshly created list in place from the steps token,
                // using count + 1 for the nested step objects.
                Parser.GetArray(this.Steps, array[(int)Fields.steps], count + 1u);
            }
            else
            {
                this.Steps = null;
            }

            if (array[(int)Fields.via_waypoints] != Parser.empty_Data)
            {
                this.ViaWaypoints = new List<LatLng>();
                // Unlike the steps list, the via-waypoint list is filled without a count argument.
                Parser.GetArray_LatLng(this.ViaWaypoints, array[(int)Fields.via_waypoints]);
            }
            else
            {
                this.ViaWaypoints = null;
            }

            if (array[(int)Fields.arrival_time] != Parser.empty_Data)
            {
                // Arrival and departure times are parsed only when their tokens are present;
                // otherwise they are set to null.
                this.ArrivalTime = new Time(array[(int)Fields.arrival_time], count + 1u);
            }
            else
            {
                this.ArrivalTime = null;
            }

            if (array[(int)Fields.departure_time] != Parser.empty_Data)
            {
                this.DepartureTime = new Time(array[(int)Fields.departure_time], count + 1u);
            }
            else
            {
                this.DepartureTime = null;
            }

            if (array[(int)Fields.distance] != Parser.empty_Data)
            {
                this.Distance = new Distance(array[(int)Fields.distance], count + 1u);
            }
            else
            {
                this.Distance = null;
            }

            if (array[(int)Fields.duration] != Parser.empty_Data)
            {
                this.Duration = new Duration(array[(int)Fields.duration], count + 1u);
            }
            else
            {
                this.Duration = null;
            }

            // Traffic duration is a separate Duration from the plain duration above and is null
            // whenever its token is absent.
            if (array[(int)Fields.duration_in_traffic] != Parser.empty_Data)
            {
                this.DurationInTraffic = new Duration(array[(int)Fields.duration_in_traffic], count + 1u);
            }
            else
            {
                this.DurationInTraffic = null;
            }
        }

        public string EndAddress { get; set; }

        public LatLng EndLocation { get; set; }

        public string StartAddress { get; set; }

        public LatLng StartLocation { get; set; }

        public List<DirectionsStep> Steps { get; set; }

        public List<LatLng> ViaWaypoints { get; set; }

        /// <summary>
        /// Specifies the predicted time of arrival at point B. This arrival_time is calculated by the Directions API and is only returned on transit directions.
        /// </summary>
        public Time ArrivalTime { get; set; }

        /// <summary>
        /// Specifies the predicted time of departure from point A. This departure_time is calculated by the Directions API and is only returned on transit directions.
        /// </summary>
        public Time DepartureTime { get; set; }

        /// <summary>
        /// Specifies the total distance of this route leg.
        /// </summary>
        public Distance Distance { get; set; }

        /// <summary>
        /// Specifies the total duration of this leg.
        /// </summary>
        public Duration Duration { get; set; }

        /// <summary>
        /// Specifies the duration of this leg, taking into account current traffic conditions.
        /// </summary>
        public Duration DurationInTraffic { get; set; }

        //=====================================================================

        /// <summary>
        /// Releases all resources used by this DirectionsLeg.
        /// </summary>
        public void Clear()
        {
            this.EndAddress = null;
            this.EndLocation = null;
            this.StartAddress = null;
            this.StartLocation = null;
            // Each list is emptied before its reference is dropped, so any other holder of the
            // same list also sees it empty.
            if (null != this.Steps)
            {
                this.Steps.Clear();
                this.Steps = null;
            }
            if (null != this.ViaWaypoints)
            {
                this.ViaWaypoints.Clear();
                this.ViaWaypoints = null;
            }
            // The timing, distance and duration objects are only dereferenced here, not cleared.
            this.ArrivalTime = null;
            this.DepartureTime = null;
            this.Distance = null;
            this.Duration = null;
            this.DurationInTraffic = null;
        }
    }
}
