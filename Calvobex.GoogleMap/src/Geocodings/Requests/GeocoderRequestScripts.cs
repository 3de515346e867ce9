/*
 * Validation and script building are extension methods on the three geocoder request types. Each
 * Build*Script encodes its own key field and hands it to BuildScript, which appends the optional
 * fields shared through GeocoderRequest; nested objects write themselves with ToJson at depth + 1.
 * Building does not call the validators, so callers run them first.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.Exceptions;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap.Geocodings.Requests
{
    /// <summary>
    /// The shared helpers the three geocoder requests defer to: each checks its own key field and
    /// writes the request as the JavaScript object google.maps.Geocoder.geocode takes.
    /// </summary>
    internal static class GeocoderRequestScripts
    {
        internal static void ValidateAddressRequest(this GeocoderAddressRequest request)
        {
            // IsNullOrEmpty rejects only null and ""; a whitespace-only address such as "  "
            // passes.
            if (string.IsNullOrEmpty(request.Address))
                throw new InvalidRequestException();
        }

        internal static void ValidateLocationRequest(this GeocoderLocationRequest request)
        {
            if (request.Location == null)
                throw new InvalidRequestException();
        }

        internal static void ValidatePlaceIdRequest(this GeocoderPlaceIdRequest request)
        {
            if (string.IsNullOrEmpty(request.PlaceId))
                throw new InvalidRequestException();
        }

        internal static string BuildAddressRequestScript(this GeocoderAddressRequest request, uint depth)
        {
            // JsonConvert.ToString adds the surrounding double quotes and escapes the text, so the
            // text a"b is written as "a\"b".
            return BuildScript(request, "address", JsonConvert.ToString(request.Address), depth);
        }

        internal static string BuildLocationRequestScript(this GeocoderLocationRequest request, uint depth)
        {
            return BuildScript(request, "location", request.Location.ToJson(depth + 1), depth);
        }

        internal static string BuildPlaceIdRequestScript(this GeocoderPlaceIdRequest request, uint depth)
        {
            return BuildScript(request, "placeId", JsonConvert.ToString(request.PlaceId), depth);
        }

        private static string BuildScript(GeocoderRequest request, string key, string value, uint depth)
        {
            // Keys are written without quotes, which is valid in a JavaScript object literal but
            // not in strict JSON. Only non-null optional fields are added, in a fixed order after
            // the key. For example, an address request for "Paris" with Region "fr" gives
            // {address:"Paris",region:"fr"}.
            var parts = new List<string> { key + ":" + value };
            if (request.Bounds != null)
                parts.Add("bounds:" + request.Bounds.ToJson(depth + 1));
            if (request.ComponentRestrictions != null)
                parts.Add("componentRestrictions:" + request.ComponentRestrictions.ToJson(depth + 1));
            // A null language is left out, but an empty string is kept and written as language:"".
            if (request.Language != null)
                parts.Add("language:" + JsonConvert.ToString(request.Language));
            if (request.Region != null)
                parts.Add("region:" + JsonConvert.ToString(request.Region));
            return "{" + string.Join(",", parts) + "}";
        }
    }
}
