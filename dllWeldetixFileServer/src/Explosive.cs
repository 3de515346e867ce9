/*
 * A serializable description of one explosive: a name, a free-text type and a set of numeric
 * properties. Each is a get/set over a private field that stores exactly what it is given.
 */
using System;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// An explosive product of a charge rule. Type is "bulk", "cartridge" or "booster" in any case;
    /// TotalUsed is the mass over the whole blast in kg (for boosters, units).
    /// </summary>
    [Serializable]
    public class Explosive
    {
        private string name = "";
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The setter does not limit the value to the kinds the summary names. Any string, in any
        /// casing, is stored as passed.
        /// </summary>
        private string type = "";
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// This and every numeric field below start at 0 and accept any double. A product whose
        /// value was never set reads as 0 rather than failing.
        /// </summary>
        private double density;
        public double Density
        {
            get { return density; }
            set { density = value; }
        }

        private double length;
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        private double weight;
        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        private double width;
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        private double crushFactor;
        public double CrushFactor
        {
            get { return crushFactor; }
            set { crushFactor = value; }
        }

        private double energy;
        public double Energy
        {
            get { return energy; }
            set { energy = value; }
        }

        private double gasVolume;
        public double GasVolume
        {
            get { return gasVolume; }
            set { gasVolume = value; }
        }

        private double preassure;
        public double Preassure
        {
            get { return preassure; }
            set { preassure = value; }
        }

        private double rbs;
        public double Rbs
        {
            get { return rbs; }
            set { rbs = value; }
        }

        private double rws;
        public double Rws
        {
            get { return rws; }
            set { rws = value; }
        }

        private double vod;
        public double Vod
        {
            get { return vod; }
            set { vod = value; }
        }

        /// <summary>
        /// Stored, not derived: nothing here sums it from Weight, Length or Density, so whoever
        /// builds the record must set it.
        /// </summary>
        private double totalUsed;
        public double TotalUsed
        {
            get { return totalUsed; }
            set { totalUsed = value; }
        }

        /// <summary>
        /// No total cost is kept; Price is only held alongside TotalUsed.
        /// </summary>
        private double price;
        public double Price
        {
            get { return price; }
            set { price = value; }
        }
    }
}
