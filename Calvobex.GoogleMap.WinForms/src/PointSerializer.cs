/// <summary>
/// Converts weighted coordinates to delimited text and back, both one at a time and as lists. A
/// point is written as latitude, longitude and weight joined by the delimiter for its level,
/// callTimes. A list formats each point one level deeper and joins the points with its own level's
/// delimiter, so the inner and outer separators can differ. A null point or an empty list is
/// written as a StringLookup2 string. Each parse method first compares its input with a lookup
/// string and returns null on a match.
/// </summary>
internal class PointSerializer
{
    /// <summary>
    /// 格式化加權坐標點資訊字串。
    /// </summary>
    /// <param name="callTimes"></param>
    /// <param name="weightedLatLng"></param>
    /// <returns></returns>
    internal static string FormatPoint(int callTimes, Calvobex.GoogleMap.GeoData.WeightedLatLng weightedLatLng)
    {
        string result = default;

        if (weightedLatLng == default)
        {
            result = StringLookup2.hyx("", 62557);
        }
        else
        {
            var content = new System.Text.StringBuilder();

            content.Append(ValueParser.NullableBoolToString(weightedLatLng.Lat));
            content.Append(ValueParser.GetDelimiter(callTimes));
            content.Append(ValueParser.NullableBoolToString(weightedLatLng.Lng));
            content.Append(ValueParser.GetDelimiter(callTimes));
            content.Append(ValueParser.NullableBoolToString(weightedLatLng.Weight));

            result = content.ToString();
        }

        return result;
    }

    /// <summary>
    /// 解析字串為加權坐標點資訊。
    /// </summary>
    /// <returns></returns>
    internal static Calvobex.GoogleMap.GeoData.WeightedLatLng ParsePoint(int callTimes, string weightedLatLngString)
    {
        Calvobex.GoogleMap.GeoData.WeightedLatLng result = default;

        // A null input string throws here, because Equals is called on it.
        if (weightedLatLngString.Equals(StringLookup2.hyx("", 59401)))
        {
            result = default;
        }
        else
        {
            var strings = ValueParser.SplitByDelimiter(callTimes, weightedLatLngString);

            // Exactly itemCount (3) parts are required. A split that gives two or four parts
            // returns null.
            if (strings == default || strings.Length != itemCount)
            {
                result = default;
            }
            else
            {
                double? lat = ValueParser.ParseNullableDouble(strings[0]);
                double? lng = ValueParser.ParseNullableDouble(strings[1]);
                double? weight = ValueParser.ParseNullableDouble(strings[2]);

                // Comparing a double? with default tests for null, not zero. So a point with a
                // weight of 0 is still built, while any field that fails to parse makes the whole
                // point null.
                if (lat == default || lng == default || weight == default)
                {
                    result = default;
                }
                else
                {
                    result = new Calvobex.GoogleMap.GeoData.WeightedLatLng(lat.Value, lng.Value, weight.Value);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// 格式化加權坐標點列表資訊字串。
    /// </summary>
    /// <param name="callTimes"></param>
    /// <param name="weightedLatLngs"></param>
    /// <returns></returns>
    internal static string FormatPoints(int callTimes, System.Collections.Generic.List<Calvobex.GoogleMap.GeoData.WeightedLatLng> weightedLatLngs)
    {
        // A null list and an empty list give the same lookup text (61395).
        if (weightedLatLngs != default && weightedLatLngs.Count > 0)
        {
            var content = new System.Text.StringBuilder();

            for (int i = 0; i < weightedLatLngs.Count; i++)
            {
                // Example with callTimes 0: each point's fields are joined with the level-1
                // delimiter, and the points are separated by the level-0 delimiter.
                content.Append(FormatPoint(callTimes + 1, weightedLatLngs[i]));

                if (i < weightedLatLngs.Count - 1)
                {
                    content.Append(ValueParser.GetDelimiter(callTimes));
                }
            }

            return content.ToString();
        }
        else
        {
            return StringLookup2.hyx("", 61395);
        }
    }

    /// <summary>
    /// 解析字串為加權坐標點列表資訊。
    /// </summary>
    /// <returns></returns>
    internal static System.Collections.Generic.List<Calvobex.GoogleMap.GeoData.WeightedLatLng> ParsePoints(int callTimes, string weightedLatLngsString)
    {
        if (weightedLatLngsString.Equals(StringLookup2.hyx("", 59699)))
        {
            return default;
        }
        else
        {
            var strings = ValueParser.SplitByDelimiter(callTimes, weightedLatLngsString);

            // A null or zero-length split result returns null, not an empty list.
            if (strings == default || strings.Length == 0)
            {
                return default;
            }
            else
            {
                var result = new System.Collections.Generic.List<Calvobex.GoogleMap.GeoData.WeightedLatLng>();

                for (int i = 0; i < strings.Length; i++)
                {
                    var valueString = strings[i];
                    var value = ParsePoint(callTimes + 1, valueString);

                    // Points that fail to parse are dropped without notice. The list can therefore
                    // be shorter than the number of parts, or empty if none parse.
                    if (value != default)
                    {
                        result.Add(value);
                    }
                }

                return result;
            }
        }
    }

    /// <summary>
    /// The count comes from ItemOption's three members. Their order, Lat, Lng and Weight, matches
    /// the indexes 0, 1 and 2 read in ParsePoint, so adding a member changes the part count that is
    /// required.
    /// </summary>
    private static readonly int itemCount = System.Enum.GetValues(typeof(ItemOption)).Length;

    private enum ItemOption
    {
        Lat,
        Lng,
        Weight
    }
}
