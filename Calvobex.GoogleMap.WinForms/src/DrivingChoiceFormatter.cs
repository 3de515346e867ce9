/*
 * Formats a driving choice as its departure time, then its traffic model, joined by the separator
 * for the given index; a null choice yields null.
 */
using Calvobex.GoogleMap.Directions.Request;
using System.Text;

internal class DrivingChoiceFormatter
{
    internal static string FormatDrivingChoice(int index, DrivingChoice drivingChoice)
    {
        var sb = default(StringBuilder);
        var result = default(string);

        if (drivingChoice != null)
        {
            sb = new StringBuilder();
            var param = ValueParser.GetSeparator(index);

            // The date formatter gets index + 1, so its own fields use the deeper level's
            // separator.
            sb.Append(DateFormatter.FormatDateTime(index + 1, drivingChoice.DepartureTime));
            sb.Append(param);
            sb.Append(TrafficModelFormatter.FormatTrafficModel(drivingChoice.TrafficModel));

            result = sb.ToString();
        }

        return result;
    }
}
