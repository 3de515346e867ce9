/*
 * Geocoder location precision kinds, RoofTop at zero through Approximate at three.
 */
namespace Calvobex.GoogleMap.Geocoding
{
    public enum GeocoderLocationOption
    {
        RoofTop,
        RangeInterpolated,
        GeometricCenter,
        Approximate,
    }
}
