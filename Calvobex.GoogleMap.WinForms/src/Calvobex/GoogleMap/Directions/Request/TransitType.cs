/*
 * Holds transit options for a directions request: departure and arrival times, a list of transit
 * modes and an optional routing preference.
 */
using System;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Directions.Request;

public class TransitType
{
    public DateTime DepartureTime
    {
        get;
        set;
    }
    public DateTime ArrivalTime
    {
        get;
        set;
    }
    public List<TransitModeOption> ModeCollection
    {
        get;
        set;
    }
    public TransitRoutePreferenceOption? RoutingPreference
    {
        get;
        set;
    }

    public TransitType()
    {
        // Both times default to local construction time, each read separately.
        DepartureTime = DateTime.Now;
        ArrivalTime = DateTime.Now;
        ModeCollection = null;
        RoutingPreference = null;
    }
}
