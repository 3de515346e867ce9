/*
 * Holds one exported row as strings: a Name, two sets of Lat, Lng, X and Y values (the second set
 * suffixed _2), Correction_X and Correction_Y, and the Fk, V, Freq and Ace fields.
 */
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.SaveFiles.Export
{
    public class csvStructure
    {
        public string Name { get; set; }

        public string Lat { get; set; }

        public string Lng { get; set; }

        public string X { get; set; }

        public string Y { get; set; }

        public string Correction_X { get; set; }

        public string Correction_Y { get; set; }

        public string Lat_2 { get; set; }

        public string Lng_2 { get; set; }

        public string X_2 { get; set; }

        public string Y_2 { get; set; }

        public string Fk { get; set; }

        public string V { get; set; }

        public string Freq { get; set; }

        public string Ace { get; set; }
    }
}
