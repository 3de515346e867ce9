/*
 * Transit route preferences: FewerTransfers is zero, LessWalking is one.
 */
namespace Calvobex.GoogleMap.Directions.Request
{
    public enum TransitRoutePreferenceOption
    {
        FewerTransfers,
        LessWalking,
    }
}
