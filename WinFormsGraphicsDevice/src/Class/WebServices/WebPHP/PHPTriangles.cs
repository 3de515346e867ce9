using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// One triangle of the HoloLens terrain, by vertex indices.
    /// </summary>
    [Serializable]
    public class PHPTriangles
    {
        public int a;
        public int b;
        public int c;

        public PHPTriangles(int a, int b, int c)
        {
            this.a = a;
            this.b = b;
            this.c = c;
        }
    }
}
