/*
 * Pairs a duration's display text with an optional numeric value.
 */
using Calvobex.GoogleMap.GeoData;
namespace Calvobex.GoogleMap.Directions.Results
{
    public class Duration
    {
        public string Text { get; set; }
        public double? Value { get; set; }
    }
}
