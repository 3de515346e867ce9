/*
 * Holds one cluster's center, its member points and its hull points, all as XNA Vector3 values.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass
{
    public class clusterResult
    {
        public Vector3 center;
        public List<Vector3> points = new List<Vector3>();
        public List<Vector3> hull = new List<Vector3>();
    }
}
