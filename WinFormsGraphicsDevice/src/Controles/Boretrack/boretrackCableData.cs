/*
 * Holds one cable record: a job name, several numeric fields, a segment length R defaulting to 1,
 * an invalid-data flag, and a list of profiles that each give an inclination and a heading.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Controles.Boretrack
{
    public class boretrackCableData
    {
        public string Job = "";
        public int F;
        public int P;
        public double H;
        public double W;
        public double R = 1.0f;

        public bool useInvalidData;

        /// <summary>
        /// Starts empty, so profiles can be added without assigning the list first.
        /// </summary>
        public List<boretrackCableProfile> data = new List<boretrackCableProfile>();

        public boretrackCableData()
        {
        }
    }
    public class boretrackCableProfile
    {
        public double Inclination;
        public double   Heading;

        public boretrackCableProfile()
        {
        }
    }
}
