using System.Data;

namespace Calvobex.GoogleMap.Geocoding.Requests
{
    public class GeocoderPlaceIdRequest : GeocoderRequest
    {
        #region Properties

        /// <summary>
        /// Place id to geocode
        /// </summary>
        public string PlaceId { get; set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Throws if no place id is set
        /// </summary>
        public override void Validate()
        {
            if (!string.IsNullOrEmpty(PlaceId)) return;

            throw new NoNullAllowedException("PlaceId cannot be null or empty.");
        }

        #endregion Public Methods
    }
}
