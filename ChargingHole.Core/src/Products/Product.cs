/*
 * Holds the name and base price that every product type shares.
 */
namespace ChargingHole.Core.Products
{
    public class Product
    {
        private string name;
        public string Name { get => name; set => name = value; }

        private double priceBase;
        public double PriceBase { get => priceBase; set => priceBase = value; }
    }
}
