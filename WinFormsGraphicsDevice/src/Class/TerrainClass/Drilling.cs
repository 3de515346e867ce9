/*
 * Serializable record of a drilling option (name, diameter, price), with a copy method and an
 * equality test.
 */
using System;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    [Serializable]
    public class Drilling
    {
        string name = "";
        int diameter = 0;
        double price = 0;

        public string Name
        {
            get{ return name; }
            set{ name = value;}
        }
        public int Diameter
        {
            get{ return diameter; }
            set{ diameter = value;}
        }
        public double Price
        {
            get{ return price; }
            set{ price = value;}
        }

        public Drilling getCopy()
        {
            return new Drilling {Diameter = diameter, Name = name, Price=price };
        }

        /// <summary>
        /// Only diameter and name are compared, so options differing just in price count as equal.
        /// A null argument throws inside the try, and the catch falls through to true.
        /// </summary>
        public static bool areEquals(Drilling d1, Drilling d2)
        {
            try
            {
                if (d1.diameter != d2.diameter)
                    return false;

                if (d1.name != d2.name)
                    return false;
            }
            catch { }

            return true;
        }
    }
}
