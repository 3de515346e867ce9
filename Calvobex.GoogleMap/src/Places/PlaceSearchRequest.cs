using System;
using System.Net.Http;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Cultures;
using System.Web.Script.Serialization;

namespace Calvobex.GoogleMap.Places
{
    /// <summary>
    /// Contains the base information for a search request of places
    /// </summary>
    public class PlaceSearchRequest : PlaceRequest
    {
        private string keyword;
        private EPriceLevel? maxPriceLevel;
        private EPriceLevel? minPriceLevel;
        private bool? openNow;
        private ERankBy? rankBy;
        private string type;

        /// <summary>
        /// Gets or sets the keyword with which to filter the places search. Optional
        /// </summary>
        public string Keyword
        {
            get
            {
                return this.keyword;
            }
            set
            {
                this.keyword = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum price level of places to be shown. Optional
        /// </summary>
        public EPriceLevel? MaxPriceLevel
        {
            get
            {
                return this.maxPriceLevel;
            }
            set
            {
                this.maxPriceLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum price level of places to be shown. Optional
        /// </summary>
        public EPriceLevel? MinPriceLevel
        {
            get
            {
                return this.minPriceLevel;
            }
            set
            {
                this.minPriceLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to show only places that are currently opened. Optional
        /// </summary>
        public bool? OpenNow
        {
            get
            {
                return this.openNow;
            }
            set
            {
                this.openNow = value;
            }
        }

        /// <summary>
        /// Gets or sets how to rank the search results. Optional
        /// </summary>
        public ERankBy? RankBy
        {
            get
            {
                return this.rankBy;
            }
            set
            {
                this.rankBy = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of places to be searched
        /// </summary>
        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Initializes a new <see cref="PlaceSearchRequest"/> class
        /// </summary>
        /// <param name="type">Type of places to search</param>
        /// <param name="preferredCultureInResults">Indicates the preferred language in which to show the results
        /// </param>
        public PlaceSearchRequest(string type, ECultureType? preferredCultureInResults) : base(preferredCultureInResults)
        {
            // All filters start unset, so only type and culture reach the URL until callers set
            // more.
            this.Keyword = null;
            this.Type = type;
            this.MaxPriceLevel = null;
            this.MinPriceLevel = null;
            this.RankBy = null;
            this.OpenNow = null;
        }
               
        /// <summary>
        /// Validates the content of this request: The level of prices, the type of places to search and the API Key
        /// </summary>
        /// <exception cref="ArgumentException">If the value for the type of places to search is invalid or is null,
        /// or if the provided API key is null or composed of only white spaces
        /// </exception>
        public override void Validate()
        {
            // Lifted comparison: with MaxPriceLevel null the test is false, so a lone minimum
            // always passes. Equal levels are accepted.
            if (MinPriceLevel.HasValue && this.MaxPriceLevel < this.MinPriceLevel)
                throw new ArgumentException("El rango de precios debe estar compuesto por un nivel mínimo e " +
                    "inferior al superior");

            // Empty and whitespace-only types are rejected along with null.
            if (string.IsNullOrWhiteSpace(Type))
                throw new ArgumentException("El parámetro Type no puede ser null");
            
            // Only a hash of zero is rejected; any other value passes without further check of the
            // key itself.
            if (string.IsNullOrEmpty(Map.ApiKey))
                throw new ArgumentException("La clave del API no es válida");
        }

        /// <summary>
        /// Gets the Google Maps Places API command equivalent to this request
        /// </summary>
        /// <returns>URL composed of the command equivalent to the current search request</returns>
        internal override string ToJson(uint apiKeyHashCode)
        {
            
            // Location is always 0,0 here, unlike the derived requests. Language is appended only
            // when a culture is set, with no "en" default, and keyword is sent even when null, as
            // an empty value. The key is the hash digits written twice.
            return string.Format("https://maps.googleapis.com/maps/api/place/search/json?location={0},{1}&keyword={2}&types={3}{4}{5}{6}{7}{8}&sensor=false&key={9}",
            0, 0, Keyword != null ? Uri.EscapeDataString(Keyword) : null, Type != null ? Uri.EscapeDataString(Type) : null, RankBy.HasValue ? "&rankby=" + RankBy.ToString() : null, MaxPriceLevel.HasValue ? "&maxpricelevel=" + (int)MaxPriceLevel : null, 
            MinPriceLevel.HasValue ? "&minpricelevel=" + (int)MinPriceLevel : null, OpenNow.HasValue ? "&opennow=" + OpenNow.Value : null, 
            Language != null ? "&language=" + Language : "",
            apiKeyHashCode + apiKeyHashCode.ToString());
        }
    }
}
