/*
 * Plain mutable record for one manually fed charge entry; every field is public and gets a default
 * value at construction.
 */
namespace WinFormsGraphicsDevice.Controles
{
    public class manuallyFeedCharge
    {
        public int number = 0;
        public Class.Elements_Class.Explosives explosive = new Class.Elements_Class.Explosives();
        public double qty = 0;
        public string unity = "";
        public double valuePerHole = 0;
        public double utilizationRatio = 0;
        /// <summary>
        /// Starts at -1, unlike the other numeric fields, which start at 0.
        /// </summary>
        public double density = -1;
        public bool useKg = false;
    }
}
