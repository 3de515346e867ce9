using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    /// <summary>
    /// A hole of a row being edited by EditBurdenSpacing, the position drawn for it and whether
    /// it is the row's centre (the fixed hole the others move from).
    /// </summary>
    public class EditBurdenSpacingAux
    {
        public Borehole borehole;
        public bool isCenter;
        public Vector3 position;
    }
}
