/*
 * Pairs a fare's currency text with an optional numeric amount.
 */
using Calvobex.GoogleMap.GeoData;
namespace Calvobex.GoogleMap.Directions.Results
{
    public class TransitFare
    {
        public string Currency { get; set; }
        public double? Value { get; set; }
    }
}
