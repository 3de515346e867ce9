/*
 * Builds PlaceResult objects from delimited text. ParsePlaceResults splits at the given level and
 * parses each piece with ParsePlaceResult at level + 1. A single result must split into twenty
 * positional fields. Flat fields go through ValueParser or PriceLevelFormatter. Nested ones go at
 * level + 1 to the address, aspect, geometry, photo and review parsers, which split their own
 * items deeper still.
 */
using System;
using Calvobex.GoogleMap.Places.Result;
using System.Collections.Generic;
using Calvobex.GoogleMap.Places;

internal class PlaceResultParser
{
  /// <summary>
  /// Twenty, one per ItemOption member; the enum order is the field order of the input, so
  /// reordering members changes which token feeds which property.
  /// </summary>
  private static readonly int ItemCount = Enum.GetValues(typeof(ItemOption)).Length;

  private enum ItemOption
  {
    AddressComponents,
    Aspects,
    FormattedAddress,
    FormattedPhoneNumber,
    Geometry,
    HtmlAttributions,
    Icon,
    InternationalPhoneNumber,
    Name,
    PermanentlyClosed,
    Photos,
    PlaceId,
    PriceLevel,
    Rating,
    Reviews,
    Types,
    Url,
    UtcOffset,
    Vicinity,
    Website
  };

  internal static PlaceResult ParsePlaceResult(int level,
    string text)
  {
    if (text.Equals(StringLookup2.hyx("", 60151)))
    {
      return null;
    }

    string[] tokens = ValueParser.SplitByDelimiter(level, text);

    // A record with too few or too many fields is rejected whole, so no field is ever read from a
    // shifted position.
    if ((tokens == null) || (tokens.Length != ItemCount))
    {
      return null;
    }

    // Each property reads the token at its ItemOption index; list-valued fields and nested objects
    // receive level + 1, while PriceLevel is parsed from its token with no level.
    var result = new PlaceResult
    {
      AddressComponents = AddressComponentParser.ParseAddressComponents(level + 1,
        tokens[(int)ItemOption.AddressComponents]),
      Aspects = PlaceAspectRatingParser.ParseAspectRatings(level + 1, tokens[(int)ItemOption.Aspects]),
      FormattedAddress = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.FormattedAddress]),
      FormattedPhoneNumber = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.FormattedPhoneNumber]),
      Geometry = PlaceGeometryParser.ParseGeometry(level + 1, tokens[(int)ItemOption.Geometry]),
      HtmlAttributions = ValueParser.SplitToStringList(level + 1, tokens[(int)ItemOption.HtmlAttributions]),
      Icon = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.Icon]),
      InternationalPhoneNumber = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.InternationalPhoneNumber]),
      Name = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.Name]),
      PermanentlyClosed = ValueParser.ParseNullableBool(tokens[(int)ItemOption.PermanentlyClosed]),
      Photos = PlacePhotoParser.ParsePhotos(level + 1, tokens[(int)ItemOption.Photos]),
      PlaceId = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.PlaceId]),
      PriceLevel = PriceLevelFormatter.ParsePriceLevel(tokens[(int)ItemOption.PriceLevel]),
      Rating = ValueParser.ParseNullableDouble(tokens[(int)ItemOption.Rating]),
      Reviews = PlaceReviewParser.ParseReviews(level + 1, tokens[(int)ItemOption.Reviews]),
      Types = ValueParser.SplitToStringList(level + 1, tokens[(int)ItemOption.Types]),
      Url = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.Url]),
      UtcOffset = ValueParser.ParseNullableInt(tokens[(int)ItemOption.UtcOffset]),
      Vicinity = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.Vicinity]),
      Website = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.Website])
    };

    return result;
  }

  internal static List<PlaceResult> ParsePlaceResults(int level,
    string text)
  {
    if (text.Equals(StringLookup2.hyx("", 62447)))
    {
      return null;
    }

    string[] tokens = ValueParser.SplitByDelimiter(level, text);

    if ((tokens == null) || (tokens.Length == 0))
    {
      return null;
    }

    var places = new List<PlaceResult>();

    foreach (string item in tokens)
    {
      // Results that fail the field count check are skipped; if none parse, an empty list is
      // returned, whereas matching text or no tokens give null.
      var placeResult = ParsePlaceResult(level + 1, item);

      if (placeResult != null)
      {
        places.Add(placeResult);
      }
    }

    return (places);
  }
}
