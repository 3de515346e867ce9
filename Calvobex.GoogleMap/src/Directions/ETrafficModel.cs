/*
 * Chooses among three traffic models, with BestGuess as value zero and so the default.
 */
namespace Calvobex.GoogleMap.Directions {
    public enum ETrafficModel {
        BestGuess,
        Optimistic,
        Pessimistic
    }
}
