/*
 * Five price levels, ordered from Free at value zero up to VeryExpensive at value four.
 */
namespace Calvobex.GoogleMap.Places {
    public enum EPriceLevel {
        Free,
        Inexpensive,
        Moderate,
        Expensive,
        VeryExpensive
    }
}
