namespace Calvobex.GoogleMap.Directions
{
    /// <summary>
    /// Represents the total fare for this entire trip.
    /// </summary>
    public class TransitFare
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransitFare"/> class.
        /// </summary>
        /// <param name="currency">The currency code.</param>
        /// <param name="value">The total fare in units of <paramref name="currency"/>.</param>
        public TransitFare(string currency, double? value)
        {
            Currency = currency;
            Value = value;
        }

        /// <summary>
        /// Parses the fare from its XML fragment at the nesting depth iValueStartIndex.
        /// </summary>
        internal TransitFare(string xml, uint iValueStartIndex)
        {
            string endTag = GoogleMapXmlHelper.GetEndTag(iValueStartIndex);
            string[] values = GoogleMapXmlHelper.GetXmlValues(xml, endTag);

            // Slot 0 is the currency code and slot 2 the amount. The same slot layout is used as
            // in Time and TransitAgency.
            Currency = values[0] == GoogleMapXmlHelper.INVALID_STRING ? null : values[0].ToStringValue();
            // The amount is parsed as double. A missing element gives null, so a free trip (0)
            // stays distinct from an unknown fare.
            Value = values[2] != GoogleMapXmlHelper.INVALID_STRING ? values[2].ToDoubleValue() : (double?)null;
        }

        /// <summary>
        /// Gets the currency code.
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// Gets the total fare in units of <see cref="Currency"/>.
        /// </summary>
        public double? Value { get; set; }
    }
}
