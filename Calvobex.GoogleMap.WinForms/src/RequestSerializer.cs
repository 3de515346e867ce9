/*
 * Serializes a LocationElevationRequest by formatting its locations at startIndex. It returns an
 * empty string when the request or its location list is null, or when the list is empty.
 */
using Calvobex.GoogleMap.Elevation;
using System.Collections.Generic;

internal partial class RequestSerializer {
    internal static string GetElevationRequest(int startIndex, LocationElevationRequest value) {
        string result = default;
        LocationElevationRequest instance = value;
        bool isInstanceNull = (instance == null);
        if (isInstanceNull == false) {
            List<global::Calvobex.GoogleMap.GeoData.LatLng> instanceCollection = value.LocationCollection;
            bool isCountZero = (instanceCollection == null);
            // A null list short-circuits to false, so Count is never read on null.
            var result2 = isCountZero ? (false) : (value.LocationCollection.Count > 0);
            bool isCountMax = (result2 == true);
            if (isCountMax == true) {
                result = LocationFormatter.FormatLocations(startIndex, value.LocationCollection);
            } else {
                result = string.Empty;
            }
        } else {
            result = string.Empty;
        }
        return result;
    }
}
