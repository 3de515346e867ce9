/*
 * Holds a gid string and a list of points, both starting non-null.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Controles.Import
{
    public class auxImportBoreholeRobit
    {
        public string gid = "";
        public List<Vector3> points = new List<Vector3>();
    }
}
