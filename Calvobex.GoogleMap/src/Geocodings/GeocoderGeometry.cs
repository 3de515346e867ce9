/*
 * Holds the geometry of a geocoder result: a point, its location type and two bounding boxes, any
 * of which may be null. Callers can build it directly, or it is built internally from a JSON
 * fragment whose four properties are read by position, with each nested object parsed one depth
 * level deeper.
 */
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Geocodings
{
    public class GeocoderGeometry
    {
        private LatLng location;
        private EGeocoderLocationType? locationType;
        private LatLngBounds viewport;
        private LatLngBounds bounds;

        public LatLng Location
        {
            get { return this.location; }
            set { this.location = value; }
        }

        public EGeocoderLocationType? LocationType
        {
            get { return this.locationType; }
            set { this.locationType = value; }
        }

        public LatLngBounds Viewport
        {
            get { return this.viewport; }
            set { this.viewport = value; }
        }

        public LatLngBounds Bounds
        {
            get { return this.bounds; }
            set { this.bounds = value; }
        }

        /// <summary>
        /// Bounds is optional and defaults to null; the other three arguments are stored as given,
        /// null included.
        /// </summary>
        public GeocoderGeometry(
            LatLng location, EGeocoderLocationType? locationType,
            LatLngBounds viewport, LatLngBounds bounds = null)
        {
            this.Location = location;
            this.LocationType = locationType;
            this.Viewport = viewport;
            this.Bounds = bounds;
        }

        internal GeocoderGeometry(string json, uint jsonDepth)
        {
            // The pattern is chosen from jsonDepth and every child below is parsed at jsonDepth +
            // 1, so the depth passed in has to follow the actual nesting level of json.
            string bracketsPattern = JsonParser.BracketsPattern(jsonDepth);
            // Entries are read by index: 0 is the location, 1 the location type, 2 the viewport
            // and 3 the bounds; fewer than four entries makes the indexing throw
            // IndexOutOfRangeException.
            string[] propsArr = JsonParser.SplitProperties(json, bracketsPattern);

            this.Location =
                (propsArr[0] == JsonParser.NullValue)
                ? null
                : new LatLng(propsArr[0], jsonDepth + 1);

            this.LocationType =
                (propsArr[1] == JsonParser.NullValue)
                ? default(EGeocoderLocationType?)
                : propsArr[1].ToGeocoderLocationType();

            this.Viewport =
                (propsArr[2] == JsonParser.NullValue)
                ? null
                : new LatLngBounds(propsArr[2], jsonDepth + 1);

            this.Bounds =
                (propsArr[3] == JsonParser.NullValue)
                ? null
                : new LatLngBounds(propsArr[3], jsonDepth + 1);
        }
    }
}
