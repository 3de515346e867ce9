/*
 * Declares an empty class with no fields or methods.
 */
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public class criticalBurden
    {}
}
