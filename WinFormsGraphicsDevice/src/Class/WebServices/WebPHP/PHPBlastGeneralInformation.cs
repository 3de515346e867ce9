using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// Bench, centre, origin, crest and toe of the blast, and the client version that saved it
    /// (read by readInfo to choose the loader).
    /// </summary>
    public class PHPBlastGeneralInformation
    {
        public int BlastPlanId;
        public int Id;
        public double BenchAltitud;
        public double BenchAngle;
        public double BenchAzimuth;
        public double CenterX;
        public double CenterY;
        public double CenterZ;
        public double InitialX;
        public double InitialY;
        public double InitialZ;
        public string Crest;
        public string Toe;
        public string version;
        public string allMeasures;
        public string extracosts;
        public string detonatingCord;
    }
}
