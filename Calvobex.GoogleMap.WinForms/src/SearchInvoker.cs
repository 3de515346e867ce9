/*
 * Turns each search request into a call of a JavaScript function on the map page and passes it to
 * Bridge.ReadStringAsync as a format template plus an object array of arguments; the value that
 * call returns is not used here. Every Execute validates its request before it reads any field.
 * Query and phone searches pick their arguments from the location bias: origin first, then bounds,
 * then center with radius, and the search text alone when none is set. Nearby, text and radar
 * searches pass the output of a request builder and a fixed second value.
 */
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Places.Search;
using Calvobex.GoogleMap.Places.Search.NearbySearch;
using Calvobex.GoogleMap.Places.Search.PhoneNumberSearch;
using Calvobex.GoogleMap.Places.Search.QuerySearch;
using Calvobex.GoogleMap.Places.Search.RadarSearch;
using Calvobex.GoogleMap.Places.Search.TextSearch;

internal partial class SearchInvoker
{
    /// <summary>
    /// Assigned only in the constructor, so one bridge serves every call made through this
    /// instance. The constructor makes no null check, so a null bridge shows up as a
    /// NullReferenceException on the first Execute, after validation has run.
    /// </summary>
    internal ConnectivityMonitorBase Bridge { get; private set; }

    internal SearchInvoker(ConnectivityMonitorBase bridge)
    {
        this.Bridge = bridge;

    }

    /// <summary>
    /// Calls a JavaScript function to perform a question search 
    /// </summary>
    internal void Execute(QuerySearchRequest queryParams)
    {
        // Validation runs before the bias is inspected, so whatever it does with a bad request
        // happens before any script call is sent.
        queryParams.Validate();

        if (queryParams.LocationBias != null)
        {
            // The first non-null bias field wins, so a bias holding both an origin and bounds
            // sends only the origin. For example, query "cafe" with origin (48.85, 2.35) becomes
            // querySearch with the arguments "cafe", 48.85 and 2.35.
            if (queryParams.LocationBias.Origin != null)
            {
                Bridge.ReadStringAsync("querySearch({0},{1},{2})", new object[] { queryParams.Query, queryParams.LocationBias.Origin.Lat,
                    queryParams.LocationBias.Origin.Lng });
                return;
            }

            if (queryParams.LocationBias.Bounds != null)
            {
                var bounds = queryParams.LocationBias.Bounds;
                // The corners go out south-west first, latitude before longitude, which makes five
                // arguments in all.
                Bridge.ReadStringAsync("querySearch({0},{1},{2},{3},{4})", new object[] { queryParams.Query,
                    bounds.SwLatLng.Lat, bounds.SwLatLng.Lng, bounds.NeLatLng.Lat, bounds.NeLatLng.Lng });

                return;
            }
            if (queryParams.LocationBias.Center != null)
            {
                var coordinates = queryParams.LocationBias.Center;

                // The center form carries four arguments: the text, the center's latitude and
                // longitude, and the bias radius.
                Bridge.ReadStringAsync("querySearch({0},{1},{2}, {3})", new object[] { queryParams.Query,
                      coordinates.Lat, coordinates.Lng, queryParams.LocationBias.Radius });

                return;
            }
        }
        // Reached when there is no bias, or when its origin, bounds and center are all null.
        Bridge.ReadStringAsync("querySearch({0})", new object[] { queryParams.Query });
    }

    /// <summary>
    /// Calls a JavaScript function to execute place details 
    /// </summary>
    internal void Execute(PlaceDetailsRequest queryParams)
    {
        queryParams.Validate();

        Bridge.ReadStringAsync("placesDetailsSearch({0})", new object[] { queryParams.PlaceId });
    }

    /// <summary>
    /// Calls a JavaScript function to perform phone number search 
    /// </summary>
    internal void Execute(PhoneNumberSearchRequest queryParams)
    {
        queryParams.Validate();

        if (queryParams.LocationBias != null)
        {
            // Same precedence as the query search (origin, then bounds, then center), with the
            // phone number as the first argument.
            if (queryParams.LocationBias.Origin != null)
            {
                Bridge.ReadStringAsync("phoneSearch({0},{1},{2})", new object[] { queryParams.PhoneNumber, queryParams.LocationBias.Origin.Lat,
                    queryParams.LocationBias.Origin.Lng });
                return;
            }

            if (queryParams.LocationBias.Bounds != null)
            {
                var bounds = queryParams.LocationBias.Bounds;
                Bridge.ReadStringAsync("phoneSearch({0},{1},{2},{3},{4})", new object[] { queryParams.PhoneNumber,
                    bounds.SwLatLng.Lat, bounds.SwLatLng.Lng, bounds.NeLatLng.Lat, bounds.NeLatLng.Lng });

                return;
            }
            if (queryParams.LocationBias.Center != null)
            {
                var coordinates = queryParams.LocationBias.Center;

                Bridge.ReadStringAsync("phoneSearch({0},{1},{2}, {3})", new object[] { queryParams.PhoneNumber,
                    coordinates.Lat, coordinates.Lng, queryParams.LocationBias.Radius });

                return;
            }
        }

        Bridge.ReadStringAsync("phoneSearch({0})", new object[] { queryParams.PhoneNumber });
    }

    /// <summary>
    /// Calls a JavaScript function to execute nearby search
    /// </summary>
    internal void Execute(NearbySearchLocationRadiusRequest queryParams)
    {
        queryParams.Validate();
        Bridge.ReadStringAsync("nearbySearch({0},{1},{2},{3})", new object[] { NearbySearchRadiusUrlBuilder.BuildRadiusQuery(0, queryParams), 1 });
    }

    /// <summary>
    /// Calls a JavaScript function to execute text search 
    /// </summary>
    internal void Execute(TextSearchBoundsRequest queryParams)
    {
        queryParams.Validate();

        Bridge.ReadStringAsync("textSearch({0},{1},{2},{3},{4})", new object[] { BoundsRequestQueryBuilder.Build(0, queryParams), 2 });
    }

    /// <summary>
    /// Calls a JavaScript function to execute radar search 
    /// </summary>
    internal void Execute(RadarSearchBoundsRequest queryParams)
    {
        queryParams.Validate();

        Bridge.ReadStringAsync("radarSearch({0},{1},{2},{3},{4})", new object[] { BoundsRequestFormatter.FormatBoundsRequest(0, queryParams), 4 });
    }
}
