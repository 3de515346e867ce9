/*
 * Chooses Metric or Imperial units; Metric is value zero, so it is the default.
 */
namespace Calvobex.GoogleMap.Directions {
    public enum EUnitSystem {
        Metric,
        Imperial
    }
}
