/*
 * Converts traffic model options to text. A single option becomes its integer value, or null,
 * passed through ValueParser.NullableBoolToString, and a list becomes those texts joined by the
 * separator for the index.
 */
using Calvobex.GoogleMap.Directions.Request;
using System.Collections.Generic;
using System.Text;

internal class TrafficModelFormatter
{
    internal static string FormatTrafficModel(TrafficModelOption? option)
    {
        var selected = option as TrafficModelOption?;
        var value = default(int?);

        // A null option leaves value null, so the parser receives no number.
        if(selected != null)
        {
            value = (int?)selected ?? default(int?);
        }
        
        return ValueParser.NullableBoolToString(value);
    }

    internal static string FormatTrafficModels(int index, List<TrafficModelOption> collection)
    {
        var sb = default(StringBuilder);
        var current = default(int);
        // Null and empty lists both return string.Empty rather than null.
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
            sb.Append(FormatTrafficModel(collection[current]));

            // The separator goes only between items: three options give a, sep, b, sep, c, with
            // nothing after the last.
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
