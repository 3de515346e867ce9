using System.Data;

namespace Calvobex.GoogleMap.Geocoding.Requests
{
    public class GeocoderAddressRequest : GeocoderRequest
    {
        #region Properties

        /// <summary>
        /// Address to geocode
        /// </summary>
        public string Address { get; set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Throws if no address is set
        /// </summary>
        public override void Validate()
        {
            if (!string.IsNullOrEmpty(Address)) return;

            throw new NoNullAllowedException("Address cannot be null or empty.");
        }

        #endregion Public Methods
    }
}
