/*
 * Version element made of one attribute plus text content, both defaulting to V 1.0.
 */
using System.Xml.Serialization;

namespace iRedes_dll
{
    public class IRversion
    {
        [XmlAttribute]
        public string DownwCompat = "V 1.0";
        [XmlText]
        public string DownwCompat2 = "V 1.0";
    }
}
