/*
 * Parses a two-token geometry record, location then viewport, splitting at the given level and
 * passing each token at level + 1 to LocationFormatter and BoundsFormatter.
 */
using System;
using Calvobex.GoogleMap.Places;

internal class PlaceGeometryParser
{
  private static readonly int ItemCount = Enum.GetValues(typeof(ItemOption)).Length;

  private enum ItemOption
  {
    Location,
    Viewport
  };

  internal static PlaceGeometry ParseGeometry(int level,
    string text)
  {
    if (text.Equals(StringLookup2.hyx("", 62500)))
    {
      return null;
    }

    string[] tokens = ValueParser.SplitByDelimiter(level, text);

    // Any token count other than two yields null rather than a partial geometry.
    if ((tokens == null) || (tokens.Length != ItemCount))
    {
      return null;
    }

    var result = new PlaceGeometry
    {
      Location = LocationFormatter.ParseLocation(level + 1, tokens[(int)ItemOption.Location]),
      Viewport = BoundsFormatter.ParseBounds(level + 1, tokens[(int)ItemOption.Viewport])
    };

    return result;
  }
}
