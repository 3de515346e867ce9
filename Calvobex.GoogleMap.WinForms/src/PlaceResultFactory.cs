/*
 * Builds completion event arguments for place search and place details from a raw status code and
 * a JSON string. Each method casts the code to the status enum, passes the JSON to
 * PlaceResultParser, and wraps the status and parsed data in a new args object.
 */
using System.Collections.Generic;

using Calvobex.GoogleMap.Places.Result;
using Calvobex.GoogleMap.Places;

internal static class PlaceResultFactory
{
    internal static PlaceSearchServiceCompletedEventArgs CreateSearchArgs(int statusCode, string jsonString, bool hasNextPage)
    {
        // An int with no matching enum member still casts without an exception and yields an
        // unnamed enum value.
        PlaceServiceStatusOption status = (PlaceServiceStatusOption)statusCode;
        List<PlaceResult> results = PlaceResultParser.ParsePlaceResults(NumericHelper.hyp(1), jsonString);

        PlaceSearchServiceCompletedEventArgs args = new PlaceSearchServiceCompletedEventArgs(status, results, hasNextPage);
        return args;
    }

    internal static PlaceDetailsServiceCompletedEventArgs CreateDetailsArgs(int statusCode, string jsonString)
    {
        PlaceServiceStatusOption status = (PlaceServiceStatusOption)statusCode;
        PlaceResult result = PlaceResultParser.ParsePlaceResult(NumericHelper.hyp(1), jsonString);

        PlaceDetailsServiceCompletedEventArgs args = new PlaceDetailsServiceCompletedEventArgs(status, result);
        return args;
    }
}
