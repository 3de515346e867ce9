/*
 * Holds a time value together with the list of 3D points that belongs to it.
 */
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    public class auxIsolineAndTime
    {
        public double time
        {
            set;
            get;
        }
        public List<Microsoft.Xna.Framework.Vector3 > points {
            set;
            get;
        }
    }
}
