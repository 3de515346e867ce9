/*
 * Builds the string for a bounds text search: formatted bounds, a separator from ValueParser for
 * the seed, then the query-and-types part from TextSearchRequestQueryBuilder.
 */
using System;
using System.Text;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Places;
using Calvobex.GoogleMap.Places.Search.TextSearch;

internal class BoundsRequestQueryBuilder {
    internal static String Build(int seed, TextSearchBoundsRequest request) {
        // A null request yields an empty string.
        if (request == null)
            return String.Empty;

        StringBuilder sb;
        String separator;
        String uri;

        separator = ValueParser.Separator(seed);

        sb = new StringBuilder();
        sb.Append(BoundsFormatter.Format(seed, request.Bounds));
        sb.Append(separator);
        sb.Append(TextSearchRequestQueryBuilder.Build(seed, request));

        uri = sb.ToString();

        return uri;
    }
}
