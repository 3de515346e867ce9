/*
 * Names a transit stop and holds its map location.
 */
namespace Calvobex.GoogleMap.Directions.Results
{
    using Calvobex.GoogleMap.GeoData;
    public class TransitStop
    {
        public string Name { get; set; }
        public LatLng Location { get; set; }
    }
}
