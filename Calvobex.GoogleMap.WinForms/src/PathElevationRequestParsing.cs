/*
 * Builds the string form of a PathElevationRequest: the sample count, then a separator chosen by
 * startIndex, then the path locations formatted one nesting level deeper. A null request, a null
 * or empty path, or a sample count below 2 each yields an empty string.
 */
using Calvobex.GoogleMap.Elevation;
using System.Collections.Generic;
using System.Linq;
using System.Text;

internal class PathElevationRequestParsing {
    internal static string GetElevationRequest(int startIndex, PathElevationRequest value) {
        string result;
        PathElevationRequest instance = value;
        bool instanceExist = (instance != null);
        if (instanceExist == false) {
            result = string.Empty;
            return result;
        }
        List<global::Calvobex.GoogleMap.GeoData.LatLng> instanceCollection = value.PathCollection;
        bool collectionExist = (instanceCollection != null);
        if (collectionExist == false) {
            result = string.Empty;
            return result;
        }
        int collectionCount = value.PathCollection.Count;
        const int collectionsize = 1;
        // At least one point is required.
        bool isTotalElevationDataValid = collectionCount >= collectionsize ? true : false;
        if (isTotalElevationDataValid == false) {
            result = string.Empty;
            return result;
        }
        int sampleCount = value.SampleCount;
        // Through the property setter SampleCount is always at least 2, so this guard only blocks
        // values below that.
        bool isTooLess = (sampleCount < 2) ? true : false;
        bool isSamplingValid = isTooLess == false ? true : false;
        if (isSamplingValid == false) {
            result = string.Empty;
            return result;
        }

        // The formatter gets startIndex + 1, so the locations use the next level's delimiters
        // rather than this separator.
        string separator = ValueParser.GetElevationSeparator(startIndex);
        var builder = new StringBuilder();
        builder.Append(ValueParser.NullableBoolToString(value.SampleCount));
        builder.Append(separator);
        builder.Append(LocationFormatter.FormatLocations(startIndex + 1, value.PathCollection));
        result = builder.ToString();
        return result;
    }
}
