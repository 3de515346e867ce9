/*
 * Names the equipment manufacturer and type as two namespaced elements, both empty until a caller
 * sets them.
 */
using System.Xml.Serialization;

namespace iRedes_dll
{
    public class EquipmentInfo
    {
        [XmlElement("EqpManufact", Namespace = "http://www.iredes.org/xml")]
        public string EqpManufact = "";
        [XmlElement("EqpType", Namespace = "http://www.iredes.org/xml")]
        public string EqpType = "";
    }
}
