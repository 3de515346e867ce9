/*
 * Describes a coordinate system for XML output: a transform matrix, a name and a type code, which
 * default to a local system.
 */
using System.Xml.Serialization;

namespace iRedes_dll
{
    public class Coordsystem
    {
        [XmlElement("TMatrix", Namespace = "http://www.iredes.org/xml")]
        public TMatrix TMatrix;
        [XmlElement("CoordSysName", Namespace = "http://www.iredes.org/xml")]
        public string CoordSysName = "Local";
        [XmlElement("CsysType", Namespace = "http://www.iredes.org/xml")]
        public string CsysType = "L";
    }
}
