/*
 * Builds the library's typed Geometry objects from a dynamic, dictionary-like geometry description
 * read through its "type" and "coordinates" keys. The "type" value picks a case, and "coordinates"
 * is walked to the depth that case needs: one coordinate array for a point, a list of them for
 * lines and multi-points, lists of lists for multi-lines and polygons, and three levels for
 * multi-polygons. Geometry collections recurse into this same method for each child. Any error
 * during the build returns null instead of throwing.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.DataLayers.Geometries;
using Calvobex.GoogleMap.GeoData;

internal partial class DataFeatureEventRaiser
	{

        /// <summary>
        /// A null result covers both a type value with no matching case and any lookup, cast or
        /// constructor that throws.
        /// </summary>
        private Geometry RetrieveGeometry(dynamic extendedGeometry)
        {
            Geometry geometry = null;

            try
            {
                // The cast is bound at run time, so a value that cannot convert to the enum throws
                // and lands in the catch below.
                var geometryType = (GeometryTypeOption)extendedGeometry["type"];

                // A type value with no matching case leaves geometry null.
                switch(geometryType)
                {
                    case GeometryTypeOption.Point:

                        var pointCoordinates = extendedGeometry["coordinates"];
                        // Only the first two entries of the coordinate array are read, so extra
                        // entries are ignored; for example [1.5, 2.5, 9] gives Point(1.5, 2.5).
                        geometry = new Point((double)pointCoordinates[0], (double)pointCoordinates[1]);

                        break;

                    case GeometryTypeOption.MultiPoint:

                        var pointCoordinatesSet = new List<Point>();

                        // Each element of "coordinates" is one coordinate array, giving one point.
                        foreach (var coordinates in extendedGeometry["coordinates"])
                        {
                            pointCoordinatesSet.Add(new Point((double)coordinates[0], (double)coordinates[1]));
                        }

                        geometry = new MultiPoint(pointCoordinatesSet);
                        break;

                    case GeometryTypeOption.LineString:

                        var pathPoints = new List<LatLng>();

                        foreach (var coordinates in extendedGeometry["coordinates"])
                        {
                            // Line strings use LatLng rather than Point, still passing entry 0
                            // then entry 1.
                            pathPoints.Add(new LatLng((double)coordinates[0], (double)coordinates[1]));
                        }

                        geometry = new LineString(new Path(pathPoints));
                        break;

                    case GeometryTypeOption.MultiLineString:

                        var lineStrings = new List<LineString>();

                        // Two levels of nesting: the outer list holds one line each, and the inner
                        // list holds that line's vertices.
                        foreach (var coordinatesSet in extendedGeometry["coordinates"])
                        {
                            var pathPointsSet = new List<LatLng>();

                            foreach (var coordinates in coordinatesSet)
                            {
                                pathPointsSet.Add(new LatLng((double)coordinates[0], (double)coordinates[1]));
                            }

                            lineStrings.Add(new LineString(new Path(pathPointsSet)));
                        }

                        geometry = new MultiLineString(lineStrings);
                        break;

                    case GeometryTypeOption.Polygon:

                        var linearRings = new List<LinearRing>();

                        // Each element is one ring of vertices, and the rings keep their input
                        // order.
                        foreach (var ringCoordinates in extendedGeometry["coordinates"])
                        {
                            var polygonPointCoordinatesSet = new List<LatLng>();

                            foreach (var coordinates in ringCoordinates)
                            {
                                polygonPointCoordinatesSet.Add(new LatLng((double)coordinates[0], (double)coordinates[1]));
                            }

                            linearRings.Add(new LinearRing(polygonPointCoordinatesSet));
                        }

                        geometry = new Polygon(linearRings);
                        break;

                    case GeometryTypeOption.MultiPolygon:

                        var polygons = new List<Polygon>();

                        // Three levels of nesting: polygons, then their rings, then each ring's
                        // vertices.
                        foreach (var polygonCoordinates in extendedGeometry["coordinates"])
                        {
                            var polygonRings = new List<LinearRing>();

                            foreach (var ringCoordinates in polygonCoordinates)
                            {
                                var polygonPointCoordinatesSet = new List<LatLng>();

                                foreach (var coordinates in ringCoordinates)
                                {
                                    polygonPointCoordinatesSet.Add(new LatLng((double)coordinates[0], (double)coordinates[1]));
                                }

                                polygonRings.Add(new LinearRing(polygonPointCoordinatesSet));
                            }

                            polygons.Add(new Polygon(polygonRings));
                        }

                        geometry = new MultiPolygon(polygons);
                        break;

                    case GeometryTypeOption.GeometryCollection:

                        var geometriesList = new List<Geometry>();

                        // Here "coordinates" holds whole child geometries, each with its own
                        // "type". The recursive call catches its own errors, so a bad child adds
                        // null to the list instead of failing the whole collection.
                        foreach (var existingGeometry in extendedGeometry["coordinates"])
                        {
                            geometriesList.Add(RetrieveGeometry(existingGeometry));
                        }

                        geometry = new GeometryCollection(geometriesList);
                        break;
                }

            }
            catch
            {
                // Whatever was partly built is discarded, and the caller gets null.
                geometry = null;
            }
            
            return geometry;
        }

		}
