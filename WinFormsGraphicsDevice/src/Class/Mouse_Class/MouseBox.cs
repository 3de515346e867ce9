/*
 * Holds the boreholes that fall inside one cell of a mouse-lookup grid.
 */
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
    public class MouseBox
    {
        public List<Borehole> holesInside = new List<Borehole>();
    }
}
