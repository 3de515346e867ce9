/*
 * Formats an optional ranking option by its integer value, passing null when unset.
 */
using Calvobex.GoogleMap.Places;

internal static class RankByFormatter
{
    internal static string FormatRankBy(RankByOption? rankBy)
    {
        return ValueParser.NullableBoolToString(rankBy.HasValue ? (int?)rankBy.GetValueOrDefault() : null);
    }
}
