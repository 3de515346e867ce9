/*
 * Describes a booster by Diameter, Length and Weight, each checked against a fixed range before it
 * is stored. A booster is always priced per unit. The field defaults last only until the
 * constructor, which overwrites all three.
 */
using ChargingHole.Core;
using System;

namespace ChargingHole.Core.Explosives
{
    public class Booster : Explosive
    {

        private double diameter = 0.046;

        private double length = 0.215;

        private double weight = 0.25;
 
        public double Price
        {
            get
            {
                // Reading Price also sets Price_Definition back to perUnit. Any other basis
                // assigned later is undone by the next read.
                this.Price_Definition = priceDefinition.perUnit;
                return PriceBase;
            }
        }

        public double Diameter { get => diameter; set => diameter = value; }
        public double Length { get => length; set => length = value; }
        public double Weight { get => weight; set => weight = value; }

        public Booster(double diameter, double length, double weight, string name, double priceBase)
        {
            // Ranges are inclusive. For example, 0.001 and 5 pass but 5.0001 throws, with the
            // message taken from the resource strings before any property is set.
            if (diameter < 0.001 || diameter > 5)
            {
                throw new Exception(Resource.invalidExplosiveDiameterRange);
            }

            if (length < 0.001 || length > 5)
            {
                throw new Exception(Resource.invalidExplosiveLengthRange);
            }

            if (weight < 0.001 || weight > 100)
            {
                throw new Exception(Resource.invalidExplosiveWeightRange);
            }

            Diameter = diameter;
            Length = length;
            Weight = weight;
            Name = name;
            PriceBase = priceBase;
            Price_Definition = priceDefinition.perUnit;
        }
    }
}
