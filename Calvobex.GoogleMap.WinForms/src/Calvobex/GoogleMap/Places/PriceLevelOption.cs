/*
 * Place price levels from Free, zero, to VeryExpensive, four.
 */
namespace Calvobex.GoogleMap.Places
{
    public enum PriceLevelOption
    {
        Free,
        Inexpensive,
        Moderate,
        Expensive,
        VeryExpensive
    }
}
