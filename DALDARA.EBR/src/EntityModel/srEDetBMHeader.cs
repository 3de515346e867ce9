/*
 * Holds header values for a set of detonator records: protocol and serial text, a charge count,
 * the last battery test voltage and time, and a detonator number. It also carries its own Guid
 * identifier, created on first read, and an optional Guid of a blast. All public properties are
 * marked DataMember.
 */
using System;
using System.Runtime.Serialization;

namespace DALDARA.EBR.EntityModel
{
    public class srEDetBMHeader
    {
        private string _bMProtocol;
        private string _bMSerialNumber;

        private int? _chargeCount;
        private decimal? _lastBatTestVolt;
        private string _lastBatTestTime;
        private int? _detNum;

        [DataMember()]
        public string BMProtocol { get { return _bMProtocol; } set { _bMProtocol = value; } }
        [DataMember()]
        public string BMSerialNumber { get { return _bMSerialNumber; } set { _bMSerialNumber = value; } }
        [DataMember()]
        public int? ChargeCount { get { return _chargeCount; } set { _chargeCount = value; } }
        [DataMember()]
        public decimal? LastBatTestVolt { get { return _lastBatTestVolt; } set { _lastBatTestVolt = value; } }
        [DataMember()]
        public string LastBatTestTime { get { return _lastBatTestTime; } set { _lastBatTestTime = value; } }
        [DataMember()]
        public int? DetNum { get { return _detNum; } set { _detNum = value; } }

      
        /// <summary>
        /// Stays Guid.Empty until the public getter is read or a value is assigned.
        /// </summary>
        private Guid _eDetBMHeaderUniqueID;
        [DataMember()]
        public Guid EDetBMHeaderUniqueID
        {
            get
            {
                // The first read of an unset id creates a new Guid and stores it, so later reads
                // return that same value. Assigning Guid.Empty resets it, and the next read then
                // creates a different Guid.
                if (_eDetBMHeaderUniqueID == Guid.Empty)
                {
                    _eDetBMHeaderUniqueID = Guid.NewGuid();
                }
                return _eDetBMHeaderUniqueID;
            }
            set { _eDetBMHeaderUniqueID = value; }
        }
        /// <summary>
        /// Returns the raw field without generating one, so this is Guid.Empty if
        /// EDetBMHeaderUniqueID has neither been read nor set.
        /// </summary>
        protected Guid edetbmheaderuniqueid_ { get { return _eDetBMHeaderUniqueID; } }

        /// <summary>
        /// Nullable and never generated here, unlike the header's own identifier.
        /// </summary>
        private Guid? _blastUniqueID;
        [DataMember()]
        public Guid? BlastUniqueID { get { return _blastUniqueID; } set { _blastUniqueID = value; } }
    }
}
