/*
 * Maps a point from one 2D frame into another by the rotation and translation that carry segment
 * centerOriginal→referenceOriginal onto centerNew→referenceNew, and shifts Z by the gap between
 * two heights. Set the four points and two heights through the constructor or the public fields,
 * then call localBaseToNewBase; each call recomputes the rotation and stores it in angleRotations.
 */
using NGenerics.DataStructures.Mathematical;
using System;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public class ChangeCoordinate
    {
        public Vector2D centerOriginal = new Vector2D();
        public Vector2D referenceOriginal = new Vector2D();
        public Vector2D centerNew = new Vector2D();
        public Vector2D referenceNew = new Vector2D();
        private double referenceZ = 0;
        private double newZ = 0;
        /// <summary>
        /// Set as a side effect of localBaseToNewBase, in radians within [0, 2π).
        /// </summary>
        public double angleRotations =0;
        public ChangeCoordinate(
            Vector2D centerOriginal, 
            Vector2D referenceOriginal,
            Vector2D centerNew,
            Vector2D referenceNew, double referenceZ, double newZ)
        {
            this.centerOriginal = centerOriginal;
            this.referenceOriginal = referenceOriginal;
            this.centerNew = centerNew;
            this.referenceNew = referenceNew;
            this.referenceZ = referenceZ;
            this.newZ = newZ;
        }

        public ChangeCoordinate() { }

        public Vector3D localBaseToNewBase(double x, double y, double z)
        {
            Vector2D v1 = referenceOriginal - centerOriginal;
            Vector2D v2 = referenceNew - centerNew;
            double magnitudes = v1.Magnitude() * v2.Magnitude();
            // A zero-length segment gives cosine 1, so no rotation; clamping keeps rounding from
            // pushing Acos outside its domain.
            double cosAngle = magnitudes == 0 ? 1 : Math.Max(-1.0, Math.Min(1.0, v1.DotProduct(v2) / magnitudes));
            angleRotations = Math.Acos(cosAngle);
            // Acos only returns 0..π, so a negative cross product marks a clockwise turn: v1=(1,0)
            // and v2=(0,-1) give π/2, which becomes 3π/2.
            if (v1.CrossProduct(v2).Z < 0) angleRotations = 2 * Math.PI - angleRotations;
            Matrix M1 = new Matrix(2, 2);
            M1[0, 0] = Math.Cos(angleRotations);
            M1[1, 0] = Math.Sin(angleRotations);
            M1[0, 1] = -Math.Sin(angleRotations);
            M1[1, 1] = Math.Cos(angleRotations);

            Matrix vTrans = new Matrix(2,1);
            // Chosen so that referenceOriginal, rotated and then translated by this, lands exactly
            // on referenceNew.
            vTrans = referenceNew - M1.Multiply(referenceOriginal);

            Vector2D vTrans1 = new Vector2D();
            vTrans1.X = vTrans[0, 0];
            vTrans1.Y = vTrans[1, 0];

            Matrix vector = M1.Multiply(new Vector2D(x, y));
            Vector2D final = vTrans1 + new Vector2D(vector[0,0], vector[1,0]);
            double zF = z;
            double delta = newZ - referenceZ;
            return new Vector3D(final.X, final.Y, zF + delta);
        }
    }
}
