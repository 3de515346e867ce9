/*
 * Serializable save-file record of one point: its position and a circle radius, stored through
 * plain properties over private fields without validation.
 */
using System;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    [Serializable]
    public class GeometricDrawsPoints
    {
        private myVector3 position;
        private float circleRadio;
        public myVector3 Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public float CircleRadio
        {
            get
            {
                return circleRadio;
            }
            set
            {
                circleRadio = value;
            }
        }
        /// <summary>
        /// Its own nested type, not interchangeable with the struct of the same name in
        /// GeometricDrawLines.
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
