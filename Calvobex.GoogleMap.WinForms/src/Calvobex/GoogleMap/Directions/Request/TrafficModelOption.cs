/*
 * Traffic model choices for directions requests; BestGuess is zero.
 */
namespace Calvobex.GoogleMap.Directions.Request
{
    public enum TrafficModelOption
    {
        BestGuess,
        Optimistic,
        Pessimistic,
    }
}
