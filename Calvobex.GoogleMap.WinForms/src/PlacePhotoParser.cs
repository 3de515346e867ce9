/*
 * Turns delimited text into PlacePhoto objects. ParsePhotos splits at the given level and parses
 * each piece with ParsePhoto at level + 1. ParsePhoto expects four positional fields in ItemOption
 * order, reads the sizes with ParseNullableInt and splits the attributions at level + 1.
 */
using System;
using Calvobex.GoogleMap.Places;
using System.Collections.Generic;

internal class PlacePhotoParser
{
  /// <summary>
  /// Four, from the ItemOption members; adding or reordering a member changes both the expected
  /// field count and the index each field is read from.
  /// </summary>
  private static readonly int ItemCount = Enum.GetValues(typeof(ItemOption)).Length;

  private enum ItemOption
  {
    Url,
    Height,
    Width,
    HtmlAttributions
  };

  internal static PlacePhoto ParsePhoto(int level,
    string text)
  {
    if (text.Equals(StringLookup2.hyx("", 63375)))
    {
      return null;
    }

    string[] tokens = ValueParser.SplitByDelimiter(level, text);

    if ((tokens == null) || (tokens.Length != ItemCount))
    {
      return null;
    }

    var result = new PlacePhoto
    {
      Url = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.Url]),
      Height = ValueParser.ParseNullableInt(tokens[(int)ItemOption.Height]),
      Width = ValueParser.ParseNullableInt(tokens[(int)ItemOption.Width]),
      HtmlAttributions = ValueParser.SplitToStringList(level + 1, tokens[(int)ItemOption.HtmlAttributions])
    };

    return result;
  }

  internal static List<PlacePhoto> ParsePhotos(int level,
    string text)
  {
    if (text.Equals(StringLookup2.hyx("", 62922)))
    {
      return null;
    }

    string[] tokens = ValueParser.SplitByDelimiter(level, text);

    if ((tokens == null) || (tokens.Length == 0))
    {
      return null;
    }

    var photos = new List<PlacePhoto>();

    foreach (string item in tokens)
    {
      var photo = ParsePhoto(level + 1, item);

      // Malformed photos are dropped, so the result can be an empty list rather than null.
      if (photo != null)
      {
        photos.Add(photo);
      }
    }

    return (photos);
  }
}
