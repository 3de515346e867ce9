using System;
using System.Globalization;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Exceptions;
using System.Net.Http;
using Calvobex.GoogleMap.Cultures;
using System.Web.Script.Serialization;

namespace Calvobex.GoogleMap.Places
{
    /// <summary>
    /// Contains all information regarding a search of places inside of circular bounds
    /// </summary>
    public class PlaceSearchFromLocationRadiusRequest : PlaceSearchRequest
    {
        /// <summary>
        /// Gets or sets the center of the circular region in which to look for places
        /// </summary>
        public LatLng Location { get; set; }

        /// <summary>
        /// Radius of the circular region in which to look for places
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// Initializes a new <see cref="PlaceSearchFromLocationRadiusRequest"/> class with the provided parameters
        /// </summary>
        /// <param name="location">Center of the circular region of places to search</param>
        /// <param name="radius">Radius of the circular region of places to search</param>
        /// <param name="type">Type of places to search</param>
        /// <param name="preferredCultureInResults">Indicates the preferred language in which to show the results
        /// </param>
        public PlaceSearchFromLocationRadiusRequest(LatLng location, double radius, string type,
            ECultureType? preferredCultureInResults = null) : base(type, preferredCultureInResults)
        {
            // No range check here; Validate enforces the radius bounds.
            Location = location;
            Radius = radius;
        }

        /// <summary>
        /// Gets the Google Maps Places API command equivalent to this request
        /// </summary>
        /// <returns>URL composed of the command equivalent to the current search request</returns>
        internal override string ToJson(uint apiKeyHashCode)
        {
            // OpenNow is written through bool.ToString, giving "True" or "False". The key is hash
            // digits repeated twice, e.g. 42 gives "4242". With no culture set, the language is
            // "en".
            return string.Format(CultureInfo.InvariantCulture, "https://maps.googleapis.com/maps/api/place/search/json?" +
                "location={0},{1}&radius={2}&type={3}&language={4}{5}{6}{7}&sensor=false&key={8}",
            Location.Lat, Location.Lng, Radius, Type != null ? Uri.EscapeDataString(Type) : null, Language != null ? 
            Language : "en", MaxPriceLevel.HasValue ? "&maxpricelevel=" + (int)MaxPriceLevel : null,
            MinPriceLevel.HasValue ? "&minpricelevel=" + (int)MinPriceLevel : null, 
            OpenNow.HasValue ? "&opennow=" + OpenNow.Value : null,
            apiKeyHashCode + apiKeyHashCode.ToString());
        }

        /// <summary>
        /// Validates the content of this request: The level of prices, the type of places to search and the API Key
        /// </summary>
        /// <exception cref="ArgumentException">If the value for the type of places to search is invalid or is null,
        /// if the radius of the circular search area is not within correct bounds, or if the provided API key is null
        /// or composed of only white spaces
        /// </exception>
        public override void Validate()
        {
            // Base checks run first, so price, type and key errors are reported before a radius
            // error.
            base.Validate();
            // Zero, negative and values above the constant are rejected; NaN passes, since every
            // comparison with it is false.
            if (Radius <= 0 || Radius > MaxRadiusInMeters)
                throw new ArgumentException("El radio de área de búsqueda debe tener un valor mayor a 0 y mayor i igual a la circunferencia de la Tierra");
        }

    }
}
