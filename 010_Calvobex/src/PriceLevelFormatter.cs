using Calvobex.GoogleMap.Places;

internal static class PriceLevelFormatter
{
    internal static string FormatPriceLevel(PriceLevelOption? priceLevel)
    {
        return ValueParser.NullableBoolToString(priceLevel.HasValue ? (int?)priceLevel.GetValueOrDefault() : null);
    }
}
