/*
 * Carries the options of one directions query and checks them before use. The constructor leaves
 * every option null except the travel mode, which starts as driving. Validate throws
 * ArgumentException when the origin, destination or any waypoint is missing or of an unsupported
 * kind, or when a driving departure time lies more than a minute in the past.
 */
using System;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Directions.Request;

public class DirectionsRequest
{
    public ILocation Origin
    {
        get;
        set;
    }
    public ILocation Destination
    {
        get;
        set;
    }
    public TravelModeOption TravelMode
    {
        get;
        set;
    }
    public TransitType TransitType
    {
        get;
        set;
    }
    public DrivingChoice DrivingChoice
    {
        get;
        set;
    }
    public UnitSystemOption? UnitSystem
    {
        get;
        set;
    }
    public List<IWayPoint> WayPointCollection
    {
        get;
        set;
    }
    public bool? OptimizeWaypoints
    {
        get;
        set;
    }
    public bool? ProvideRouteAlternatives
    {
        get;
        set;
    }
    public bool? AvoidHighways
    {
        get;
        set;
    }
    public bool? AvoidTolls
    {
        get;
        set;
    }
    public bool? AvoidFerries
    {
        get;
        set;
    }
    public string Region
    {
        get;
        set;
    }

    public DirectionsRequest()
    {
        TravelMode = TravelModeOption.Driving;
        TransitType = null;
        DrivingChoice = null;
        UnitSystem = null;
        Origin = null;
        Destination = null;
        WayPointCollection = null;
        OptimizeWaypoints = null;
        ProvideRouteAlternatives = null;
        AvoidHighways = null;
        AvoidTolls = null;
        AvoidFerries = null;
        Region = null;
    }
    public void Validate()
    {
        // The as-casts accept only the two known location kinds, so null and any other ILocation
        // implementation both count as missing.
        if (this.Origin as LatLngLocation == null && this.Origin as AddressLocation == null)
        {
            throw new ArgumentException($"{GetType().Name}: Missing origin.");
        }
        if (this.Destination as LatLngLocation == null && this.Destination as AddressLocation == null)
        {
            throw new ArgumentException($"{GetType().Name}: Missing destination.");
        }
        // A null waypoint list is allowed and skipped, but a null entry inside the list throws.
        if (this.WayPointCollection != null)
        {
            foreach (IWayPoint waypoint in this.WayPointCollection)
            {
                if (waypoint as LatLngWayPoint == null && waypoint as AddressWayPoint == null)
                {
                    throw new ArgumentException($"{GetType().Name}: Missing waypoint.");
                }
            }
        }
        // Without a driving choice there is no departure time to check, so validation ends here
        // and passes.
        if (this.DrivingChoice == null)
        {
            return;
        }
        // A departure 90 seconds ago gives tl = -1.5 minutes and throws; one 30 seconds ago gives
        // -0.5 and passes.
        TimeSpan tl = this.DrivingChoice.DepartureTime - DateTime.Now;
        // A minute's leeway, so the default departure time (the moment the choice was made) counts as now.
        if (tl.TotalMinutes < -1)
        {
            throw new ArgumentException($"{GetType().Name}: A valid departure time for driving choice must not be in the past.");
        }
    }
}
