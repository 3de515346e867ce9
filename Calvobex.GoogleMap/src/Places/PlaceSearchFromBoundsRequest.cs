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
    /// Contains all information regarding a search of places inside provided rectangular bounds
    /// </summary>
    public class PlaceSearchFromBoundsRequest : PlaceSearchRequest
    {
        /// <summary>
        /// Bounds in which to look for places
        /// </summary>
        public LatLngBounds Bounds { get; set; }

        /// <summary>
        /// Initializes a new <see cref="PlaceSearchFromBoundsRequest"/> class with the provided parameters
        /// </summary>
        /// <param name="bounds">Bounds in which to look for places</param>
        /// <param name="type">Type of places to search</param>
        /// <param name="preferredCultureInResults">Indicates the preferred language in which to show the results
        /// </param>
        public PlaceSearchFromBoundsRequest(LatLngBounds bounds, string type,
            ECultureType? preferredCultureInResults = null) : base(type, preferredCultureInResults)
        {
            // Null bounds are accepted here but make GetWebApiUrl throw NullReferenceException.
            Bounds = bounds;
        }

        /// <summary>
        /// Centres the query on the bounds' middle, ranks by distance and also sends the full
        /// bounds.
        /// </summary>
        internal override string ToJson(uint apiKeyHashCode)
        {
            // Null format arguments render as empty text, so unset price and open-now filters drop
            // out. The key argument is text concatenation, not addition: 123 gives "123123".
            // Language defaults to "en"; a culture name such as es_ES is sent as es-ES.
            return string.Format(CultureInfo.InvariantCulture, "https://maps.googleapis.com/maps/api/place/search/json?" +
                "location={0},{1}&rankby=distance&bounds={2}&type={3}&language={4}{5}{6}{7}&sensor=false&key={8}",
            (Bounds.South + Bounds.North) / 2, (Bounds.West + Bounds.East) / 2, Bounds.ToString(), Type != null ? Uri.EscapeDataString(Type) : null,
            Language != null ? Language : "en", 
            MaxPriceLevel.HasValue ? "&maxpricelevel=" + (int)MaxPriceLevel : null,
            MinPriceLevel.HasValue ? "&minpricelevel=" + (int)MinPriceLevel : null,
            OpenNow.HasValue ? "&opennow=" + OpenNow.Value : null,
            apiKeyHashCode + apiKeyHashCode.ToString());
        }

    }

}
