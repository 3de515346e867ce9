/*
 * Builds the shared tail of text search strings, the query and then the joined place types,
 * separated for the seed. The bounds and location builders append it last.
 */
using System;
using System.Text;
using Calvobex.GoogleMap.Places.Search.TextSearch;

internal class TextSearchRequestQueryBuilder {
    internal static String Build(int seed, TextSearchRequest request) {
        if (request == null)
            return String.Empty;

        StringBuilder sb;
        String separator;
        String uri;

        separator = ValueParser.Separator(seed);

        sb = new StringBuilder();
        sb.Append(ValueParser.EmptyToPlaceholder(request.Query));
        sb.Append(separator);
        sb.Append(PlaceTypeJoiner.JoinPlaceTypes(seed, request.Types));

        uri = sb.ToString();

        return uri;
    }
}
