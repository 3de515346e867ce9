/*
 * Describes a transit line by its names, agencies, link, icon, colours and vehicle, all held as
 * settable properties.
 */
namespace Calvobex.GoogleMap.Directions.Results
{
    using Calvobex.GoogleMap.DisplaySettings;
    using Calvobex.GoogleMap.GeoData;
    using System.Collections.Generic;
    public class TransitLine
    {
        public string Name { get; set; }
        public string ShortName { get; set; }
        /// <summary>
        /// The list starts null and must be assigned before any agency is added.
        /// </summary>
        public List<TransitAgency> TransitAgencyCollection { get; set; }
        public string Url { get; set; }
        public string Icon { get; set; }
        public CalvobexColor Color { get; set; }
        public CalvobexColor TextColor { get; set; }
        public TransitVehicle Vehicle { get; set; }
    }
}
