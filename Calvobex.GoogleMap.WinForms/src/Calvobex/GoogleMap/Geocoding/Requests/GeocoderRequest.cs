using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Geocoding.Requests
{
    public abstract class GeocoderRequest
    {
        #region Constructors

        protected GeocoderRequest()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Bounds within which to bias geocode results
        /// </summary>
        public LatLngBounds Bounds { get; set; }

        /// <summary>
        /// Components used to restrict results
        /// </summary>
        public GeocoderComponentRestrictions ComponentRestrictions { get; set; }

        /// <summary>
        /// Country code used to bias the search
        /// </summary>
        public string Region { get; set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Checks that the request holds the values it needs
        /// </summary>
        public abstract void Validate();

        #endregion Public Methods
    }
}
