/*
 * Holds one file's number, order, name and list of 3D points.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public class DVLResult
    {
        public int FileNumber;
        public int order;
        public string FileName = "";
        /// <summary>
        /// Starts as an empty list, so Add works before any assignment.
        /// </summary>
        public List<Vector3> points = new List<Vector3>();
    }
}
