/*
 * Holds one directed link between two boreholes, with the path number, colour, position and letter
 * label that EditPath assigns to it.
 */
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
	public class connectionPath
	{
		public Borehole.Borehole b1 { get; set; }
		public Borehole.Borehole b2 { get; set; }
		public int pathNumber;
		public Color color;
		public int order;
		public int PU;
		public string PathLabel = "";
	}
}
