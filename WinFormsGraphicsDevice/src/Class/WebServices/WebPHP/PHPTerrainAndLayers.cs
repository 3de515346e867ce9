using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// The terrain file of an upload: vertices, triangle indices and the layers.
    /// </summary>
    [Serializable]
    public class PHPTerrainAndLayers
    {
        public List<PHPVector3> points = new List<PHPVector3>();
        public List<List<int>> index = new List<List<int>>();
        public List<LayerConfiguration> LayerConfiguration = new List<LayerConfiguration>();
        public List<List<int>> indexLayer = new List<List<int>>();
        public List<List<PHPVector3>> pointsLayer = new List<List<PHPVector3>>();
    }
}
