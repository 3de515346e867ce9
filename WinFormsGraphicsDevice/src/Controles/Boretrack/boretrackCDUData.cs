/*
 * Holds a CDU file as a list of per-hole profiles plus a segment length R, default 1, which
 * BoretrackForm uses to build each point chain.
 */
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Controles.Boretrack
{
    public class boretrackCDUData
    {
        private List<profileBoretrackCDUData> cduDataListProfiles = new List<profileBoretrackCDUData>();
        public List<profileBoretrackCDUData> CduDataListProfiles { get => cduDataListProfiles; set => cduDataListProfiles = value; }

        private double r = 1;
        public double R { get => r; set => r = value; }
    }

    public class dataBoretrackCDUData
    {
        private string t;
        public double Seconds { get; set; }
        public string T
        {
            get => t;
            set
            {
                t = value;
                // T is read as HHMMSS; "093015" gives 9·3600 + 30·60 + 15 = 34215 seconds. A value
                // shorter than six characters or with non-digits throws.
                Seconds = Convert.ToDouble(value.Substring(0, 2)) * 3600 + Convert.ToDouble(value.Substring(2, 2)) * 60 + Convert.ToDouble(value.Substring(4, 2));
            }
        }

        public double P;
        public double R;
    }

    public class profileBoretrackCDUData
    {
        /// <summary>
        /// No default value, so it is null until assigned.
        /// </summary>
        public List<dataBoretrackCDUData> listTiming { get; set; }
        public double holeNumber { get; set; }
        public double azimuth { get; set; }
        /// <summary>
        /// Subtracted from R for the last segment of this profile.
        /// </summary>
        public double H { get; set; }
    }
}
