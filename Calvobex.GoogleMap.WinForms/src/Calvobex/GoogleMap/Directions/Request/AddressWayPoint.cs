using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Directions.Request;

public class AddressWayPoint : IWayPoint
{
    public string Address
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
    /// Constructor of <see cref="AddressWayPoint"/>.
    /// </summary>
    /// <param name="address">The address way point.</param>
    /// <param name="stopover">Specifies if it is a stopover place (otherwise is a single pass way point).</param>
    public AddressWayPoint(string address, bool stopover)
    {
        Address = address;
        Stopover = stopover;
    }
}
