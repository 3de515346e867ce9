/*
 * Holds one imported vibration record: its three components and their sum, charge and distance,
 * the scaled distances, and outlier and validity flags. The importer fills the measured values,
 * rounded to six decimals, and stores 2 for any component that had no chosen column.
 */
namespace WinFormsGraphicsDevice.Controles.Import.Vibration
{
    public class VibrationInfo
    {
        private double trans;
        private double vert;
        private double longi;
        private double charge;
        private double distance;
        /// <summary>
        /// Set by the importer to distance divided by the square root of charge.
        /// </summary>
        private double sdSquare;
        /// <summary>
        /// Set by the importer to distance divided by the cube root of charge.
        /// </summary>
        private double sdCubic;
        private double sdGeneral;
        private double sum;
        public double Trans
        {
            get { return trans; }
            set { trans = value; }
        }
        public double Vert
        {
            get { return vert; }
            set { vert = value; }
        }
        public double Longi
        {
            get { return longi; }
            set { longi = value; }
        }
        public double Charge
        {
            get { return charge; }
            set { charge = value; }
        }
        public double Distance
        {
            get { return distance; }
            set { distance = value; }
        }
        /// <summary>
        /// The importer sets this to false for every record it keeps.
        /// </summary>
        private bool isOutlier;
        public bool IsOutlier
        {
            get { return isOutlier; }
            set { isOutlier = value; }
        }
        /// <summary>
        /// Defaults to true, so a new record counts as valid until something clears it.
        /// </summary>
        private bool isValid = true;
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }
        public double SdSquare
        {
            get { return sdSquare; }
            set { sdSquare = value; }
        }
        public double SdCubic
        {
            get { return sdCubic; }
            set { sdCubic = value; }
        }
        public double Sum
        {
            get { return sum; }
            set { sum = value; }
        }
        public double SdGeneral
        {
            get { return sdGeneral; }
            set { sdGeneral = value; }
        }
    }
}
