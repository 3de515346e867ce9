/*
 * Holds a transit agency's name, web address and phone number as text.
 */
using Calvobex.GoogleMap.GeoData;
namespace Calvobex.GoogleMap.Directions.Results
{
    public class TransitAgency
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Phone { get; set; }
    }
}
