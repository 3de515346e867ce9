/*
 * Contract for a route waypoint exposing a settable Stopover flag.
 */
namespace Calvobex.GoogleMap.Directions.Request
{
    public interface IWayPoint
    {
        bool Stopover { get; set; }
    }
}
