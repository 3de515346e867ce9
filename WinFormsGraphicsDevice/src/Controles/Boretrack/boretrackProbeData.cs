/*
 * Holds probe readings, each a timestamp with P and R angles, plus whether they were measured from
 * the toe; BoretrackForm matches them to CDU timings by nearest time.
 */
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Controles.Boretrack
{
    public class boretrackProbeData
    {
        /// <summary>
        /// When true, BoretrackForm reverses each profile's P and R order before building points.
        /// </summary>
        public bool FromToeMeasurement;

        private List<dataBoretrackProbeData> probeDataList = new List<dataBoretrackProbeData>();
        public List<dataBoretrackProbeData> ProbeDataList { get => probeDataList; set => probeDataList = value; }
    }

    public class dataBoretrackProbeData
    {
        private string t;
        public double Seconds { get; set; }
        public string T 
        { 
            get => t;
            set
            {
                t = value;
                // Same HHMMSS parsing as the CDU timing class; Seconds is the value the
                // nearest-time lookup compares.
                Seconds = Convert.ToDouble(value.Substring(0, 2)) * 3600 + Convert.ToDouble(value.Substring(2, 2)) * 60 + Convert.ToDouble(value.Substring(4, 2));
            }
        }

        public double P { get; set; }
        public double R { get; set; }
    }
}
