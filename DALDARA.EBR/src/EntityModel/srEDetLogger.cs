/*
 * Holds one detonator record read from a logger: the same branch, number, delay, serial and flag
 * fields as the plain detonator record, with deletion derived from the flag. It adds two leakage
 * current readings, a local time string and GPS position data. The added fields are auto
 * properties whose DisplayName attributes supply column captions.
 */
using System;
using System.ComponentModel;

namespace DALDARA.EBR.EntityModel
{
    public class srEDetLogger
    {
        private int? _branchNum;
        private int _detNum;
        private int? _delay;
        private string _serialNumber;
        private int? _flagReg;

        [DisplayName("Branch #")]
        public int? BranchNum { get { return _branchNum; } set { _branchNum = value; } }
        [DisplayName("Det #")]
        public int DetNum { get { return _detNum; } set { _detNum = value; } }
        [DisplayName("Delay (ms)")]
        public int? Delay { get { return _delay; } set { _delay = value; } }
        [DisplayName("Serial Number")]
        public string SerialNumber { get { return _serialNumber; } set { _serialNumber = value; } }

        public int? FlagReg { get { return _flagReg; } set { _flagReg = value; } }

        public bool IsDeleted
        {
            get
            {
                // Flag 0 gives false and 8 gives true. Null or any other value, for example 1,
                // reaches the ArgumentOutOfRangeException, and DeletedDisplay, which reads this
                // property, throws with it.
                switch (FlagReg)
                {
                    case 0:
                        {
                            return false;
                        }

                    case 0x8:
                        {
                            return true;
                        }
                }
                throw new ArgumentOutOfRangeException("FlagReg", @"Value of FlagReg should be either 0 or 8.");
            }
        }

        [System.ComponentModel.DisplayName("Deleted")]
        public string DeletedDisplay { get { return IsDeleted ? "Yes" : "No"; } }

        /// <summary>
        /// The two leakage readings are nullable decimals, so a record without a reading keeps null
        /// rather than zero.
        /// </summary>
        [System.ComponentModel.DisplayName("Leakage Current 1")]
        public decimal? LeakageCurrentDir1 { get; set; }
   
        [System.ComponentModel.DisplayName("Leakage Current 2")]
        public decimal? LeakageCurrentDir2 { get; set; }

        /// <summary>
        /// Time is kept as text exactly as assigned; nothing here parses or checks it.
        /// </summary>
        [System.ComponentModel.DisplayName("Time")]
        public string LocalTime { get; set; }
        // Position
        [System.ComponentModel.DisplayName("Latitude")]
        public string Latitude { get; set; }
        /// <summary>
        /// Latitude, longitude and GPS quality are plain strings, while the satellite count and the
        /// numeric position values are nullable.
        /// </summary>
        [System.ComponentModel.DisplayName("Longitude")]
        public string Longitude { get; set; }
        [System.ComponentModel.DisplayName("GPS Quality")]
        public string GpsQuality { get; set; }
        /// <summary>
        /// Stored as a byte, so assigned counts must fit 0 to 255.
        /// </summary>
        [System.ComponentModel.DisplayName("Satellites")]
        public byte? NumberOfSatellites { get; set; }
        [System.ComponentModel.DisplayName("HDOP")]
        public decimal? HDOP { get; set; }
        [System.ComponentModel.DisplayName("Altitude")]
        public decimal? Altitude { get; set; }
        [System.ComponentModel.DisplayName("Geoidal Sep.")]
        public decimal? GeoidalSeparation { get; set; }
    }
}
