/*
 * Holds one detonator record with branch, detonator number, delay in milliseconds and serial
 * number, plus a flag register that decides whether the record counts as deleted. IsDeleted maps
 * the flag to a boolean, and DeletedDisplay turns that into "Yes" or "No" text, with DisplayName
 * attributes giving the captions shown for bound columns.
 */
using System;
using System.ComponentModel;

namespace DALDARA.EBR.EntityModel
{
    public class srEDetBM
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

        [System.Runtime.Serialization.DataMember()]
        public int? FlagReg { get { return _flagReg; } set { _flagReg = value; } }

        public bool IsDeleted
        {
            get
            {
                // Only the exact values 0 and 8 are mapped. Null, or a value such as 9 where other
                // bits are set besides 8, falls through to the throw, so DeletedDisplay throws for
                // that record too.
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
    }
}
