using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    /// <summary>
    /// A structure drawn as a circle, tested by Main's pre-export structure check. The structure
    /// table of this edition stores points only (DatabaseExtraction.getAllStructures makes plain
    /// Structure objects), so nothing here creates one.
    /// </summary>
    [Serializable]
    public class CircleStructure : Structure
    {
        public CircleStructure(Main Main) : base(Main)
        {
        }

        public Vector3 Position { get; set; }

        public float Radius { get; set; }
    }

    /// <summary>
    /// A structure drawn as a polyline, tested by the same check; nothing here creates one either.
    /// </summary>
    [Serializable]
    public class PolyLineStructure : Structure
    {
        public PolyLineStructure(Main Main) : base(Main)
        {
        }

        public List<Vector3> Points { get; set; } = new List<Vector3>();
    }
}
