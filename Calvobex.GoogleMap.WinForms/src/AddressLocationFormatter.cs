/*
 * Turns an address location into its address text; a null location gives an empty string.
 */
using Calvobex.GoogleMap.Directions.Request;

internal class AddressLocationFormatter
{
    internal static string FormatAddress(AddressLocation location)
    {
        if (location == null)
        {
            return string.Empty;
        }

        return ValueParser.EmptyToPlaceholder(location.Address);
    }
}
