/*
 * Builds one string from a list of place types, putting each type's name from StringTable in order
 * with a keyed separator between neighbours.
 */
using Calvobex.GoogleMap.Places;
using System.Collections.Generic;
using System.Text;

internal static class PlaceTypeJoiner
{
    internal static string JoinPlaceTypes(int separatorKey, List<PlaceTypeOption> types)
    {
        bool hasMore = false;
        // A null list and an empty list both give an empty string.
        switch (types?.Count)
        {
            case null:
            case 0:
                return "";
            default:
                var builder = new StringBuilder();
                for (int i = 0; i < types.Count; i++)
                {
                    builder.Append(StringTable.GetPlaceTypeName(types[i]));
                    // No separator follows the last name, so three types give name, separator,
                    // name, separator, name.
                    hasMore = i < types.Count - 1;
                    if (hasMore) builder.Append(ValueParser.GetSeparator(separatorKey));
                }
                return builder.ToString();
        }
    }
}
