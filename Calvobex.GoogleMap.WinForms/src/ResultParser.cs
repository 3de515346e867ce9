using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Calvobex.GoogleMap.Geocoding;
using Calvobex.GoogleMap.Geocoding.Results;
using Calvobex.GoogleMap.GeoData;

// ReSharper disable once InconsistentNaming
internal class ResultParser
{
    #region Fields

    private static readonly int MaxItemIndex = Enum.GetValues(typeof(ItemOption)).Length;

    #endregion Fields

    #region Public Static Methods

    /// <summary>
    /// Constructs a GeocoderResult object from formatted strings
    /// </summary>
    /// <param name="ver">Json version</param>
    /// <param name="data">Formatted string</param>
    /// <returns>Returns a valid GeocoderResult object if data is properly formatted otherwise returns null</returns>
    public static GeocoderResult ParseResult(int ver, string data)
    {
        if (data == Common.BlankString) return null;

        // Split given string into array based on ver (version)
        var items = ValueParser.SplitByDelimiter(ver, data);

        // Make sure we have all items
        if (items == null || items.Length != MaxItemIndex)
            return null;

        // create result
        var result = new GeocoderResult
                     {
                         AddressComponentCollection = AddressComponentParser.ParseAddressComponents(ver + 1, items[(int)ItemOption.AddressComponentCollection]),
                         FormattedAddress = ValueParser.NullIfPlaceholder(items[(int)ItemOption.FormattedAddress]),
                         Geometry = GeocoderGeometryParser.ParseGeometry(ver + 1, items[(int)ItemOption.Geometry]),
                         PartialMatch = ValueParser.ParseNullableBool(items[(int)ItemOption.PartialMatch]),
                         PlaceId = ValueParser.NullIfPlaceholder(items[(int)ItemOption.PlaceId]),
                         PostcodeLocalityCollection = ValueParser.SplitToStringList(ver + 1, items[(int)ItemOption.PostcodelocalityCollection]),
                         TypeCollection = ValueParser.SplitToStringList(ver + 1, items[(int)ItemOption.TypeCollection])
                     };

        // Return result
        return result;
    }

    /// <summary>
    /// Constructs a collection of GeocoderResult from formatted strings
    /// </summary>
    /// <param name="ver">Json version</param>
    /// <param name="data">Formatted string</param>
    /// <returns>Returns a valid collection of GeocoderResult if data is properly formatted otherwise returns null</returns>
    [SuppressMessage("ReSharper", "CoVariantArrayConversion")]
    public static List<GeocoderResult> ParseResults(int ver, string data)
    {
        if (data == Common.BlankString) return null;

        // Split given string into array based on ver (version)
        var items = ValueParser.SplitByDelimiter(ver, data);

        // Make sure it is valid
        if (items == null || items.Length < 1) return null;

        // Create empty collection
        var collection = new List<GeocoderResult>();

        // Loop through each item and add to collection
        foreach (var item in items)
        {
            // Create this particular item
            var received = ParseResult(ver + 1, item);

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
        AddressComponentCollection,
        FormattedAddress,
        Geometry,
        PartialMatch,
        PlaceId,
        PostcodelocalityCollection,
        TypeCollection
    }

    #endregion Nested Types
}
