/*
 * Rebuilds a tree of directions objects from a delimited text form, with one parser class for each
 * level: the result, its routes, their legs, the legs' steps, and the geocoded waypoints. Each
 * single-item method splits its string into columns with ValueParser.SplitByDelimiter, requires
 * exactly as many columns as its private ItemOption enum has members, and hands each column to the
 * parser for that field. Each collection method splits its string into items and passes them one
 * at a time to the single-item method. IdCounter is passed one higher at each nested call. For
 * example, ParseResult(0, …) splits with 0, its routes with 1, each route with 2, legs with 3,
 * each leg with 4, steps with 5 and each step with 6.
 */
using Calvobex.GoogleMap.Directions.Results;

internal class GeocodedWaypointParser
{
    #region Column layout
    /// <summary>
    /// Holds the member count of ItemOption, 3 here. The enum values are also used as column
    /// indices, so they must stay numbered 0 to n-1 in the column order of the text. Adding a
    /// member raises the column count that every input must match.
    /// </summary>
    private static readonly int TotalColumns = System.Enum.GetValues(typeof(ItemOption)).Length;

    private enum ItemOption
    {
        PartialMatch = 0,
        PlaceId = 1,
        TypeCollection = 2
    }
    #endregion Column layout

    #region Methods (parsing)

    internal static DirectionsGeocodedWaypoint ParseWaypoint(int IdCounter, string strItem)
    {
        DirectionsGeocodedWaypoint DirectionsGeocodedWaypointItem;
        // An input equal to the string StringLookup2.Lookup returns for this key counts as an
        // absent waypoint and gives null before any splitting. A null strItem throws
        // NullReferenceException here, so callers must pass a string.
        if (strItem.Equals(StringLookup2.Lookup("", 58630)))
        {
            return null;
        }
        string[] ColumnValues = ValueParser.SplitByDelimiter(IdCounter, strItem);
        // Only an exact column count is accepted. A string that splits into 2 or 4 pieces yields
        // null instead of a partly filled object, so the index reads below can never go out of
        // range.
        if (ColumnValues.Length == TotalColumns)
        {
            // TypeCollection is itself a list, so it is split one nesting level deeper with
            // IdCounter + 1. PartialMatch and PlaceId are single values and need no counter.
            DirectionsGeocodedWaypointItem = new DirectionsGeocodedWaypoint
            {
                PartialMatch = ValueParser.ParseNullableBool(ColumnValues[(int)ItemOption.PartialMatch]),
                PlaceId = ValueParser.NullIfPlaceholder(ColumnValues[(int)ItemOption.PlaceId]),
                TypeCollection = ValueParser.SplitToStringList(IdCounter + 1, ColumnValues[(int)ItemOption.TypeCollection])
            };
        }
        else
        {
            DirectionsGeocodedWaypointItem = null;
        }
        return DirectionsGeocodedWaypointItem;
    }

    /// <summary>
    /// Returns null rather than an empty list in three cases: the collection sentinel, a split that
    /// gives no pieces, or every piece being rejected. Callers must null-check and cannot tell
    /// these cases apart.
    /// </summary>
    internal static System.Collections.Generic.List<DirectionsGeocodedWaypoint> ParseWaypoints(int IdCounter, string strInCollection)
    {
        string[] SubItemCollection = default;
        DirectionsGeocodedWaypoint DirectionsGeocodedWaypointItem = default;
        int ItemIndex = default;
        bool SubItemIsNull = default;
        if (strInCollection.Equals(StringLookup2.Lookup("", 62510)))
        {
            return null;
        }
        SubItemCollection = ValueParser.SplitByDelimiter(IdCounter, strInCollection);
        if (SubItemCollection.Length == 0)
        {
            return null;
        }
        System.Collections.Generic.List<DirectionsGeocodedWaypoint> RtnCollection = new System.Collections.Generic.List<DirectionsGeocodedWaypoint>();

        while (ItemIndex < SubItemCollection.Length)
        {
            string strItem = SubItemCollection[ItemIndex];
            // Each item lies one level below the collection string, so it is parsed with IdCounter
            // + 1. A rejected item is skipped without error, so position i in the result need not
            // match piece i of the input.
            DirectionsGeocodedWaypointItem = ParseWaypoint(IdCounter + 1, strItem);
            SubItemIsNull = (DirectionsGeocodedWaypointItem == null);
            if (SubItemIsNull == false)
            {
                RtnCollection.Add(DirectionsGeocodedWaypointItem);
            }
            ItemIndex = ItemIndex + 1;
        }
        // For example, three pieces that all have the wrong column count leave this list empty,
        // and it is turned into null below.
        if (RtnCollection.Count > 0)
        {
            return RtnCollection;
        }
        else
        {
            return null;
        }
    }

    #endregion Methods (parsing)
}

internal class LegParser
{
    #region Column layout
    /// <summary>
    /// Evaluates to 11, so a leg string must split into exactly eleven columns.
    /// </summary>
    private static readonly int TotalColumns = System.Enum.GetValues(typeof(ItemOption)).Length;

    private enum ItemOption
    {
        ArrivalTime = 0,
        DepartureTime = 1,
        Distance = 2,
        Duration = 3,
        DurationInTraffic = 4,
        EndAddress = 5,
        EndLocation = 6,
        StartAddress = 7,
        StartLocation = 8,
        StepCollection = 9,
        ViaWayPointCollection = 10
    }
    #endregion Column layout

    #region Methods (parsing)

    internal static DirectionsLeg ParseLeg(int IdCounter, string strItem)
    {
        DirectionsLeg DirectionsLegItem;
        // The leg sentinel is looked up with its own key, separate from the collection sentinel
        // used in ParseLegs.
        if (strItem.Equals(StringLookup2.Lookup("", 57830)))
        {
            return null;
        }
        string[] ColumnValues = ValueParser.SplitByDelimiter(IdCounter, strItem);
        // A leg with any other column count is discarded whole. ParseLegs then drops it, so one
        // malformed leg shortens the route's leg list and does not fail the route.
        if (ColumnValues.Length == TotalColumns)
        {
            // Every nested field gets IdCounter + 1. The step column continues down through
            // StepParser.ParseSteps, and ViaWayPointCollection goes through the list form of
            // LocationFormatter. The two addresses are plain strings passed through
            // NullIfPlaceholder.
            DirectionsLegItem = new DirectionsLeg
            {
                ArrivalTime = DirectionsDateTimeParser.ParseDateTime(IdCounter + 1, ColumnValues[(int)ItemOption.ArrivalTime]),
                DepartureTime = DirectionsDateTimeParser.ParseDateTime(IdCounter + 1, ColumnValues[(int)ItemOption.DepartureTime]),
                Distance = DistanceParser.ParseDistance(IdCounter + 1, ColumnValues[(int)ItemOption.Distance]),
                Duration = DurationParser.ParseDuration(IdCounter + 1, ColumnValues[(int)ItemOption.Duration]),
                DurationInTraffic = DurationParser.ParseDuration(IdCounter + 1, ColumnValues[(int)ItemOption.DurationInTraffic]),
                EndAddress = ValueParser.NullIfPlaceholder(ColumnValues[(int)ItemOption.EndAddress]),
                EndLocation = LocationFormatter.ParseLocation(IdCounter + 1, ColumnValues[(int)ItemOption.EndLocation]),
                StartAddress = ValueParser.NullIfPlaceholder(ColumnValues[(int)ItemOption.StartAddress]),
                StartLocation = LocationFormatter.ParseLocation(IdCounter + 1, ColumnValues[(int)ItemOption.StartLocation]),
                StepCollection = StepParser.ParseSteps(IdCounter + 1, ColumnValues[(int)ItemOption.StepCollection]),
                ViaWayPointCollection = LocationFormatter.ParseLocations(IdCounter + 1, ColumnValues[(int)ItemOption.ViaWayPointCollection])
            };
        }
        else
        {
            DirectionsLegItem = null;
        }
        return DirectionsLegItem;
    }

    /// <summary>
    /// Follows the same split, parse-each and drop-nulls pattern as ParseWaypoints, and returns
    /// null instead of an empty list.
    /// </summary>
    internal static System.Collections.Generic.List<DirectionsLeg> ParseLegs(int IdCounter, string strInCollection)
    {
        string[] SubItemCollection = default;
        DirectionsLeg DirectionsLegItem = default;
        int ItemIndex = default;
        bool SubItemIsNull = default;
        if (strInCollection.Equals(StringLookup2.Lookup("", 63375)))
        {
            return null;
        }
        SubItemCollection = ValueParser.SplitByDelimiter(IdCounter, strInCollection);
        if (SubItemCollection.Length == 0)
        {
            return null;
        }
        System.Collections.Generic.List<DirectionsLeg> RtnCollection = new System.Collections.Generic.List<DirectionsLeg>();

        while (ItemIndex < SubItemCollection.Length)
        {
            string strItem = SubItemCollection[ItemIndex];
            // The counter passed here is one above the one used to split the collection, and
            // ParseLeg adds one more for its fields.
            DirectionsLegItem = ParseLeg(IdCounter + 1, strItem);
            SubItemIsNull = (DirectionsLegItem == null);
            if (SubItemIsNull == false)
            {
                RtnCollection.Add(DirectionsLegItem);
            }
            ItemIndex = ItemIndex + 1;
        }
        if (RtnCollection.Count > 0)
        {
            return RtnCollection;
        }
        // Reached when every leg string was rejected. It gives the same null as the early returns
        // above.
        return null;
    }

    #endregion Methods (parsing)
}

internal class DirectionsResultParser
{
    #region Column layout
    /// <summary>
    /// Evaluates to 2, one column for waypoints and one for routes.
    /// </summary>
    private static readonly int TotalColumns = System.Enum.GetValues(typeof(ItemOption)).Length;

    private enum ItemOption
    {
        GeocodedWaypointsCollection = 0,
        RouteCollection = 1
    }
    #endregion Column layout

    #region Methods (parsing)

    internal static DirectionsResult ParseResult(int IdCounter, string strItem)
    {
        DirectionsResult DirectionsResultItem;
        // The sentinel check comes before splitting, so a whole absent result costs no parsing
        // work.
        if (strItem.Equals(StringLookup2.Lookup("", 60922)))
        {
            return null;
        }
        string[] ColumnValues = ValueParser.SplitByDelimiter(IdCounter, strItem);
        // With exactly two columns, both collections are parsed. Either may still come back null
        // on its own without making the result null.
        if (ColumnValues.Length == TotalColumns)
        {
            // This is the top of the tree. Whatever IdCounter is passed here becomes the base from
            // which every deeper level counts up.
            DirectionsResultItem = new DirectionsResult
            {
                GeocodedWaypointsCollection = GeocodedWaypointParser.ParseWaypoints(IdCounter + 1, ColumnValues[(int)ItemOption.GeocodedWaypointsCollection]),
                RouteCollection = RouteParser.ParseRoutes(IdCounter + 1, ColumnValues[(int)ItemOption.RouteCollection])
            };
        }
        else
        {
            DirectionsResultItem = null;
        }
        return DirectionsResultItem;
    }

    #endregion Methods (parsing)
}

internal class RouteParser
{
    #region Column layout
    /// <summary>
    /// Evaluates to 8, matching the eight column indices in ItemOption.
    /// </summary>
    private static readonly int TotalColumns = System.Enum.GetValues(typeof(ItemOption)).Length;

    private enum ItemOption
    {
        Bounds = 0,
        Copyrights = 1,
        Fare = 2,
        LegCollection = 3,
        OverviewPathCollection = 4,
        OverviewPolyline = 5,
        WarningCollection = 6,
        WaypointOrderCollection = 7
    }
    #endregion Column layout

    #region Methods (parsing)

    internal static DirectionsRoute ParseRoute(int IdCounter, string strItem)
    {
        DirectionsRoute DirectionsRouteItem;
        // A route equal to this key's sentinel string gives null, and ParseRoutes then leaves it
        // out.
        if (strItem.Equals(StringLookup2.Lookup("", 63164)))
        {
            return null;
        }
        string[] ColumnValues = ValueParser.SplitByDelimiter(IdCounter, strItem);
        // A column count other than eight rejects the route without an exception.
        if (ColumnValues.Length == TotalColumns)
        {
            DirectionsRouteItem = new DirectionsRoute
            {
                Bounds = BoundsFormatter.ParseBounds(IdCounter + 1, ColumnValues[(int)ItemOption.Bounds]),
                Copyrights = ValueParser.NullIfPlaceholder(ColumnValues[(int)ItemOption.Copyrights]),
                Fare = TransitFareParser.ParseTransitFare(IdCounter + 1, ColumnValues[(int)ItemOption.Fare]),
                LegCollection = LegParser.ParseLegs(IdCounter + 1, ColumnValues[(int)ItemOption.LegCollection]),
                OverviewPathCollection = LocationFormatter.ParseLocations(IdCounter + 1, ColumnValues[(int)ItemOption.OverviewPathCollection]),
                OverviewPolyline = ValueParser.NullIfPlaceholder(ColumnValues[(int)ItemOption.OverviewPolyline]),
                WarningCollection = ValueParser.SplitToStringList(IdCounter + 1, ColumnValues[(int)ItemOption.WarningCollection]),
                WaypointOrderCollection = ValueParser.SplitToIntList(IdCounter + 1, ColumnValues[(int)ItemOption.WaypointOrderCollection])
            };
        }
        else
        {
            DirectionsRouteItem = null;
        }
        return DirectionsRouteItem;
    }

    /// <summary>
    /// Collects the routes that parse successfully. It returns null for the sentinel, for an empty
    /// split, or when none survive.
    /// </summary>
    internal static System.Collections.Generic.List<DirectionsRoute> ParseRoutes(int IdCounter, string strInCollection)
    {
        string[] SubItemCollection = default;
        DirectionsRoute DirectionsRouteItem = default;
        int ItemIndex = default;
        bool SubItemIsNull = default;
        if (strInCollection.Equals(StringLookup2.Lookup("", 60644)))
        {
            return null;
        }
        SubItemCollection = ValueParser.SplitByDelimiter(IdCounter, strInCollection);
        if (SubItemCollection.Length == 0)
        {
            return null;
        }
        System.Collections.Generic.List<DirectionsRoute> RtnCollection = new System.Collections.Generic.List<DirectionsRoute>();

        while (ItemIndex < SubItemCollection.Length)
        {
            string strItem = SubItemCollection[ItemIndex];
            // Rejected routes are dropped, so the returned list can be shorter than the number of
            // pieces.
            DirectionsRouteItem = ParseRoute(IdCounter + 1, strItem);
            SubItemIsNull = (DirectionsRouteItem == null);
            if (SubItemIsNull == false)
            {
                RtnCollection.Add(DirectionsRouteItem);
            }
            ItemIndex = ItemIndex + 1;
        }
        // A non-empty list is returned. Otherwise the result is null and never an empty list.
        if (RtnCollection.Count > 0)
        {
            return RtnCollection;
        }
        else
        {
            return null;
        }
    }

    #endregion Methods (parsing)
}

internal class StepParser
{
    #region Column layout
    /// <summary>
    /// Evaluates to 9, so a step string must split into exactly nine columns.
    /// </summary>
    private static readonly int TotalColumns = System.Enum.GetValues(typeof(ItemOption)).Length;

    private enum ItemOption
    {
        Distance = 0,
        Duration = 1,
        EndLocation = 2,
        Instructions = 3,
        Path = 4,
        StartLocation = 5,
        StepCollection = 6,
        Transit = 7,
        TravelMode = 8
    }
    #endregion Column layout

    #region Methods (parsing)

    /// <summary>
    /// Steps nest recursively: the StepCollection column is parsed by ParseSteps, which calls back
    /// into this method. The recursion ends when a nested column equals the ParseSteps sentinel,
    /// splits into nothing, or yields no valid steps.
    /// </summary>
    internal static DirectionsStep ParseStep(int IdCounter, string strItem)
    {
        DirectionsStep DirectionsStepItem;
        if (strItem.Equals(StringLookup2.Lookup("", 58911)))
        {
            return null;
        }
        string[] ColumnValues = ValueParser.SplitByDelimiter(IdCounter, strItem);
        if (ColumnValues.Length == TotalColumns)
        {
            // Each recursion level raises IdCounter by two, one in ParseSteps and one here. A step
            // parsed with 6 splits its sub-steps with 7 and each sub-step with 8. TravelMode is
            // parsed from the raw column without a counter.
            DirectionsStepItem = new DirectionsStep
            {
                Distance = DistanceParser.ParseDistance(IdCounter + 1, ColumnValues[(int)ItemOption.Distance]),
                Duration = DurationParser.ParseDuration(IdCounter + 1, ColumnValues[(int)ItemOption.Duration]),
                EndLocation = LocationFormatter.ParseLocation(IdCounter + 1, ColumnValues[(int)ItemOption.EndLocation]),
                Instructions = ValueParser.NullIfPlaceholder(ColumnValues[(int)ItemOption.Instructions]),
                Path = LocationFormatter.ParseLocations(IdCounter + 1, ColumnValues[(int)ItemOption.Path]),
                StartLocation = LocationFormatter.ParseLocation(IdCounter + 1, ColumnValues[(int)ItemOption.StartLocation]),
                StepCollection = ParseSteps(IdCounter + 1, ColumnValues[(int)ItemOption.StepCollection]),
                Transit = TransitDetailsParser.ParseTransitDetails(IdCounter + 1, ColumnValues[(int)ItemOption.Transit]),
                TravelMode = TravelModeParser.ParseTravelMode(ColumnValues[(int)ItemOption.TravelMode])
            };
        }
        else
        {
            DirectionsStepItem = null;
        }
        return DirectionsStepItem;
    }

    /// <summary>
    /// Used both for a leg's steps and for each step's sub-steps, so the same null-for-empty rule
    /// applies at every depth.
    /// </summary>
    internal static System.Collections.Generic.List<DirectionsStep> ParseSteps(int IdCounter, string strInCollection)
    {
        string[] SubItemCollection = default;
        DirectionsStep DirectionsStepItem = default;
        int ItemIndex = default;
        bool SubItemIsNull = default;
        if (strInCollection.Equals(StringLookup2.Lookup("", 61026)))
        {
            return null;
        }
        SubItemCollection = ValueParser.SplitByDelimiter(IdCounter, strInCollection);
        if (SubItemCollection.Length == 0)
        {
            return null;
        }
        System.Collections.Generic.List<DirectionsStep> RtnCollection = new System.Collections.Generic.List<DirectionsStep>();

        while (ItemIndex < SubItemCollection.Length)
        {
            string strItem = SubItemCollection[ItemIndex];
            // A step rejected for a sentinel or a column-count mismatch is skipped, and its
            // sub-steps are lost with it.
            DirectionsStepItem = ParseStep(IdCounter + 1, strItem);
            SubItemIsNull = (DirectionsStepItem == null);
            if (SubItemIsNull == false)
            {
                RtnCollection.Add(DirectionsStepItem);
            }
            ItemIndex = ItemIndex + 1;
        }
        // A list whose steps were all rejected is returned as null. The DirectionsStep or
        // DirectionsLeg above then holds null for StepCollection.
        if (RtnCollection.Count > 0)
        {
            return RtnCollection;
        }
        return null;
    }

    #endregion Methods (parsing)
}
