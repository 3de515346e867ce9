/*
 * Abstract base for text search requests that holds the query and optional place types. Validate
 * requires a non-empty query, and subclasses call it before their own checks.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap.Places.Search.TextSearch {
    public abstract class TextSearchRequest {
        public string Query { get; set; }

        public List<PlaceTypeOption> Types { get; set; }

        protected TextSearchRequest() {
            this.Query = null;
            this.Types = null;
        }

        public virtual void Validate() {
            if(string.IsNullOrEmpty(this.Query))
                throw new NoNullAllowedException(UriParam.QUERY +" is not allowed to be null or empty");
        }
    }
}
