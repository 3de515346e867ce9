/*
 * Geocoder request built around a raw address string. The base constructor fixes its Type to
 * AddressRequest and maps the optional culture to Language, while Validate and ToJson hand off to
 * address-specific helpers.
 */
using Calvobex.GoogleMap.Cultures;

namespace Calvobex.GoogleMap.Geocodings.Requests
{
    public class GeocoderAddressRequest : GeocoderRequest
    {
        private string address;

        public string Address
        {
            get { return this.address; }
            set { this.address = value; }
        }

        public GeocoderAddressRequest(
            string address, ECultureType? preferredCultureInResults
                = default(ECultureType?)
            ) : base(
                EGeocoderRequestType.AddressRequest, preferredCultureInResults)
        {
            // The address is stored as given with no check here, so any checking waits until
            // Validate is called.
            this.Address = address;
        }

        public override void Validate()
        {
            this.ValidateAddressRequest();
        }

        internal override string ToJson(uint jsonDepth)
        {
            return this.BuildAddressRequestScript(jsonDepth);
        }
    }
}
