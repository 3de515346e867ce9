/*
 * Four geocoder location types, with RoofTop as value zero and so the default.
 */
namespace Calvobex.GoogleMap.Geocodings {
    public enum EGeocoderLocationType {
        RoofTop,
        RangeInterpolated,
        GeometricCenter,
        Approximate
    }
}
