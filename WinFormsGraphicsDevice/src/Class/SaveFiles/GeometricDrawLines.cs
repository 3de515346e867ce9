/*
 * Serializable save-file record of one line: two endpoints and a flag for an arrow, each property
 * plainly reading or writing its private field.
 */
using System;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    [Serializable]
    public class GeometricDrawLines
    {
        private myVector3 position1;
        private myVector3 position2;
        private bool useArrow;
        public myVector3 Position1
        {
            get
            {
                return position1;
            }
            set
            {
                position1 = value;
            }
        }
        public myVector3 Position2
        {
            get
            {
                return position2;
            }
            set
            {
                position2 = value;
            }
        }
        public bool UseArrow
        {
            get
            {
                return useArrow;
            }
            set
            {
                useArrow = value;
            }
        }
        /// <summary>
        /// Distinct from the same-shaped struct nested in GeometricDrawsPoints, so values must be
        /// copied field by field between the two.
        /// </summary>
        [Serializable]
        public struct myVector3
        {
            public float X { get; set; }
            public float Y { get; set; }
            public float Z { get; set; }
        }
    }
}
