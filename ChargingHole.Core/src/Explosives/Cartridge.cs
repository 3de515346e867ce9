/*
 * Describes a cartridge by Density, Rws, Vod and its size and weight, all range-checked in the
 * constructor, with a price basis chosen by the caller. Price turns a per-unit base price into a
 * price per weight by dividing by Weight. GetMyVolume treats the cartridge as a cylinder.
 * SelectiveChargeRule reads Density to break ties.
 */
using ChargingHole.Core;
using System;

namespace ChargingHole.Core.Explosives
{
    public class Cartridge : Explosive
    {

        private double density = 1.25;

        private double rws = 108;

        private double vod = 4000;

        private double diameter = 0.032;

        private double length = 0.25;

        private double weight = 0.26;


        public double Density { get => density; set => density = value; }

        public double Rws { get => rws; set => rws = value; }

        public double Vod { get => vod; set => vod = value; }
        public double Diameter { get => diameter; set => diameter = value; }
        public double Length { get => length; set => length = value; }
        public double Weight { get
            {
                // Weights below 0.01 are raised to 0.01 on read, and the stored field is changed
                // too. The constructor accepts weights down to 0.001, so anything from 0.001 up to
                // 0.01 is later read as 0.01, which keeps Price from dividing by a tiny number.
                if(weight < 0.01)
                {
                    // the weight is so small that cause const error
                    weight = 0.01;
                }
                return weight;
            }
            set => weight = value; }

        public double Price
        {
            get
            {
                switch (Price_Definition)
                {
                    // For example, a PriceBase of 2.6 per unit with Weight 0.26 gives 10 per
                    // weight unit. A perKilo basis returns PriceBase unchanged.
                    case priceDefinition.perUnit: return PriceBase / Weight;
                    default: return PriceBase;
                }
            }
        }

        public Cartridge(double density, double rws, double vod, double diameter, double length, double weight, string name, double priceBase, priceDefinition price_Definition)
        {
            if (density < 0.1 || density > 3)
            {
                throw new Exception(Resource.invalidExplosiveDensityRange);
            }

            if (rws < 1 || rws > 1000)
            {
                throw new Exception(Resource.invalidExplosiveRwsRange);
            }

            if (vod < 1 || vod > 100000)
            {
                throw new Exception(Resource.invalidExplosiveVodRange);
            }

            if (diameter < 0.001 || diameter > 5)
            {
                throw new Exception(Resource.invalidExplosiveDiameterRange);
            }

            if (length < 0.001 || length > 5)
            {
                throw new Exception(Resource.invalidExplosiveLengthRange);
            }

            // All six checks run before any assignment, and the first failing one decides the
            // message.
            if (weight < 0.001 || weight > 100)
            {
                throw new Exception(Resource.invalidExplosiveWeightRange);
            }

            Density = density;
            Rws = rws;
            Vod = vod;
            Diameter = diameter;
            Length = length;
            Weight = weight;
            Name = name;
            PriceBase = priceBase;
            Price_Definition = price_Definition;
        }

        public double GetMyVolume()
        {
            // This is the cylinder volume pi times r squared times L. For example, diameter 0.032
            // and length 0.25 give about 0.000201.
            return Math.PI * Math.Pow(this.Diameter / 2, 2) * this.Length;
        }


    }
}
