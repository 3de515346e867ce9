/*
 * Ranking orders for place searches: Distance zero, Prominence one.
 */
namespace Calvobex.GoogleMap.Places
{
    public enum RankByOption
    {
        Distance,
        Prominence
    }
}
