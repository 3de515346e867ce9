/*
 * Flattens a directions request into one string. Each part is formatted by its own formatter, and
 * the results are joined in a fixed order by a separator that ValueParser chooses from the index.
 * Nested parts get index + 1, so their inner fields use the next level's separator. The append
 * order is the layout of the result, so moving a line changes what each position means.
 */
using Calvobex.GoogleMap.Directions.Request;
using System.Text;

internal class DirectionsRequestFormatter
{
    internal static string BuildRequestQuery(int index, DirectionsRequest request)
    {
        var sb = default(StringBuilder);
        var result = default(string);

        // A null request yields null, not an empty string.
        if (request != null)
        {
            var param = ValueParser.GetSeparator(index);
            sb = new StringBuilder();

            sb.Append(LocationFormatter2.FormatLocation(index + 1, request.Origin));

            sb.Append(param);
            sb.Append(LocationFormatter2.FormatLocation(index + 1, request.Destination));

            sb.Append(param);
            sb.Append(TravelModeFormatter.FormatTravelMode(request.TravelMode));

            sb.Append(param);
            // A nested formatter that returns null appends nothing, but the separators around it
            // stay, so later fields keep their positions.
            sb.Append(TransitTypeFormatter.FormatTransitType(index + 1, request.TransitType));

            sb.Append(param);
            sb.Append(DrivingChoiceFormatter.FormatDrivingChoice(index + 1, request.DrivingChoice));

            sb.Append(param);
            sb.Append(UnitSystemFormatter.FormatUnitSystem(request.UnitSystem));

            sb.Append(param);
            sb.Append(WayPointFormatter.FormatWayPoints(index + 1, request.WayPointCollection));

            sb.Append(param);
            sb.Append(ValueParser.NullableBoolToString(request.OptimizeWaypoints));

            sb.Append(param);
            sb.Append(ValueParser.NullableBoolToString(request.ProvideRouteAlternatives));

            sb.Append(param);
            sb.Append(ValueParser.NullableBoolToString(request.AvoidHighways));

            sb.Append(param);
            sb.Append(ValueParser.NullableBoolToString(request.AvoidTolls));

            sb.Append(param);
            sb.Append(ValueParser.NullableBoolToString(request.AvoidFerries));

            sb.Append(param);
            sb.Append(ValueParser.EmptyToPlaceholder(request.Region));

            result = sb.ToString();
        }

        return result;
    }
}
