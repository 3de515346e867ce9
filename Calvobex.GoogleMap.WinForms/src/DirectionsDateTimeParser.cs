using System;
using Calvobex.GoogleMap.Directions.Results;

internal class DirectionsDateTimeParser
{
    /// <summary>
    /// The index of each item in the array produced from the serialized text.
    /// </summary>
    private enum ItemOption
    {
        /// <summary>
        /// The Text item
        /// </summary>
        Text = 0,

        /// <summary>
        /// The Time Zone item
        /// </summary>
        TimeZone = 1,

        /// <summary>
        /// The Value item
        /// </summary>
        Value = 2,
    }

    /// <summary>
    /// A numeric value used as a constant representing the number of enumerator selections in the ItemOption Enumeration.
    /// </summary>
    private static readonly int itemOptionCount = Enum.GetValues(typeof(ItemOption)).Length;

    /// <summary>
    /// Builds a DirectionsDateTime from its serialized text.
    /// </summary>
    /// <param name="xBase">The value passed on to the splitting and date parsing helpers.</param>
    /// <param name="second">The serialized date and time text.</param>
    /// <returns>
    /// The parsed DirectionsDateTime, or null when the text is the "start_time" marker or does not hold
    /// exactly one item per ItemOption.
    /// </returns>
    internal static DirectionsDateTime ParseDateTime(int xBase, string second)
    {
        DirectionsDateTime result = default;

        if (second.Equals("start_time"))
        {
            return null;
        }

        var colPass = ValueParser.SplitByDelimiter(xBase, second);

        if (colPass.Length == itemOptionCount)
        {
            result = new DirectionsDateTime
            {
                Text = ValueParser.NullIfPlaceholder(colPass[(int)ItemOption.Text]),

                TimeZone = ValueParser.NullIfPlaceholder(colPass[(int)ItemOption.TimeZone]),

                Value = DateFormatter.ParseDateTime(xBase + 1, colPass[(int)ItemOption.Value]),
            };
        }
        else
        {
            result = null;
        }

        return result;
    }
}
