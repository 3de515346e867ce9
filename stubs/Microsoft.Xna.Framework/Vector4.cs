// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Vector4
// (the code only names the type in its usings).
using System;

namespace Microsoft.Xna.Framework
{
    [Serializable]
    public struct Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;
    }
}
