/*
 * Turns a bounds-based nearby search request into one string: the formatted bounds, then the
 * separator chosen from subversion, then the shared filter query from NearbySearchUrlBuilder.
 */
using System.Text;
using Calvobex.GoogleMap.Places.Search.NearbySearch;

internal class NearbySearchBoundsUrlBuilder
{
	internal static string BuildBoundsQuery(int subversion, NearbySearchBoundsRequest request)
	{
		string ret = null;
		if (request != null)
		{
			StringBuilder sb = new StringBuilder();

			string encoded = ValueParser.GetSeparator(subversion);

			sb.Append(BoundsFormatter.FormatBounds(subversion + 0, request.Bounds));
			sb.Append(encoded);
			sb.Append(NearbySearchUrlBuilder.BuildQuery(subversion + 0, request));

			ret = sb.ToString();
		}
		else
		{
			// A null request returns a fixed string looked up from the table instead of throwing.
			ret = StringLookup2.Get("", 60113);
		}
		return (ret);
	}
}
