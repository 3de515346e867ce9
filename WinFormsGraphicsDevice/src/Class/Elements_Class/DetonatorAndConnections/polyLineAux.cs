/*
 * Represents a flat segment between two points stored as Vector3. Its setters and getters drop Z
 * to 0, and it offers a midpoint, a copy, a distance measure to a point near one end, and a
 * perpendicular direction whose side depends on directorSignal.
 */
using Microsoft.Xna.Framework;
using System;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    [Serializable]
    public class polyLineAux
    {
        private Vector3 From;
        private Vector3 To;
        public double startTime = 0;
        public Vector3 Center
        {
            // The midpoint is taken from the stored fields, and their Z is 0 whenever they were
            // assigned through the setters.
            get { return From / 2 + To / 2; }
        }
        public Vector3 from
        {
            get
            {
                return new Vector3(From.X, From.Y, 0);
            }
            set
            {
                From = value;
                From = new Vector3(From.X, From.Y, 0);
            }
        }
        public Vector3 to
        {
            get
            {
                return new Vector3(To.X, To.Y, 0);
            }
            set
            {
                To = value;
                To = new Vector3(To.X, To.Y, 0);
            }
        }
        public int directorSignal = 1;
        public double brb = 3;
        public bool updateBRB = false;
        public polyLineAux getCopy()
        {
            // getCopy copies the stored vectors and all public settings, so changing the copy
            // leaves this object's fields untouched.
            return new polyLineAux { brb = brb, From = new Vector3(From.X, From.Y, From.Z), To = new Vector3(To.X, To.Y, To.Z), updateBRB = updateBRB,directorSignal=directorSignal,startTime=startTime };
        }
        /// <summary>
        /// Measures to a point 0.1 units in from the endpoint nearer p, not to the endpoint itself.
        /// For From (0,0), To (10,0) and p (1,1), From is nearer, p2 is (0.1,0) and the result is
        /// about 1.345.
        /// </summary>
        public double getDistance(Vector3 p)
        {
            var dFrom = Vector3.Distance(new Vector3(p.X, p.Y, 0), new Vector3(From.X, From.Y, 0));
            var dTo = Vector3.Distance(new Vector3(p.X, p.Y, 0), new Vector3(To.X, To.Y, 0));
            var director = new Vector3();
            if (dFrom > dTo)
            {
                director = From - To;
                director.Normalize();
                var p2 = To + (director * .1f);
                return Vector3.Distance(new Vector3(p.X, p.Y, 0), new Vector3(p2.X, p2.Y, 0));
            }
            else
            {
                director = To - From;
                director.Normalize();
                var p2 = From + (director * .1f);
                return Vector3.Distance(new Vector3(p.X, p.Y, 0), new Vector3(p2.X, p2.Y, 0));
            }

        }
        /// <summary>
        /// Normalises the flat direction From→To and rotates it 90 degrees about the origin.
        /// Multiplying by directorSignal then picks the side, and a value of -1 flips it.
        /// </summary>
        public Vector3 getDirector90Vector()
        {
            var v1 = this.To - this.From;
            v1 = new Vector3(v1.X, v1.Y, 0);
            v1.Normalize();
            var vr = Mathes.RotationXYbyAnyDegrees(v1, Vector3.Zero, 90f) * directorSignal;
            return vr;
        }
    }
}
