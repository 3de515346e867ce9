/*
 * File trailer with close date and checksum strings; XmlSerializer leaves each out of the XML
 * while it is null.
 */
using System.Xml.Serialization;

namespace iRedes_dll 
{
    public class GenTrailer 
    {
        [XmlElement("FileCloseDate", Namespace = "http://www.iredes.org/xml")]
        public string FileCloseDate;
        [XmlElement("ChkSum", Namespace = "http://www.iredes.org/xml")]
        public string ChkSum;
    }
}
