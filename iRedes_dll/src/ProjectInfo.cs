/*
 * Project signature and comment, each a namespaced element that defaults to an empty string.
 */
using System.Xml.Serialization;

namespace iRedes_dll 
{
    public class ProjectInfo 
    {
        [XmlElement("Signature", Namespace = "http://www.iredes.org/xml")]
        public string Signature = "";
        [XmlElement("Comment", Namespace = "http://www.iredes.org/xml")]
        public string Comment = "";
    }
}
