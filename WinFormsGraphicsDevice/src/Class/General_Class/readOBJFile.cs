/*
 * Plain holder for nested lists of doubles and a list of ints.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public class readOBJFile
    {
        /// <summary>
        /// Neither property has an initializer, so both start null until assigned.
        /// </summary>
        public List<List<double>> pointsOBJ { get; set; }
        public List<int> index { get; set; }
        

    }
}
