/*
 * Holds one exported row of three string values, T1, T2 and T3. The class only stores them and
 * does no parsing or checking of its own.
 */
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.SaveFiles.Export
{
    public class csvFileTerrainIndex
    {
        public string T1 { get; set; }
        public string T2 { get; set; }
        public string T3 { get; set; }

    }
}
