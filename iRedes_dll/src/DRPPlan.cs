/*
 * Root drill plan document made of a general header, a positioning plan, the hole plan and a
 * trailer, with plan metadata as elements and version strings as attributes. XmlSerializer leaves
 * out any object member that is left null.
 */
using System;
using System.Xml.Serialization;

namespace iRedes_dll
{
    public class DRPPlan
    {
        [XmlElement("GenHead", Namespace = "http://www.iredes.org/xml")]
        public IRGenHead GenHead;
        public DrillPosPlan DrillPosPlan;
        public DrillPlan DrillPlan;
        [XmlElement("GenTrailer", Namespace = "http://www.iredes.org/xml")]
        public GenTrailer GenTrailer;
        [XmlElement("PlanId", Namespace = "http://www.iredes.org/xml")]
        public string PlanId = Guid.NewGuid().ToString();
        [XmlElement("PlanName", Namespace = "http://www.iredes.org/xml")]
        public string PlanName = "R350L196_1";
        [XmlElement("Comment", Namespace = "http://www.iredes.org/xml")]
        public string Comment = "-";
        [XmlElement("Project", Namespace = "http://www.iredes.org/xml")]
        public string Project = "-";
        [XmlElement("WorkOrder", Namespace = "http://www.iredes.org/xml")]
        public string WorkOrder = "-";
        /// <summary>
        /// These four fields serialize as attributes of the root element, not as child elements.
        /// </summary>
        [XmlAttribute]
        public string IRVersion = "V 1.0";
        [XmlAttribute]
        public string IRDownwCompat = "V 1.0";
        [XmlAttribute]
        public string DRPPlanDownwCompat = "V 1.0";
        [XmlAttribute]
        public string DRPPlanVersion = "V 1.0";
    }
}
