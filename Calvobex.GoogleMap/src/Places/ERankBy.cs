/*
 * Ranks place results by Prominence, which is value zero and the default, or by Distance.
 */
namespace Calvobex.GoogleMap.Places {
    public enum ERankBy {
        Prominence,
        Distance
    }
}
