using System;


namespace Calvobex.GoogleMap.Directions
{
    /// <summary>
    /// Information about the time of this stop if the step is a transit step.
    /// </summary>
    public class Time
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Time"/> class.
        /// </summary>
        /// <param name="text">The formatted time String in the local time for the given timezone (e.g. "6:00 pm").</param>
        /// <param name="timeZone">The IANA timezone ID, as defined by the IANA time zone database (https://www.iana.org/time-zones/). Some examples are "America/New_York" or "Australia/Sydney".</param>
        /// <param name="value">
        /// The time specified as a DateTime object with UTC as the Kind.
        /// In most Google Map Web Service responses, the timezones were returned as positive or negative integers.
        /// To avoid losing the seconds value, we cannot use DateTimeOffset to store the value (or string as is).
        /// </param>
        public Time(string text, string timeZone, DateTime? value)
        {
            Text = text;
            TimeZone = timeZone;
            Value = value;
        }

        /// <summary>
        /// Parses one time element from its XML fragment. iValueStartIndex is the nesting depth and
        /// picks the end tag that bounds this fragment's values.
        /// </summary>
        internal Time(string xml, uint iValueStartIndex)
        {
            // The end tag depends on the depth, so the same parser works for arrival and departure
            // times nested inside a transit step.
            string endTag = GoogleMapXmlHelper.GetEndTag(iValueStartIndex);
            string[] values = GoogleMapXmlHelper.GetXmlValues(xml, endTag);

            // Each field is looked up by a fixed slot in the array GetXmlValues returns for this
            // nesting level: slot 0 is the text, 2 the time zone and 5 the value. Reordering the
            // slots would read the wrong element.
            Text = values[0] == GoogleMapXmlHelper.INVALID_STRING ? null : values[0].ToStringValue();
            TimeZone = values[2] == GoogleMapXmlHelper.INVALID_STRING ? null : values[2].ToStringValue();
            // The value is parsed through ToIsoDateTimeString into a DateTime. A missing element
            // leaves Value null rather than DateTime.MinValue, so callers can tell "no time given"
            // from a real time.
            Value = values[5] != GoogleMapXmlHelper.INVALID_STRING ? values[5].ToIsoDateTimeString() : (DateTime?)null;
        }

        /// <summary>
        /// Gets the formatted time String in the local time for the given timezone (e.g. "6:00 pm").
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Get the IANA timezone ID, as defined by the IANA time zone database (https://www.iana.org/time-zones/). Some examples are "America/New_York" or "Australia/Sydney".
        /// </summary>
        public string TimeZone { get; set; }
        /// <summary>
        /// Gets the time specified as a DateTime object with UTC as the Kind.
        /// In most Google Map Web Service responses, the timezones were returned as positive or negative integers.
        /// To avoid losing the seconds value, we cannot use DateTimeOffset to store the value (or string as is).
        /// </summary>
        public DateTime? Value { get; set; }
    }
}
