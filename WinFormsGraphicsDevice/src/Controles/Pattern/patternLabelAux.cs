using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Controles.Pattern
{
    /// <summary>
    /// The labels of one row of a pattern: the row text and the hole numbers that follow it
    /// (row "A" with holes 5, 6, 7 labels the holes A5, A6, A7).
    /// </summary>
    public class patternLabelAux
    {
        public string Row = "";
        public List<int> holeLabels = new List<int>();
    }
}
