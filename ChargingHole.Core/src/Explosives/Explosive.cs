/*
 * Adds to a product an identifier and a price basis of per kilo or per unit. The subtypes set the
 * basis and read it when pricing.
 */
using System;

namespace ChargingHole.Core.Explosives
{
    public class Explosive : Products.Product
    {
        private string id;
        public string Id { get {
                if (id == "" || id == null)
                {
                    // An empty or null id is replaced on read by a new GUID whose hyphens become
                    // underscores. UpdateId forces a new one.
                    id = Guid.NewGuid().ToString().Replace("-", "_");
                }
                return id; } set  { id = value; } }
        private priceDefinition price_Definition;
        public priceDefinition Price_Definition { get => price_Definition; set => price_Definition = value; }

        public enum priceDefinition
        {
            perKilo,
            perUnit
        }

        public void UpdateId()
        {
            id = System.Guid.NewGuid().ToString().Replace("-", "_");
        }
    }
}
