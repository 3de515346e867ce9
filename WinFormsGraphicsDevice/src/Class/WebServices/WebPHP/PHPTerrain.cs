using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// The terrain file of older uploads: vertices and triangle indices.
    /// </summary>
    [Serializable]
    public class PHPTerrain
    {
        public List<PHPVector3> points = new List<PHPVector3>();
        public List<List<int>> index = new List<List<int>>();
    }
}
