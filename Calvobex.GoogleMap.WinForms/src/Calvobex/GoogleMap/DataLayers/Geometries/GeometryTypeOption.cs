/*
 * Geometry kinds for data-layer features, stored as bytes, Point being zero.
 */
namespace Calvobex.GoogleMap.DataLayers.Geometries
{
    public enum GeometryTypeOption:byte { Point,MultiPoint,LineString,MultiLineString,Polygon,MultiPolygon,GeometryCollection }
}
