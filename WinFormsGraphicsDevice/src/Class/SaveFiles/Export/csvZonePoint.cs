/*
 * Holds one labelled point as string Label, X, Y and Z values, a plain row type with no behaviour
 * of its own.
 */
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.SaveFiles.Export
{
    public class csvZonePoint
    {
        public string Label { get; set; }

        public string X { get; set; }

        public string Y { get; set; }

        public string Z { get; set; }
    }
}
