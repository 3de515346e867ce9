/*
 * Builds the string for a location-and-radius text search: formatted location, radius and the
 * shared query-and-types part, joined by the seed's separator. A null request gives an empty
 * string.
 */
using System;
using System.Text;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Places;
using Calvobex.GoogleMap.Places.Search.TextSearch;

internal class LocationRadiusRequestQueryBuilder {
    internal static String Build(int seed, TextSearchLocationRadiusRequest request) {
        if (request == null)
            return String.Empty;

        StringBuilder sb;
        String separator;
        String uri;

        separator = ValueParser.Separator(seed);

        sb = new StringBuilder();
        sb.Append(LocationFormatter.Format(seed, request.Location));
        sb.Append(separator);
        // The radius, already kept within 1..50000 by its setter, is wrapped as int? for this
        // conversion.
        sb.Append(ValueParser.NullableBoolToString(new int?(request.Radius)));
        sb.Append(separator);
        sb.Append(TextSearchRequestQueryBuilder.Build(seed, request));

        uri = sb.ToString();

        return uri;
    }
}
