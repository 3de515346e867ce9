/*
 * Holds driving options for a directions request: a departure time and an optional traffic model.
 */
using System;

namespace Calvobex.GoogleMap.Directions.Request;

public class DrivingChoice
{
    public DateTime DepartureTime
    {
        get;
        set;
    }
    public TrafficModelOption? TrafficModel
    {
        get;
        set;
    }

    public DrivingChoice()
    {
        // Defaults to local time at construction.
        DepartureTime = DateTime.Now;
        TrafficModel = null;
    }
}
