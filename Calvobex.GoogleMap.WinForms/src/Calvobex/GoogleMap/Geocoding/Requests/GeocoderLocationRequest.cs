using System.Data;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Geocoding.Requests
{
    public class GeocoderLocationRequest : GeocoderRequest
    {
        #region Properties

        /// <summary>
        /// Location to reverse geocode
        /// </summary>
        public LatLng Location { get; set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Throws if no location is set
        /// </summary>
        public override void Validate()
        {
            if (Location != null) return;

            throw new NoNullAllowedException("Location cannot be null.");
        }

        #endregion Public Methods
    }
}
