using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// The simplified terrain published for the HoloLens, with its colour range.
    /// </summary>
    public class phpHololensTerrain
    {
        public List<PHPVector3> points = new List<PHPVector3>();
        public List<PHPTriangles> triangles = new List<PHPTriangles>();
        public PHPVector3 colorDown;
        public PHPVector3 colorTop;
    }
}
