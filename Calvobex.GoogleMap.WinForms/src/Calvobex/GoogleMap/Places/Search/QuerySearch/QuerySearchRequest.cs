/*
 * Holds a free-text query search request with an optional location bias; Validate checks only
 * Query.
 */
using System;
using Calvobex.GoogleMap.Places;

namespace Calvobex.GoogleMap.Places.Search.QuerySearch
{
    public class QuerySearchRequest
    {
        public string Query { get; set; }

        public LocationBias LocationBias { get; set; }

        public void Validate()
        {
            // Null or empty fails, but whitespace-only text passes.
            if (string.IsNullOrEmpty(Query) == true)
            {
                throw new Exception(nameof(Query));
            }
        }
    }
}
