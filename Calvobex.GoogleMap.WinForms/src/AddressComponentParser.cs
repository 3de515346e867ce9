using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Calvobex.GoogleMap.Geocoding;

// ReSharper disable once InconsistentNaming
internal class AddressComponentParser
{
    #region Fields

    private static readonly int MaxItemIndex = Enum.GetValues(typeof(ItemOption)).Length;

    #endregion Fields

    #region Public Static Methods

    /// <summary>
    /// Constructs a GeocoderAddressComponent object from formatted strings
    /// </summary>
    /// <param name="ver">Json version</param>
    /// <param name="data">Formatted string</param>
    /// <returns>Returns a valid GeocoderAddressComponent object if data is properly formatted otherwise returns null</returns>
    public static GeocoderAddressComponent ParseAddressComponent(int ver, string data)
    {
        if (data.Equals(Common.BlankString)) return null;

        // Split given string into array based on ver (version)
        var items = ValueParser.SplitByDelimiter(ver, data);

        // Make sure we have all items
        if (items == null || items.Length != MaxItemIndex)
            return null;

        // Create result
        GeocoderAddressComponent result = new GeocoderAddressComponent
                                          {
                                              LongName = ValueParser.NullIfPlaceholder(items[(int)ItemOption.LongName]),
                                              ShortName = ValueParser.NullIfPlaceholder(items[(int)ItemOption.ShortName]),
                                              Types = ValueParser.SplitToStringList(ver + 1, items[(int)ItemOption.Types])
                                          };

        // return results
        return result;
    }

    /// <summary>
    /// Constructs a collection of GeocoderAddressComponent from formatted strings
    /// </summary>
    /// <param name="ver">Json version</param>
    /// <param name="data">Formatted string</param>
    /// <returns>Returns a valid collection of GeocoderAddressComponent if data is properly formatted otherwise returns null</returns>
    [SuppressMessage("ReSharper", "CoVariantArrayConversion")]
    public static List<GeocoderAddressComponent> ParseAddressComponents(int ver, string data)
    {
        if (data.Equals(Common.BlankString)) return null;

        // Split given string into array based on ver (version)
        var items = ValueParser.SplitByDelimiter(ver, data);

        // Make sure it is valid
        if (items == null || items.Length < 1) return null;

        // Create empty collection
        var collection = new List<GeocoderAddressComponent>();

        // Loop through each item and add to collection
        foreach (var item in items)
        {
            // Create this particular item
            var received = ParseAddressComponent(ver + 1, item);

            // Make sure we successfully received something, then add it to collection
            if (received != null) collection.Add(received);
        }

        // Return collection
        return collection;
    }

    #endregion Public Static Methods

    #region Nested Types

    private enum ItemOption
    {
        LongName,
        ShortName,

        // ReSharper disable once StringLiteralTypo
        Types
    }

    #endregion Nested Types
}
