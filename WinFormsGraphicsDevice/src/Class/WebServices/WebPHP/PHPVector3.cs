using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// A serializable point (the XNA Vector3 is not), used for the terrain file and the JSON.
    /// </summary>
    [Serializable]
    public class PHPVector3
    {
        public double X;
        public double Y;
        public double Z;

        public PHPVector3()
        {
        }

        public PHPVector3(double X, double Y, double Z)
        {
            this.X = X;
            this.Y = Y;
            this.Z = Z;
        }

        public Vector3 toVector3()
        {
            return new Vector3((float)X, (float)Y, (float)Z);
        }
    }
}
