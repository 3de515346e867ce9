/*
 * Holds header values for a logger download: protocol and serial text, a detonator count, a Guid
 * identifier created on first read, and an optional blast Guid. All public properties are marked
 * DataMember.
 */
using System;
using System.Runtime.Serialization;

namespace DALDARA.EBR.EntityModel
{
    public class srEDetLoggerHeader
    {
        private string _loggerProtocol;
        private string _loggerSerialNumber;
        private int? _detonatorCount;

        [DataMember()]
        public string LoggerProtocol { get { return _loggerProtocol; } set { _loggerProtocol = value; } }
        [DataMember()]
        public string LoggerSerialNumber { get { return _loggerSerialNumber; } set { _loggerSerialNumber = value; } }
        [DataMember()]
        public int? DetonatorCount { get { return _detonatorCount; } set { _detonatorCount = value; } }

        private Guid _eDetLoggerHeaderUniqueID;
        [DataMember()]
        public Guid EDetLoggerHeaderUniqueID
        {
            get
            {
                // An unset id (Guid.Empty) is replaced by a new Guid on first read and kept
                // afterwards. Setting Guid.Empty makes the next read create a fresh one.
                if (_eDetLoggerHeaderUniqueID == Guid.Empty)
                {
                    _eDetLoggerHeaderUniqueID = Guid.NewGuid();
                }
                return _eDetLoggerHeaderUniqueID;
            }
            set { _eDetLoggerHeaderUniqueID = value; }
        }
        /// <summary>
        /// Raw field access with no generation, so this can be Guid.Empty while the public property
        /// would return a new value.
        /// </summary>
        protected Guid edetloggerheaderuniqueid_ { get { return _eDetLoggerHeaderUniqueID; } }

        private Guid? _blastUniqueID;
        [DataMember()]
        public Guid? BlastUniqueID { get { return _blastUniqueID; } set { _blastUniqueID = value; } }
    }
}
