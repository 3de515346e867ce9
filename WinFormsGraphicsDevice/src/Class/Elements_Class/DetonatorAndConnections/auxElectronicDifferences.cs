/*
 * Plain data holder pairing two boreholes with a numeric value, a display color that defaults to
 * blue, and a draw flag.
 */
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    public class auxElectronicDifferences
    {
        public Borehole.Borehole b1;
        public Borehole.Borehole b2;
        public double value;
        public Color color = Color.Blue;
        public bool draw;
        public auxElectronicDifferences()
        {

        }
    }
}
