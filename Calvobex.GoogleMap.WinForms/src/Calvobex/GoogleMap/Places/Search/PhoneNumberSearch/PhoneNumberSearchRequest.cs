/*
 * Holds a phone-number search request with an optional location bias; only PhoneNumber is checked.
 */
using System;
using Calvobex.GoogleMap.Places;

namespace Calvobex.GoogleMap.Places.Search.PhoneNumberSearch
{
    public class PhoneNumberSearchRequest
    {
        public string PhoneNumber { get; set; }

        public LocationBias LocationBias { get; set; }

        public void Validate()
        {
            // Only null or empty fails, so a whitespace-only number passes; the thrown message is
            // just the property name.
            if (string.IsNullOrEmpty(PhoneNumber) == true)
            {
                throw new Exception(nameof(PhoneNumber));
            }
        }
    }
}
