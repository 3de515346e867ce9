/*
 * General header with the creation date, the format version and equipment details.
 */
using System.Xml.Serialization;

namespace iRedes_dll 
{
    public class IRGenHead 
    {
		/// <summary>
		/// Serialized under the element name FileCreateDate, not under the field's own name.
		/// </summary>
		[XmlElement("FileCreateDate", Namespace = "http://www.iredes.org/xml")]
		public string FieldCreateDate;
		[XmlElement("IRversion", Namespace = "http://www.iredes.org/xml")]
		public IRversion IRversion;
		[XmlElement("EquipmentInfo", Namespace = "http://www.iredes.org/xml")]
		public EquipmentInfo EquipmentInfo;
	}
}
