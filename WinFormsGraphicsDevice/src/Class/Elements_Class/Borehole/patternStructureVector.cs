using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Controles.Pattern
{
    /// <summary>
    /// One row of a pattern as pattern.cs lays it out: the hole positions of the row and the
    /// spacing, burden and hole count it was built with.
    /// </summary>
    public class patternStructureVector
    {
        public List<Vector3> points = new List<Vector3>();
        public float spacing;
        public float burden;
        public int lineNumber;
        public int holesPerLine;
        public List<double> listBurden = new List<double>();
        public List<double> listSpacing = new List<double>();
    }
}
