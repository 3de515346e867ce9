/*
 * Turns radar search requests into delimited strings. Each formatter gets its separator from
 * ValueParser.GetText(code) and joins fields with it. The bounds and location-radius formatters
 * first emit the shared radar part through RadarRequestFormatter, which gives name, keyword, then
 * types, and then append their own fields. A location-radius request therefore yields name,
 * keyword, types, location, radius in that order. A null request returns a looked-up text instead
 * of throwing.
 */
using System.Data;
using System;
using System.Linq;
using System.Text;
using Calvobex.GoogleMap.Places.Search.RadarSearch;
using Calvobex.GoogleMap.Places.Search.NearbySearch;
using Calvobex.GoogleMap.Places.Search.PhoneNumberSearch;
using Calvobex.GoogleMap.Places.Search.QuerySearch;

internal class BoundsRequestFormatter
{
    internal static string FormatBoundsRequest(int code, RadarSearchBoundsRequest request)
    {
        if (request == null)
        {
            return StringLookup2.GetText("", 58142);
        }

        // The separator is computed once and reused between every field, so nested parts built
        // with the same code share it.
        string separator = ValueParser.GetText(code);
        StringBuilder builder = new StringBuilder();
        // The shared radar fields come first, so this output starts with the same segments as
        // FormatRadarRequest.
        builder.Append(RadarRequestFormatter.FormatRadarRequest(code + NumericHelper.GetValue(0), request));
        builder.Append(separator);
        builder.Append(BoundsFormatter.Format(code + NumericHelper.GetValue(0), request.Bounds));
        return builder.ToString();
    }
}

internal class LocationRadiusRequestFormatter
{
    internal static string FormatLocationRadiusRequest(int code, RadarSearchLocationRadiusRequest request)
    {
        if (request == null)
        {
            return StringLookup2.GetText("", 58809);
        }

        string separator = ValueParser.GetText(code);
        StringBuilder builder = new StringBuilder();
        builder.Append(RadarRequestFormatter.FormatRadarRequest(code + NumericHelper.GetValue(0), request));
        builder.Append(separator);
        builder.Append(LocationFormatter.Format(code + NumericHelper.GetValue(0), request.Location));
        builder.Append(separator);
        // Radius is already clamped to 0..50000 by its setter, so only values in that range reach
        // this point.
        builder.Append(ValueParser.NullableBoolToString(new Nullable<int>(request.Radius)));
        return builder.ToString();
    }
}

internal class RadarRequestFormatter
{
    internal static string FormatRadarRequest(int code, RadarSearchRequest request)
    {
        if (request == null)
        {
            return StringLookup2.GetText("", 58010);
        }

        string separator = ValueParser.GetText(code);
        StringBuilder builder = new StringBuilder();
        // Separators are appended whether or not a field is set, so each field keeps its position
        // in the output.
        builder.Append(ValueParser.EmptyToPlaceholder(request.Name));
        builder.Append(separator);
        builder.Append(ValueParser.EmptyToPlaceholder(request.Keyword));
        builder.Append(separator);
        builder.Append(PlaceTypeJoiner.JoinPlaceTypes(code + NumericHelper.GetValue(0), request.Types));
        return builder.ToString();
    }
}
