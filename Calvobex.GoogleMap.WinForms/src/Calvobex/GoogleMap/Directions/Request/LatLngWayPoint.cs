namespace Calvobex.GoogleMap.Directions.Request;

public class LatLngWayPoint : IWayPoint
{
    public double Lat
    {
        get;
        set;
    }
    public double Lng
    {
        get;
        set;
    }
    public bool Stopover
    {
        get;
        set;
    }
    /// <summary>
    /// Constructor of <see cref="LatLngWayPoint"/>.
    /// </summary>
    /// <param name="lat">The latitude of the way point.</param>
    /// <param name="lng">The Longitude of the way point.</param>
    /// <param name="stopover">Specifies if it is a stopover place (otherwise is a single pass way point).</param>
    public LatLngWayPoint(double lat, double lng, bool stopover)
    {
        this.Lat = lat;
        this.Lng = lng;
        this.Stopover = stopover;
    }
}
