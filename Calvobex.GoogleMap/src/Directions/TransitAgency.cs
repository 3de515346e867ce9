namespace Calvobex.GoogleMap.Directions
{
    /// <summary>
    /// The transit agency operating the line.
    /// </summary>
    public class TransitAgency
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransitAgency"/> class.
        /// </summary>
        /// <param name="name">The name of the transit agency.</param>
        /// <param name="phone">The phone number of the transit agency.</param>
        /// <param name="url">The URL for the transit agency.</param>
        public TransitAgency(string name, string phone, string url)
        {
            Name = name;
            Phone = phone;
            Url = url;
        }

        /// <summary>
        /// Parses the agency from its XML fragment at the nesting depth given by iValueStartIndex.
        /// Each property is null when its element is absent.
        /// </summary>
        internal TransitAgency(string xml, uint iValueStartIndex)
        {
            string endTag = GoogleMapXmlHelper.GetEndTag(iValueStartIndex);
            string[] values = GoogleMapXmlHelper.GetXmlValues(xml, endTag);

            // The slots match those used by Time: 0, 2 and 5. Here they map to name, phone and
            // URL. A missing element gives null instead of the INVALID_STRING marker.
            Name = values[0] == GoogleMapXmlHelper.INVALID_STRING ? null : values[0].ToStringValue();
            Phone = values[2] == GoogleMapXmlHelper.INVALID_STRING ? null : values[2].ToStringValue();
            Url = values[5] == GoogleMapXmlHelper.INVALID_STRING ? null : values[5].ToStringValue();
        }

        /// <summary>
        /// Gets the name of the transit agency.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets the phone number of the transit agency.
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// Gets the URL for the transit agency.
        /// </summary>
        public string Url { get; set; }
    }
}
