/*
 * Turns delimited text into PlaceReview objects. ParseReviews splits at the given level and passes
 * each piece to ParseReview at level + 1, which expects five positional fields in ItemOption
 * order. The aspects field goes to PlaceAspectRatingParser at level + 1, so each aspect item is
 * parsed at level + 2.
 */
using System;
using Calvobex.GoogleMap.Places;
using System.Collections.Generic;

internal class PlaceReviewParser
{
  /// <summary>
  /// Five, the count of ItemOption members; a review must split into exactly this many tokens.
  /// </summary>
  private static readonly int ItemCount = Enum.GetValues(typeof(ItemOption)).Length;

  private enum ItemOption
  {
    Aspects,
    AuthorName,
    AuthorUrl,
    Language,
    Text
  };

  internal static PlaceReview ParseReview(int level,
    string text)
  {
    if (text.Equals(StringLookup2.hyx("", 60312)))
    {
      return null;
    }

    string[] tokens = ValueParser.SplitByDelimiter(level, text);

    if ((tokens == null) || (tokens.Length != ItemCount))
    {
      return null;
    }

    var result = new PlaceReview
    {
      Aspects = PlaceAspectRatingParser.ParseAspectRatings(level + 1, tokens[(int)ItemOption.Aspects]),
      AuthorName = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.AuthorName]),
      AuthorUrl = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.AuthorUrl]),
      Language = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.Language]),
      Text = ValueParser.NullIfPlaceholder(tokens[(int)ItemOption.Text])
    };

    return result;
  }

  internal static List<PlaceReview> ParseReviews(int level,
    string text)
  {
    if (text.Equals(StringLookup2.hyx("", 61212)))
    {
      return null;
    }

    string[] tokens = ValueParser.SplitByDelimiter(level, text);

    if ((tokens == null) || (tokens.Length == 0))
    {
      return null;
    }

    var reviews = new List<PlaceReview>();

    foreach (string item in tokens)
    {
      // A review with a wrong field count returns null and is left out, so five pieces with one
      // malformed give four reviews.
      var review = ParseReview(level + 1, item);

      if (review != null)
      {
        reviews.Add(review);
      }
    }

    return (reviews);
  }
}
