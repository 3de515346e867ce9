/*
 * Turns the filters shared by every nearby search into one string in a fixed order: keyword, max
 * price, min price, name, open-now, rank-by and types. The separator chosen from subversion goes
 * between each pair of fields. The radius and bounds builders append this string last, so changing
 * the order or count of fields here shifts every string they produce.
 */
using System.Text;
using Calvobex.GoogleMap.Places.Search.NearbySearch;

internal class NearbySearchUrlBuilder
{
	internal static string BuildQuery(int subversion, NearbySearchRequest request)
	{
		string ret = null;
		if (request != null)
		{
			StringBuilder sb = new StringBuilder();

			string encoded = ValueParser.GetSeparator(subversion);

			// A separator is appended after every field but the last, even when the field is null,
			// so each value keeps its position.
			sb.Append(ValueParser.EmptyToPlaceholder(request.Keyword));
			sb.Append(encoded);
			sb.Append(PriceLevelFormatter.FormatPriceLevel(request.MaxPriceLevel));
			sb.Append(encoded);
			sb.Append(PriceLevelFormatter.FormatPriceLevel(request.MinPriceLevel));
			sb.Append(encoded);
			sb.Append(ValueParser.EmptyToPlaceholder(request.Name));
			sb.Append(encoded);
			sb.Append(ValueParser.NullableBoolToString(request.OpenNow));
			sb.Append(encoded);
			sb.Append(RankByFormatter.FormatRankBy(request.RankBy));
			sb.Append(encoded);
			sb.Append(PlaceTypeJoiner.JoinPlaceTypes(subversion + 0, request.Types));

			ret = sb.ToString();
		}
		else
		{
			// A null request returns a fixed string looked up from the table instead of throwing.
			ret = StringLookup2.Get("", 60037);
		}
		return (ret);
	}
}
