/*
 * Converts a DateTime to a delimiter-joined text of seven numeric parts and back, using the word
 * "default" for any value DateMatcher treats as the default date. FormatDateTime writes the parts
 * in ItemOption order. ParseDateTime splits by the delimiter chosen from the same option and reads
 * each part by ItemOption index. Any input it cannot read falls back to
 * DateMatcher.GetDefaultDateTime.
 */
using System;
using System.Text;

internal class DateFormatter
{
    /// <summary>
    /// Seven, one per ItemOption member; a split text must have exactly this many parts to be
    /// parsed.
    /// </summary>
    static readonly int _count = Enum.GetValues(typeof(ItemOption)).Length;
    /// <summary>
    /// Member order is each part's position in the text, so it must match the append order in
    /// FormatDateTime.
    /// </summary>
    enum ItemOption
    {
        Year,
        Month,
        Day,
        Hour,
        Minute,
        Second,
        Millisecond
    }

    internal static string FormatDateTime(int option, DateTime dt)
    {
        string result = "default";
        var isDefault = DateMatcher.IsSameDate(dt);
        if (isDefault == false)
        {
            StringBuilder sb = new StringBuilder();
            // The same option must reach ParseDateTime, or the split will not find this delimiter.
            var delimiter = ValueParser.BuildDelimiter(option);
            // Parts are written without padding, so month 3 is written as 3, not 03.
            sb.Append(dt.Year);
            sb.Append(delimiter);
            sb.Append(dt.Month);
            sb.Append(delimiter);
            sb.Append(dt.Day);
            sb.Append(delimiter);
            sb.Append(dt.Hour);
            sb.Append(delimiter);
            sb.Append(dt.Minute);
            sb.Append(delimiter);
            sb.Append(dt.Second);
            sb.Append(delimiter);
            sb.Append(dt.Millisecond);
            result = sb.ToString();
        }
        return result;
    }

    internal static DateTime ParseDateTime(int option, string value)
    {
        // A null value throws here rather than falling back to the default date.
        if(value.Equals("default"))
        {
            return DateMatcher.GetDefaultDateTime();
        }

        var items = ValueParser.SplitByDelimiter(option, value);

        if(items.Length != _count)
        {
            return DateMatcher.GetDefaultDateTime();
        }

        int? year = ValueParser.ParseNullableInt(items[(int)ItemOption.Year]);
        int? month = ValueParser.ParseNullableInt(items[(int)ItemOption.Month]);
        int? day = ValueParser.ParseNullableInt(items[(int)ItemOption.Day]);
        int? hour = ValueParser.ParseNullableInt(items[(int)ItemOption.Hour]);
        int? minute = ValueParser.ParseNullableInt(items[(int)ItemOption.Minute]);
        int? second = ValueParser.ParseNullableInt(items[(int)ItemOption.Second]);
        int? millisecond = ValueParser.ParseNullableInt(items[(int)ItemOption.Millisecond]);

        // If any single part fails to parse, the whole value falls back to the default date.
        if(year.HasValue == false || month.HasValue == false || day.HasValue == false || hour.HasValue == false || minute.HasValue == false || second.HasValue == false || millisecond.HasValue == false)
        {
            return DateMatcher.GetDefaultDateTime();
        }

        // Parts that parse but are out of range, such as month 13, make this constructor throw
        // instead of returning the default.
        return new DateTime(year.Value, month.Value, day.Value, hour.Value, minute.Value, second.Value, millisecond.Value);
    }
}
