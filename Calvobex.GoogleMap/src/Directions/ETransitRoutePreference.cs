/*
 * Two transit route preferences, FewerTransfers being value zero and the default.
 */
namespace Calvobex.GoogleMap.Directions {
    public enum ETransitRoutePreference {
        FewerTransfers,
        LessWalking
    }
}
