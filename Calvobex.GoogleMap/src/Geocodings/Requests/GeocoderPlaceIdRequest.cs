/*
 * Geocoder request built around a place ID string. The base constructor fixes its Type to
 * PlaceIdRequest and maps the optional culture to Language, while Validate and ToJson hand off to
 * place-ID-specific helpers.
 */
using Calvobex.GoogleMap.Cultures;

namespace Calvobex.GoogleMap.Geocodings.Requests
{
    public class GeocoderPlaceIdRequest : GeocoderRequest
    {
        private string placeId;

        public string PlaceId
        {
            get { return this.placeId; }
            set { this.placeId = value; }
        }

        public GeocoderPlaceIdRequest(
            string placeId, ECultureType? preferredCultureInResults
                = default(ECultureType?)
            ) : base(
                EGeocoderRequestType.PlaceIdRequest, preferredCultureInResults)
        {
            // The ID is stored as given with no check here, so checking waits until Validate is
            // called.
            this.PlaceId = placeId;
        }

        public override void Validate()
        {
            this.ValidatePlaceIdRequest();
        }

        internal override string ToJson(uint jsonDepth)
        {
            return this.BuildPlaceIdRequestScript(jsonDepth);
        }
    }
}
