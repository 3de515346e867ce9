/*
 * Holds the place id for a details lookup and checks that it is set before use.
 */
using System;

namespace Calvobex.GoogleMap.Places.Search
{
    public class PlaceDetailsRequest
    {
        public string PlaceId { get; set; }

        public void Validate()
        {
            // Both null and empty ids fall through to the exception.
            if (!String.IsNullOrEmpty(PlaceId)) return;
            throw new System.Data.NoNullAllowedException("Invalid request. Valid either BoundingBox or Location and Radius, which cannot be null.");
        }
    }
}
