/*
 * Turns delimited text into PlaceAspectRating objects, singly or as a list. ParseAspectRatings
 * splits its text at the given level and hands each piece to ParseAspectRating at level + 1. That
 * method splits the piece again and maps the tokens to fields by position, in ItemOption order.
 */
using System;
using Calvobex.GoogleMap.Places;
using System.Collections.Generic;

internal class PlaceAspectRatingParser
{
  /// <summary>
  /// Number of ItemOption members, here 2; a single record must split into exactly this many
  /// tokens.
  /// </summary>
  private static readonly int ItemCount = Enum.GetValues(typeof(ItemOption)).Length;

  private enum ItemOption
  {
    Rating,
    Type
  };

  internal static PlaceAspectRating ParseAspectRating(int level,
    string text)
  {
    if (text.Equals(StringLookup2.hyx("", 59506)))
    {
      return null;
    }

    string[] tokens = ValueParser.SplitByDelimiter(level, text);

    if ((tokens == null) || (tokens.Length != ItemCount))
    {
      return null;
    }

    var result = new PlaceAspectRating
    {
      Rating = ValueParser.ParseNullableInt(tokens[(int)ItemOption.Rating]),
      Type = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.Type])
    };

    return result;
  }

  internal static List<PlaceAspectRating> ParseAspectRatings(int level,
    string text)
  {
    if (text.Equals(StringLookup2.hyx("", 63061)))
    {
      return null;
    }

    string[] list = ValueParser.SplitByDelimiter(level, text);

    if (list.Length == 0)
    {
      return null;
    }

    var result = new List<PlaceAspectRating>();

    foreach (string item in list)
    {
      // Pieces without exactly two fields come back null and are skipped, so three items with one
      // malformed give a list of two.
      var aspect = ParseAspectRating(level + 1, item);

      if (aspect != null)
      {
        result.Add(aspect);
      }
    }

    return result;
  }
}
