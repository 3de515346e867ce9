/*
 * Bundles a hole number with a time and a charge, set by constructor or properties.
 */
namespace WaveAnalysis
{
    public class holeAndTime
    {
        /// <summary>
        /// Leaves every value zero until set.
        /// </summary>
        public holeAndTime() { }
        public holeAndTime(int holeNumber, double time, double charge)
        {
            this.holeNumber = holeNumber; this.time = time;
            this.charge = charge;
        }
        public int holeNumber { get; set; }
        public double time { get; set; }   //時間
        public double charge { get; set; }
    }
}
