/*
 * Hole list whose items serialize as repeated Hole elements with no wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace iRedes_dll
{
    public class DrillPlan
    {
        [XmlElement("Hole", typeof(Hole))]
        public List<Hole> Holes;
        public string NumberOfHoles = "";
    }
}
