/*
 * Parses the JSON text and maps its status string to EPlacesServiceStatus. If the status is not Ok
 * or the result object is missing, it returns event arguments that hold only the status. Otherwise
 * it copies the address, name, place id and, when present, the location into a PlaceResult whose
 * other constructor arguments are null.
 */
using System;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.GeoData;
using Newtonsoft.Json.Linq;

namespace Calvobex.GoogleMap.Places
{
    /// <summary>
    /// Reads the Places web service's answer to a details request ({"status": ..., "result":
    /// {...}}): the status, and the place's name, id, address and location.
    /// </summary>
    internal static class PlaceDetailsAnswer
    {
        internal static GetPlaceDetailsCompletedEventArgs Read(string json)
        {
            // Malformed JSON makes JObject.Parse throw; it does not yield an error status.
            var answer = JObject.Parse(json);
            var status = ReadStatus((string)answer["status"]);
            var result = answer["result"] as JObject;
            if (status != EPlacesServiceStatus.Ok || result == null)
                return new GetPlaceDetailsCompletedEventArgs(status);

            PlaceGeometry geometry = null;
            var location = result["geometry"]?["location"];
            if (location != null)
                geometry = new PlaceGeometry(new LatLng((double)location["lat"], (double)location["lng"]), null);

            return new GetPlaceDetailsCompletedEventArgs(status, new PlaceResult(null, null, null,
                (string)result["formatted_address"], null, geometry, null, null, null, null, null,
                (string)result["name"], null, null, (string)result["place_id"], null, null, null, null, null,
                null, null, null, null, null));
        }

        /// <summary>
        /// "OK", "ZERO_RESULTS", "INVALID_REQUEST"... as EPlacesServiceStatus.
        /// </summary>
        private static EPlacesServiceStatus ReadStatus(string status)
        {
            EPlacesServiceStatus value;
            // Underscores are removed and case is ignored, so "OK" matches Ok and "UNKNOWN_ERROR"
            // becomes "UNKNOWNERROR", which matches UnknownError. A missing status becomes "",
            // fails to parse and also maps to UnknownError.
            return Enum.TryParse((status ?? string.Empty).Replace("_", string.Empty), true, out value)
                ? value
                : EPlacesServiceStatus.UnknownError;
        }
    }
}
