/*
 * Holds one measurement record. It has a timestamp split into numeric parts, a position, UID and
 * Type strings, distribution sizes with sphericity, and Rosin-Rammler fit values. It also has an
 * Id that is created on first use.
 */
namespace WinFormsGraphicsDevice.Wipware
{
    public class wipwareDataStructure
    {
        public double Year { get; set; }
        public double Month { get; set; }
        public double Day { get; set; }
        public double Hour { get; set; }
        public double Minute { get; set; }
        public double Second { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public string UID { get; set; }
        public string Type { get; set; }
        // particle size distribution
        public double D01 { get; set; }
        public double D05 { get; set; }
        public double D10 { get; set; }
        public double D20 { get; set; }
        public double D25 { get; set; }
        public double D50 { get; set; }
        public double D75 { get; set; }
        public double D80 { get; set; }
        public double D90 { get; set; }
        public double D95 { get; set; }
        public double D99 { get; set; }
        public double Sphericity { get; set; }
        // fitting rosin-rammler
        public double CID1 { get; set; }
        public double CID2 { get; set; }
        public double n { get; set; }
        public double Xc { get; set; }
        public double b { get; set; }
        public double Xmax { get; set; }
        public double X50 { get; set; }

        /// <summary>
        /// "" means no id has been assigned yet, and the Id getter relies on that.
        /// </summary>
        private string id { get; set; } = "";
        public string Id { 
          get
            {
                // The first read stores a new GUID, so later reads return the same value. Setting
                // "" makes the next read generate a fresh one.
                if(id == "")
                    id = System.Guid.NewGuid().ToString();
                return id;
            }
          set
            {
                id = value;
            }
        }

        /// <summary>
        /// Parameterless, so a record is built empty and its properties are filled afterwards.
        /// </summary>
        public wipwareDataStructure() { }
    }
}
