using Calvobex.GoogleMap.Exceptions;


namespace Calvobex.GoogleMap.Directions
{
    /// <summary>
    /// Additional information about the steps in the route that are using transit.
    /// </summary>
    public class TransitDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransitDetails"/> class.
        /// </summary>
        /// <param name="arrivalStop">The stop where the arrival will occur.</param>
        /// <param name="arrivalTime">The arrival time for this leg of the journey.</param>
        /// <param name="departureStop">The stop for where the departure will occur.</param>
        /// <param name="departureTime">The departure time for this leg of the journey.</param>
        /// <param name="headsign">The text that appears on a vehicle signage that identify its direction of travel and its route. The text in this element is the same that a passenger would see on the vehicle's electronic display, but it is not localized for the language requested.</param>
        /// <param name="headway">
        /// Specifies the expected time between vehicle departures from the same stop.
        /// It is the time in seconds between two successive departures at the same stop.
        /// For example, with a headway value of 600, you would expect a ten minute wait if you should miss your bus.
        /// </param>
        /// <param name="line">Information about the transit line used in this step.</param>
        /// <param name="numStops">The number of stops in this step.</param>
        /// <param name="tripShortName">
        /// The text that appears in schedules and sign boards to identify a transit trip to passengers.
        /// The text should uniquely identify a trip within a service day.
        /// For Example, "538" for Bus trip from "DADAR TT" to "VASAI".
        /// </param>
        public TransitDetails(TransitStop arrivalStop, Time arrivalTime, TransitStop departureStop, Time departureTime, string headsign, int? headway, TransitLine line, int? numStops, string tripShortName)
        {
            ArrivalStop = arrivalStop;
            ArrivalTime = arrivalTime;
            DepartureStop = departureStop;
            DepartureTime = departureTime;
            Headsign = headsign;
            Headway = headway;
            Line = line;
            NumStops = numStops;
            TripShortName = tripShortName;
        }

        /// <summary>
        /// Parses a transit step. The values array must have at least 18 slots, because index 17 is
        /// read. Every field is optional and becomes null when absent.
        /// </summary>
        internal TransitDetails(string xml, uint iValueStartIndex)
        {
            string endTag = GoogleMapXmlHelper.GetEndTag(iValueStartIndex);
            string[] values = GoogleMapXmlHelper.GetXmlValues(xml, endTag);

            // The slot indexes are not in property order: 0 is arrival stop, 2 arrival time, 5
            // departure stop, 6 departure time, 4 headsign, 9 stop count, 15 headway, 16 line and
            // 17 trip short name. Changing one index silently swaps fields.
            ArrivalStop = values[0] == GoogleMapXmlHelper.INVALID_STRING ? null : new TransitStop(values[0], iValueStartIndex + 2);
            // Nested objects are given depth + 2, so their end tags are computed for the deeper
            // level. Arrival and departure times share the Time parser.
            ArrivalTime = values[2] == GoogleMapXmlHelper.INVALID_STRING ? null : new Time(values[2], iValueStartIndex + 2);
            DepartureStop = values[5] == GoogleMapXmlHelper.INVALID_STRING ? null : new TransitStop(values[5], iValueStartIndex + 2);
            DepartureTime = values[6] == GoogleMapXmlHelper.INVALID_STRING ? null : new Time(values[6], iValueStartIndex + 2);
            Headsign = values[4] == GoogleMapXmlHelper.INVALID_STRING ? null : values[4].ToStringValue();
            // Headway is in seconds; for example, 600 means a ten minute wait. It stays null
            // rather than 0 when missing, so "unknown" differs from "no wait".
            Headway = values[15] == GoogleMapXmlHelper.INVALID_STRING ? (int?)null : values[15].ToInt32Value();
            Line = values[16] == GoogleMapXmlHelper.INVALID_STRING ? null : new TransitLine(values[16], iValueStartIndex + 2);
            // NumStops is null, not zero, when the element is absent.
            NumStops = values[9] == GoogleMapXmlHelper.INVALID_STRING ? (int?)null : values[9].ToInt32Value();
            TripShortName = values[17] == GoogleMapXmlHelper.INVALID_STRING ? null : values[17].ToStringValue();
        }

        /// <summary>
        /// Gets the stop where the arrival will occur.
        /// </summary>
        public TransitStop ArrivalStop { get; set; }
        /// <summary>
        /// Gets the arrival time for this leg of the journey.
        /// </summary>
        public Time ArrivalTime { get; set; }
        /// <summary>
        /// Gets the stop for where the departure will occur.
        /// </summary>
        public TransitStop DepartureStop { get; set; }
        /// <summary>
        /// Gets the departure time for this leg of the journey.
        /// </summary>
        public Time DepartureTime { get; set; }
        /// <summary>
        /// Gets the text that appears on a vehicle signage that identify its direction of travel and its route. The text in this element is the same that a passenger would see on the vehicle's electronic display, but it is not localized for the language requested.
        /// </summary>
        public string Headsign { get; set; }
        /// <summary>
        /// Gets the expected time in seconds between vehicle departures from the same stop.
        /// For example, with a headway value of 600, you would expect a ten minute wait if you should miss your bus.
        /// </summary>
        public int? Headway { get; set; }
        /// <summary>
        /// Information about the transit line used in this step.
        /// </summary>
        public TransitLine Line { get; set; }
        /// <summary>
        /// Gets the number of stops in this step.
        /// </summary>
        public int? NumStops { get; set; }
        /// <summary>
        /// Gets the text that appears in schedules and sign boards to identify a transit trip to passengers. The text should uniquely identify a trip within a service day. For Example, "538" for Bus trip from "DADAR TT" to "VASAI".
        /// </summary>
        public string TripShortName { get; set; }

        /// <summary>
        /// Clears the information of the transit line used in this step.
        /// </summary>
        public void Clear()
        {
            // Only the line holds clearable data. When Line is null the call does nothing.
            Line?.Clear();
        }
    }
}
