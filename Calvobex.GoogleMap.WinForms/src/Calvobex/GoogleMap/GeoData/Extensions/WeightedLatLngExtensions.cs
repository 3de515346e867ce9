using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.GeoData.Extensions
{
    /// <summary>
    /// <see cref="WeightedLatLng"/> type extensions with various helper methods.
    /// </summary>
    public static class WeightedLatLngExtensions
    {
        /// <summary>
        /// Copies the properties of one <see cref="WeightedLatLng"/> instance in a destination <see cref="WeightedLatLng"/> instance.
        /// </summary>
        /// <param name="weightedLatLng">Destination instance.</param>
        /// <param name="other">Source instance.</param>
        public static void CopyFrom(this WeightedLatLng weightedLatLng, WeightedLatLng other)
        {
            if (other == null)
            {
                return;
            }

            weightedLatLng.Lat = other.Lat;
            weightedLatLng.Lng = other.Lng;
            weightedLatLng.Weight = other.Weight;
        }
    }
}
