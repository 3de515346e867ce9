/*
 * Converts transit mode options to text. One option becomes its integer value, or null when unset,
 * passed through ValueParser.NullableBoolToString, and a list of options is those texts joined by
 * the index's separator.
 */
using Calvobex.GoogleMap.Directions.Request;
using System.Collections.Generic;
using System.Text;

internal class TransitModeFormatter
{
    internal static string FormatTransitMode(TransitModeOption? option)
    {
        var selected = option as TransitModeOption?;
        var value = default(int?);

        // Without an option the value stays null instead of taking a number.
        if(selected != null)
        {
            value = (int?)selected ?? default(int?);
        }
        
        return ValueParser.NullableBoolToString(value);
    }

    internal static string FormatTransitModes(int index, List<TransitModeOption> collection)
    {
        var sb = default(StringBuilder);
        var current = default(int);
        // A null list and an empty list are treated alike and give string.Empty.
        var isexist = collection != null && collection.Count > 0;
        var isvalid = isexist;

        if (!isvalid)
        {
            return string.Empty;
        }

        var param = ValueParser.GetSeparator(index);
        sb = new StringBuilder();

        while (current < collection.Count)
        {
            sb.Append(FormatTransitMode(collection[current]));

            // This check is true for every item but the last, so a two-item list yields first,
            // separator, second.
            var isnot = current < collection.Count - 1;

            if (isnot)
            {
                sb.Append(param);
            }

            ++current;
        }

        return sb.ToString();
    }
}
