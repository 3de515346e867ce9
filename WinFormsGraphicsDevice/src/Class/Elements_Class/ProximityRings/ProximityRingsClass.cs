/*
 * Holds three flags paired with three float radii as public fields, with no logic of its own.
 */
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.Elements_Class.ProximityRings
{
   public class ProximityRingsClass
    {
        public bool use1, use2, use3;
        public float r1, r2, r3;
    }
}
