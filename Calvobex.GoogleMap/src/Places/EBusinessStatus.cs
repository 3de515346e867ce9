/*
 * Three business states, with Operational as value zero and so the default.
 */
namespace Calvobex.GoogleMap.Places {
    public enum EBusinessStatus {
        Operational,
        ClosedTemporarily,
        ClosedPermanently
    }
}
