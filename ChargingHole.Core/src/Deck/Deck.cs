/*
 * Deck is a product with no members beyond name and base price.
 */
using ChargingHole.Core.Products;
namespace ChargingHole.Core.Deck
{
    public class Deck : Product
    {

    }
}
