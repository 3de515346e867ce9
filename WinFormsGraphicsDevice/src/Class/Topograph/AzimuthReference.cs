/*
 * Holds two points defining a reference direction and gives its horizontal azimuth once
 * IsCalculated is set.
 */
using System;

namespace WinFormsGraphicsDevice.Class.Topograph
{
    [Serializable]
    public class AzimuthReference
    {
        private Microsoft.Xna.Framework.Vector3 p1, p2;
        private bool isCalculated = false;

        public Microsoft.Xna.Framework.Vector3 P1
        {
            get{ return p1; }
            set{ p1 = value;}
        }
        public Microsoft.Xna.Framework.Vector3 P2
        {
            get{ return p2; }
            set{ p2 = value;}
        }

        public bool IsCalculated
        {
            get{ return isCalculated; }
            set{ isCalculated = value;}
        }

        public double getAngle()
        {
            try
            {
                // Until the points are marked as calculated, the angle is 0.
                if (!isCalculated)
                    return 0;

                Microsoft.Xna.Framework.Vector3 v1 = p2 - p1;
                if (v1.Length() == 0)
                    return 0;

                // Z is dropped so only the horizontal direction counts; a purely vertical P1 to P2
                // gives 0.
                v1 = new Microsoft.Xna.Framework.Vector3(v1.X, v1.Y, 0);
                if (v1.Length() == 0)
                    return 0;

                float result = Class.MathematicalAndLogicalClass.Mathes.angleBetweenVectors(new Microsoft.Xna.Framework.Vector3(0, 1, 0), v1);

                // The angle to +Y does not tell left from right, so directions with negative X are
                // mirrored to 360 minus the angle. For example, an angle of 90 becomes 270 when
                // pointing toward -X.
                if (v1.X < 0)
                    result = 360 - result;

                return result;
            }
            catch
            {
            }

            return 0;
        }
    }
}
