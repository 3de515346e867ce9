/*
 * Geocoder request built around a LatLng point. The base constructor fixes its Type to
 * LocationRequest and maps the optional culture to Language, while Validate and ToJson hand off to
 * location-specific helpers.
 */
using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Geocodings.Requests
{
    public class GeocoderLocationRequest : GeocoderRequest
    {
        private LatLng location;

        public LatLng Location
        {
            get { return this.location; }
            set { this.location = value; }
        }

        public GeocoderLocationRequest(
            LatLng location, ECultureType? preferredCultureInResults
                = default(ECultureType?)
            ) : base(
                EGeocoderRequestType.LocationRequest, preferredCultureInResults)
        {
            // The point is kept as given, null included, and nothing is checked until Validate
            // runs.
            this.Location = location;
        }

        public override void Validate()
        {
            this.ValidateLocationRequest();
        }

        internal override string ToJson(uint jsonDepth)
        {
            return this.BuildLocationRequestScript(jsonDepth);
        }
    }
}
