/*
 * A 3D coordinate whose X, Y and Z are stored as strings, so callers format numbers before
 * assigning them; all three are empty by default.
 */
using System.Xml.Serialization;

namespace iRedes_dll
{
    public class Point
    {
        [XmlElement("PointX", Namespace = "http://www.iredes.org/xml")]
        public string PointX = "";
        [XmlElement("PointY", Namespace = "http://www.iredes.org/xml")]
        public string PointY = "";
        [XmlElement("PointZ", Namespace = "http://www.iredes.org/xml")]
        public string PointZ = "";
    }
}
