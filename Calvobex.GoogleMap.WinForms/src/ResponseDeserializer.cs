/*
 * Parses elevation response strings into ElevationResult objects. GetElevationResulList splits the
 * whole string with startIndex's delimiter and passes each piece to GetElevationResult at
 * startIndex + 1. That method splits the piece again into exactly three fields in ItemOption
 * order: location, parsed a further level deeper, then elevation and resolution. Malformed pieces
 * are dropped, and a list with no valid results comes back as null.
 */
using Calvobex.GoogleMap.Elevation;
using System;
using System.Collections.Generic;

internal class ResponseDeserializer {
    /// <summary>
    /// The member values double as field positions in the split array; adding a member also raises
    /// the expected field count.
    /// </summary>
    private enum ItemOption { Location = 0, Elevation, Resolution }
    /// <summary>
    /// Computed once, when the type is first used, and compared against every split.
    /// </summary>
    private readonly static int enumCount = GetValuesArrlenth();
    private static int GetValuesArrlenth() {
        int result = System.Enum.GetValues(typeof(ResponseDeserializer.ItemOption)).Length;
        return result;
    }
    internal static global::Calvobex.GoogleMap.Elevation.ElevationResult GetElevationResult(int startIndex, string wholeString) {
        global::Calvobex.GoogleMap.Elevation.ElevationResult result = default;
        // wholeString must not be null, since calling Equals on null throws.
        bool emptyData = wholeString.Equals(string.Empty);
        if ((emptyData == false)) {
            string[] dataArray = ValueParser.SplitByDelimiter(startIndex, wholeString);
            int dataLength = dataArray.Length;
            // A piece splitting into three parts is parsed; one with two or four parts yields
            // null.
            bool isValid = (dataLength == global::ResponseDeserializer.enumCount) ? true : false;
            if (isValid == true) {
                global::Calvobex.GoogleMap.Elevation.ElevationResult elevationResult;
                var location = LocationFormatter.ParseLocation(startIndex + 1, dataArray[(int)global::ResponseDeserializer.ItemOption.Location]);
                elevationResult = new global::Calvobex.GoogleMap.Elevation.ElevationResult { Location = location, Elevation = ValueParser.ParseNullableDouble(dataArray[(int)global::ResponseDeserializer.ItemOption.Elevation]), Resolution = ValueParser.ParseNullableDouble(dataArray[(int)global::ResponseDeserializer.ItemOption.Resolution]) };
                result = elevationResult;
            } else {
                result = null;
            }
        } else {
            result = null;
        }
        return result;
    }
    internal static List<global::Calvobex.GoogleMap.Elevation.ElevationResult> GetElevationResulList(int startIndex, string wholeString) {
        List<global::Calvobex.GoogleMap.Elevation.ElevationResult> result;
        bool emptyData = wholeString.Equals(string.Empty);
        if (emptyData == false) {
            string[] dataArray = ValueParser.SplitByDelimiter(startIndex, wholeString);
            int dataLength = dataArray.Length;
            // A split with no pieces returns null.
            bool isValid = (dataLength == 0) ? true : false;
            if (isValid == false) {
                var elevationResultCollection = new List<global::Calvobex.GoogleMap.Elevation.ElevationResult>();
                for (int index = 0; index < dataArray.Length; index += 1) {
                    string innerData = dataArray[index];
                    // Each piece is parsed one level deeper than the outer split.
                    global::Calvobex.GoogleMap.Elevation.ElevationResult elevationResult = GetElevationResult(startIndex + 1, innerData);
                    bool isNull = (elevationResult == null);
                    if (isNull == false) {
                        elevationResultCollection.Add(elevationResult);
                    }
                }
                // Returns the list only if it holds at least one result; when every piece failed
                // it returns null, not an empty list.
                bool emptyCollection = elevationResultCollection.Count > 0;
                List<global::Calvobex.GoogleMap.Elevation.ElevationResult> collectionInstance = (emptyCollection == true) ? (elevationResultCollection) : (null);
                result = collectionInstance;
            } else {
                result = null;
            }
        } else {
            result = null;
        }
        return result;
    }
}
