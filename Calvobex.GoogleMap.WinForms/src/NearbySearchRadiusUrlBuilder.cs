/*
 * Turns a location-and-radius nearby search request into one string: the location, the radius and
 * then the shared filter query, joined by the separator chosen from subversion.
 */
using System.Text;
using Calvobex.GoogleMap.Places.Search.NearbySearch;

internal class NearbySearchRadiusUrlBuilder
{
	internal static string BuildRadiusQuery(int subversion, NearbySearchLocationRadiusRequest request)
	{
		string ret = null;
		if (request != null)
		{
			StringBuilder sb = new StringBuilder();

			string encoded = ValueParser.GetSeparator(subversion);

			// Validate is not called here, so callers who need a location check must run it before
			// building the query.
			sb.Append(LocationFormatter.FormatLocation(subversion + 0, request.Location));
			sb.Append(encoded);
			sb.Append(ValueParser.NullableBoolToString((int?)request.Radius));
			sb.Append(encoded);
			sb.Append(NearbySearchUrlBuilder.BuildQuery(subversion + 0, request));

			ret = sb.ToString();
		}
		else
		{
			// A null request returns a fixed string looked up from the table instead of throwing.
			ret = StringLookup2.Get("", 59348);
		}
		return (ret);
	}
}
