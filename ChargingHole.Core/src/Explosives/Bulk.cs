/*
 * Describes a bulk explosive by Density, Rws and Vod, each checked against a fixed inclusive range
 * in the constructor. It is priced per kilo. SelectiveChargeRule reads Density to break ties
 * between products.
 */
using ChargingHole.Core;
using System;

namespace ChargingHole.Core.Explosives
{
    public class Bulk : Explosive
    {
        private double density = 0.8;
   
        private double rws = 100;
      
        private double vod = 3000;

        public double Density { get => density; set => density = value; }

        public double Rws { get => rws; set => rws = value; }

        public double Vod { get => vod; set => vod = value; }
      

    
        public double Price
        {
            get
            {
                // Reading Price resets Price_Definition to perKilo, the same basis the constructor
                // sets, so the base price is always treated as per kilo.
                this.Price_Definition = priceDefinition.perKilo;
                return PriceBase;
            }
        }

        public Bulk(double density, double rws, double vod, string name, double priceBase)
        {
            // For example, a density of 0.1 or 3 is accepted, while 0.09 throws.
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
        
            Density = density;
            Rws = rws;
            Vod = vod;      
            Name = name;
            PriceBase = priceBase;
            Price_Definition = priceDefinition.perKilo;
        }

    }
}
