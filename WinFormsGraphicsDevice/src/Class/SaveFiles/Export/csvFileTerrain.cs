/*
 * Holds one terrain point as three string coordinates, X, Y and Z, so that each point can form one
 * row of a CSV export.
 */
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.SaveFiles.Export
{
    public class csvFileTerrain
    {
        public string X { get; set; }
        public string Y { get; set; }
        public string Z { get; set; }

    }
}
