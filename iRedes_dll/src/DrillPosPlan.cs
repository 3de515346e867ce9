/*
 * Positioning plan with its own header and position data, plus plan metadata and version
 * attributes laid out like those of the root drill plan.
 */
using System;
using System.Xml.Serialization;

namespace iRedes_dll
{
    public class DrillPosPlan
    {
		[XmlElement("GenHead", Namespace = "http://www.iredes.org/xml")]
		public IRGenHead GenHead;
		public PositionData PositionData;
        [XmlElement("PlanId", Namespace = "http://www.iredes.org/xml")]
        public string PlanId = Guid.NewGuid().ToString();
        [XmlElement("PlanName", Namespace = "http://www.iredes.org/xml")]
        public string PlanName = "";
        [XmlElement("Comment", Namespace = "http://www.iredes.org/xml")]
        public string Comment = "-";
        [XmlElement("Project", Namespace = "http://www.iredes.org/xml")]
        public string Project = "-";
        [XmlElement("WorkOrder", Namespace = "http://www.iredes.org/xml")]
        public string WorkOrder = "-";
        [XmlAttribute]
        public string IRVersion = "V 1.0";
        [XmlAttribute]
        public string IRDownwCompat = "V 1.0";
    }
}
