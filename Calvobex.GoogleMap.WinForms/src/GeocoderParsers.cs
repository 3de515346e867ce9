/*
 * These classes turn geocoder data into delimited text and read it back. Fields are kept in a
 * fixed order given by each private ItemOption enum. ItemCount is the number of enum members, and
 * text that splits into any other number of items is rejected as null. The depth argument chooses
 * the delimiter through ValueParser, so a nested value can be split with a different separator
 * from its parent. The components codec writes a placeholder for each empty field and turns
 * placeholders back into null when parsing.
 */
using System;
using System.Text;
using Calvobex.GoogleMap.Geocoding;

internal class GeocoderComponentCodec
{
    /// <summary>
    /// With five enum members, well-formed component text splits into exactly five items.
    /// </summary>
    private static readonly int ItemCount = Enum.GetValues(typeof(ItemOption)).Length;

    /// <summary>
    /// The values act as array indexes, and FormatComponents appends fields in the same order, so
    /// reordering either one alone shifts the fields.
    /// </summary>
    private enum ItemOption
    {
        AdministrativeArea = 0,
        Country = 1,
        Locality = 2,
        PostalCode = 3,
        Route = 4,
    }

    internal static string FormatComponents(int depth, GeocoderComponentRestrictions restrictions)
    {
        if (restrictions == null)
        {
            // A null restrictions object is written as a fixed lookup string instead of a
            // delimited list.
            return StringLookup2.GetString("", 63263);
        }

        var builder = new StringBuilder();
        // Five values are joined by four delimiters. For example, with only Country set, the
        // output is placeholder, the country, then three placeholders.
        string delimiter = ValueParser.GetDelimiter(depth);
        builder.Append(ValueParser.EmptyToPlaceholder(restrictions.AdministrativeArea));
        builder.Append(delimiter);
        builder.Append(ValueParser.EmptyToPlaceholder(restrictions.Country));
        builder.Append(delimiter);
        builder.Append(ValueParser.EmptyToPlaceholder(restrictions.Locality));
        builder.Append(delimiter);
        builder.Append(ValueParser.EmptyToPlaceholder(restrictions.PostalCode));
        builder.Append(delimiter);
        builder.Append(ValueParser.EmptyToPlaceholder(restrictions.Route));
        return builder.ToString();
    }

    internal static GeocoderComponentRestrictions ParseComponents(int depth, string text)
    {
        if (text.Equals(StringLookup2.GetString("", 60022)))
        {
            return null;
        }

        string[] items = ValueParser.SplitByDelimiter(depth, text);
        // A failed split or a wrong item count returns null, so the indexing below never runs past
        // the array.
        if (items == null || items.Length != ItemCount)
        {
            return null;
        }

        return new GeocoderComponentRestrictions
        {
            AdministrativeArea = ValueParser.NullIfPlaceholder(items[(int)ItemOption.AdministrativeArea]),
            Country = ValueParser.NullIfPlaceholder(items[(int)ItemOption.Country]),
            Locality = ValueParser.NullIfPlaceholder(items[(int)ItemOption.Locality]),
            PostalCode = ValueParser.NullIfPlaceholder(items[(int)ItemOption.PostalCode]),
            Route = ValueParser.NullIfPlaceholder(items[(int)ItemOption.Route])
        };
    }
}

internal class GeocoderGeometryParser
{
    /// <summary>
    /// Geometry text must split into four items: bounds, location, location type and viewport.
    /// </summary>
    private static readonly int ItemCount = Enum.GetValues(typeof(ItemOption)).Length;

    private enum ItemOption
    {
        Bounds = 0,
        Location = 1,
        LocationType = 2,
        Viewport = 3,
    }

    internal static GeocoderGeometry ParseGeometry(int depth, string text)
    {
        if (text == StringLookup2.GetString("", 62506))
        {
            return null;
        }

        string[] items = ValueParser.SplitByDelimiter(depth, text);
        if (items == null || items.Length != ItemCount)
        {
            return null;
        }

        return new GeocoderGeometry
        {
            Bounds = BoundsFormatter.ParseBounds(depth + 1, items[(int)ItemOption.Bounds]),
            Location = LocationFormatter.ParseLocation(depth + 1, items[(int)ItemOption.Location]),
            LocationType = EmptyGeocoderHelper.ParseLocationType(items[(int)ItemOption.LocationType]),
            Viewport = BoundsFormatter.ParseBounds(depth + 1, items[(int)ItemOption.Viewport])
        };
    }
}

internal partial class EmptyGeocoderHelper
{
}
