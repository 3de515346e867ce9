/*
 * Holds a serializable set of default borehole geometry values as plain float properties, each
 * reading and writing its private field directly with no range checks, so negative or zero values
 * pass through unchanged.
 */
using System;
namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    [Serializable()]
    public class DefaultBoreholeConfig
    {
        private float diameter;
        public float Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        private float stemming;
        public float Stemming
        {
            get { return stemming; }
            set { stemming = value; }
        }

        private float subdrilling;
        public float Subdrilling
        {
            get { return subdrilling; }
            set { subdrilling = value; }
        }

         /// <summary>
         /// Burden and spacing start at 3, while every other value starts at 0 until something
         /// assigns it.
         /// </summary>
         private float burden = 3;
        public float Burden
        {
            get { return burden; }
            set { burden = value; }
        }

      

        private float spacing = 3;
        public float Spacing
        {
            get { return spacing; }
            set { spacing = value; }
        }

        private float angle;
        public float Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        private float azimuth;
        public float Azimuth
        {
            get { return azimuth; }
            set { azimuth = value; }
        }
    }
}
