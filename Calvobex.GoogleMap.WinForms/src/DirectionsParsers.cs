// Readers of the directions result parts the directions parsers name but leave out, written as
// those parsers: the page's text is split at the delimiter of its nesting level, one column per
// member, and the placeholder of an empty value reads as null.
using System;
using System.Collections.Generic;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.Directions.Request;
using Calvobex.GoogleMap.Directions.Results;
using Calvobex.GoogleMap.DisplaySettings;

/// <summary>
/// Reads a distance part: two columns, text then value, split at the delimiter of the given nesting
/// level.
/// </summary>
internal static class DistanceParser
{
    /// <summary>
    /// Column positions: Text is column 0 and Value is column 1.
    /// </summary>
    private enum ItemOption { Text, Value }

    internal static Distance ParseDistance(int level, string text)
    {
        // Null when the text is missing, is the blank placeholder, or does not split into exactly
        // two columns, so a part that splits into three columns gives a null Distance rather than
        // a partial one.
        string[] items = DirectionsParts.Split(level, text, 2);
        // Each column is read on its own, so a placeholder text gives a null Text while the number
        // can still parse.
        return items == null ? null : new Distance
        {
            Text = ValueParser.NullIfPlaceholder(items[(int)ItemOption.Text]),
            Value = ValueParser.ParseNullableDouble(items[(int)ItemOption.Value])
        };
    }
}

internal static class DurationParser
{
    private enum ItemOption { Text, Value }

    internal static Duration ParseDuration(int level, string text)
    {
        // Same two-column layout as a distance, text then value.
        string[] items = DirectionsParts.Split(level, text, 2);
        return items == null ? null : new Duration
        {
            Text = ValueParser.NullIfPlaceholder(items[(int)ItemOption.Text]),
            Value = ValueParser.ParseNullableDouble(items[(int)ItemOption.Value])
        };
    }
}

internal static class TransitFareParser
{
    private enum ItemOption { Currency, Value }

    internal static TransitFare ParseTransitFare(int level, string text)
    {
        // Currency is in column 0 and the amount in column 1, read the same way as a distance.
        string[] items = DirectionsParts.Split(level, text, 2);
        return items == null ? null : new TransitFare
        {
            Currency = ValueParser.NullIfPlaceholder(items[(int)ItemOption.Currency]),
            Value = ValueParser.ParseNullableDouble(items[(int)ItemOption.Value])
        };
    }
}

internal static class TravelModeParser
{
    /// <summary>
    /// A missing or unreadable number gives null. Any parsed integer is cast to the enum, including
    /// one with no named member, because a C# cast from int to an enum does not check the value.
    /// </summary>
    internal static TravelModeOption? ParseTravelMode(string text)
    {
        int? value = ValueParser.ParseNullableInt(text);
        return value.HasValue ? (TravelModeOption?)value.Value : null;
    }
}

internal static class TransitDetailsParser
{
    /// <summary>
    /// The eight columns of a transit details part, in the order the page writes them; Split must
    /// find exactly this many.
    /// </summary>
    private enum ItemOption { ArrivalStop, DepartureStop, ArrivalTime, DepartureTime, HeadSign, HeadWay, Line, NumberOfStops }

    private enum StopOption { Name, Location }

    private enum LineOption { Name, ShortName, Agencies, Url, Icon, Color, TextColor, Vehicle }

    private enum AgencyOption { Name, Url, Phone }

    private enum VehicleOption { Name, Type, Icon, LocalIcon }

    internal static TransitDetails ParseTransitDetails(int level, string text)
    {
        // Nested parts such as stops, times and the line are read one level deeper, because their
        // inner columns use the next level's delimiter, while this level's delimiter separates
        // them from their siblings.
        string[] items = DirectionsParts.Split(level, text, 8);
        return items == null ? null : new TransitDetails
        {
            ArrivalStop = ParseStop(level + 1, items[(int)ItemOption.ArrivalStop]),
            DepartureStop = ParseStop(level + 1, items[(int)ItemOption.DepartureStop]),
            ArrivalTime = DirectionsDateTimeParser.ParseDateTime(level + 1, items[(int)ItemOption.ArrivalTime]),
            DepartureTime = DirectionsDateTimeParser.ParseDateTime(level + 1, items[(int)ItemOption.DepartureTime]),
            HeadSign = ValueParser.NullIfPlaceholder(items[(int)ItemOption.HeadSign]),
            HeadWay = ValueParser.ParseNullableInt(items[(int)ItemOption.HeadWay]),
            Line = ParseLine(level + 1, items[(int)ItemOption.Line]),
            NumberOfStops = ValueParser.ParseNullableInt(items[(int)ItemOption.NumberOfStops])
        };
    }

    /// <summary>
    /// A stop has a name and a location, and the location is one level deeper again, so a stop read
    /// at level 2 reads its location at level 3.
    /// </summary>
    private static TransitStop ParseStop(int level, string text)
    {
        string[] items = DirectionsParts.Split(level, text, 2);
        return items == null ? null : new TransitStop
        {
            Name = ValueParser.NullIfPlaceholder(items[(int)StopOption.Name]),
            Location = LocationFormatter.ParseLocation(level + 1, items[(int)StopOption.Location])
        };
    }

    private static TransitLine ParseLine(int level, string text)
    {
        string[] items = DirectionsParts.Split(level, text, 8);
        if (items == null)
            return null;

        // The list starts empty, so a line with no agencies gets an empty collection, not null.
        var agencies = new List<TransitAgency>();
        if (!items[(int)LineOption.Agencies].Equals(Common.BlankString))
        {
            // Agencies are separated at level + 1 and each agency's three fields at level + 2, so
            // a line read at level 2 splits agencies at 3 and fields at 4.
            foreach (string agency in ValueParser.SplitByDelimiter(level + 1, items[(int)LineOption.Agencies]))
            {
                string[] fields = DirectionsParts.Split(level + 2, agency, 3);
                // An agency that is the placeholder or does not have exactly three fields is
                // skipped without failing the line.
                if (fields != null)
                    agencies.Add(new TransitAgency
                    {
                        Name = ValueParser.NullIfPlaceholder(fields[(int)AgencyOption.Name]),
                        Url = ValueParser.NullIfPlaceholder(fields[(int)AgencyOption.Url]),
                        Phone = ValueParser.NullIfPlaceholder(fields[(int)AgencyOption.Phone])
                    });
            }
        }

        // The vehicle column splits into four fields, and if it is blank or the count differs,
        // Vehicle ends up null.
        string[] vehicle = DirectionsParts.Split(level + 1, items[(int)LineOption.Vehicle], 4);
        // The type is parsed before the object is built, so a missing or unreadable number gives a
        // null Type.
        int? vehicleType = vehicle == null ? null : ValueParser.ParseNullableInt(vehicle[(int)VehicleOption.Type]);
        return new TransitLine
        {
            Name = ValueParser.NullIfPlaceholder(items[(int)LineOption.Name]),
            ShortName = ValueParser.NullIfPlaceholder(items[(int)LineOption.ShortName]),
            TransitAgencyCollection = agencies,
            Url = ValueParser.NullIfPlaceholder(items[(int)LineOption.Url]),
            Icon = ValueParser.NullIfPlaceholder(items[(int)LineOption.Icon]),
            Color = ColorFormatter.ParseColor(items[(int)LineOption.Color]),
            TextColor = ColorFormatter.ParseColor(items[(int)LineOption.TextColor]),
            Vehicle = vehicle == null ? null : new TransitVehicle
            {
                Name = ValueParser.NullIfPlaceholder(vehicle[(int)VehicleOption.Name]),
                Type = vehicleType.HasValue ? (VehicleTypeOption?)vehicleType.Value : null,
                Icon = ValueParser.NullIfPlaceholder(vehicle[(int)VehicleOption.Icon]),
                LocalIcon = ValueParser.NullIfPlaceholder(vehicle[(int)VehicleOption.LocalIcon])
            }
        };
    }
}

internal static class DirectionsParts
{
    /// <summary>
    /// The columns of one part, or null for the empty placeholder or a wrong column count.
    /// </summary>
    internal static string[] Split(int level, string text, int count)
    {
        // The null test comes first, so Equals is never called on a null text.
        if (text == null || text.Equals(Common.BlankString))
            return null;

        string[] items = ValueParser.SplitByDelimiter(level, text);
        // Exactly count columns are required, and any other count yields null, so callers can
        // index every column without a range check.
        return items.Length == count ? items : null;
    }
}
