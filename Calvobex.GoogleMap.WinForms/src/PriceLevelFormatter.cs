/*
 * Formats an optional price level through ValueParser by its integer value, keeping null when
 * unset.
 */
using Calvobex.GoogleMap.Places;

internal static partial class PriceLevelFormatter
{
    internal static string FormatPriceLevel(PriceLevelOption? priceLevel)
    {
        return ValueParser.NullableBoolToString(priceLevel.HasValue ? (int?)priceLevel.GetValueOrDefault() : null);
    }
}
