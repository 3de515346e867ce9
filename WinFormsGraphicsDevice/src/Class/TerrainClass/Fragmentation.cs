/*
 * Serializable set of blast-design and fragmentation inputs and results, with two derived charge
 * heights.
 */
using System;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    [Serializable]
    public class Fragmentation
    {
        public double rockFactor { get; set; }
        public double powderFactor { get; set; }
        public double kgPerHole { get; set; }
        public double rWS { get; set; }
        public double burden { get; set; }
        public double spacing { get; set; }
        public double diameter { get; set; }
        public double holeDesviation { get; set; }
        public double stemming { get; set; }
        public double subdrilling { get; set; }
        public double length { get; set; }
        public double uniformityIndex { get; set; }
        public double x50 { get; set; }
        public string name { get; set; }
        public double inputedCharge { get; set; }
        public double Xmax { get; set; }
        public double undulationFactorB { get; set; }

        //old charge lenght
        public double ChargeHeightOld
        {
            // Example: length 10, subdrilling 1 and stemming 3 give 10 + 1 - 3 = 8.
            get { return this.length + this.subdrilling - this.stemming; }
        }
        public double ChargeHeight
        {
            // Same example without subdrilling: 10 - 3 = 7.
            get { return this.length - this.stemming; }
        }
    }
}
