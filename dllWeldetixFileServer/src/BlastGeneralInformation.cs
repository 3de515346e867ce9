/*
 * A plain serializable record of report header text, a timestamp and a rock density. Each property
 * reads and writes its private field directly, with no checks or conversions.
 */
using System;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// The project information printed at the top of the report, and the rock density the
    /// tonnage uses (g/cm³, the same as t/m³).
    /// </summary>
    [Serializable]
    public class BlastGeneralInformation
    {
        /// <summary>
        /// String fields start as an empty string, so a new instance never yields null for them.
        /// The setters still accept null if a caller assigns it.
        /// </summary>
        private string siteName = "";
        public string SiteName
        {
            get { return siteName; }
            set { siteName = value; }
        }

        /// <summary>
        /// This field has no initializer, so until it is set it holds DateTime.MinValue, the
        /// struct's default.
        /// </summary>
        private DateTime dateAndTime;
        public DateTime DateAndTime
        {
            get { return dateAndTime; }
            set { dateAndTime = value; }
        }

        private string shotfirer = "";
        public string Shotfirer
        {
            get { return shotfirer; }
            set { shotfirer = value; }
        }

        private string country = "";
        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        private string location = "";
        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        private string dBResponsible = "";
        public string DBResponsible
        {
            get { return dBResponsible; }
            set { dBResponsible = value; }
        }

        private string comments = "";
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        /// <summary>
        /// Starts at 0 and takes any double, including negatives and NaN.
        /// </summary>
        private double rockDensity;
        public double RockDensity
        {
            get { return rockDensity; }
            set { rockDensity = value; }
        }
    }
}
