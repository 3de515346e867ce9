using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// A geometrical zone of the blast in the zoneInfo JSON.
    /// </summary>
    public class GeometricalZoneStructure
    {
        public List<PHPVector3> points = new List<PHPVector3>();
        public string label = "";
        public PHPVector3 color;
        public double blastVolume;
        public bool isBlastVolume;
        public double blastVolumeExcluded;
        public bool isBlastVolumeExcluded;
        public double blastVolumeToe;
        public bool isBlastVolumeToe;
    }
}
