/*
 * Names the seven shape kinds, from single points to mixed geometry collections.
 */
namespace Calvobex.GoogleMap.Data {
    public enum EGeometryType {
        Point,
        MultiPoint,
        LineString,
        MultiLineString,
        Polygon,
        MultiPolygon,
        GeometryCollection
    }
}
