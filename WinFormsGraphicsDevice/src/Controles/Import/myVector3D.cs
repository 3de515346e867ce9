/*
 * A double-precision 3D vector with public X, Y and Z backed by private properties, a Euclidean
 * length, and component-wise arithmetic operators, each of which returns a new instance.
 */
using System;

namespace WinFormsGraphicsDevice.Controles.Import
{
    public class myVector3D
    {
        double x { get; set; }
        double y { get; set; }
        double z { get; set; }

        public double X { get { return this.x; } set { x = value; } }
        public double Y { get { return this.y; } set { y = value; } }
        public double Z { get { return this.z; } set { z = value; } }

        /// <summary>
        /// Leaves all three components at 0.
        /// </summary>
        public myVector3D()
        {
            //empty
        }

        public myVector3D(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public double Length
        {
            get
            {
                // The sum of squares raised to 0.5 is the square root: (3, 4, 0) gives 25, so the
                // length is 5.
                return Math.Pow(Math.Pow(this.x, 2) + Math.Pow(this.y, 2) + Math.Pow(this.z, 2), 0.5);
            }
        }

        /// <summary>
        /// A null operand throws on member access; neither operand is changed.
        /// </summary>
        public static myVector3D operator +(myVector3D b, myVector3D c)
        {
            return new myVector3D(b.x + c.x, b.y + c.y, b.z + c.z);
        }
        public static myVector3D operator -(myVector3D b, myVector3D c)
        {
            return new myVector3D(b.x - c.x, b.y - c.y, b.z - c.z);
        }
        /// <summary>
        /// Defined for both operand orders, so `2 * v` and `v * 2` both double each component.
        /// </summary>
        public static myVector3D operator *(double b, myVector3D c)
        {
            return new myVector3D(b * c.x, b * c.y, b * c.z);
        }
        public static myVector3D operator *(myVector3D c, double b)
        {
            return new myVector3D(b * c.x, b * c.y, b * c.z);
        }
        public static myVector3D operator /(double b, myVector3D c)
        {
            return new myVector3D(c.x / b, c.y / b, c.z / b);
        }
        public static myVector3D operator /(myVector3D c, double b)
        {
            return new myVector3D(c.x / b, c.y / b, c.z / b);
        }

    }
}
