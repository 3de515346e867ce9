/*
 * Transform matrix stored as a list of columns; each Col serializes as a repeated element holding
 * x, y, z and w strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace iRedes_dll
{
    public class TMatrix
    {
        [XmlElement("Col", Namespace = "http://www.iredes.org/xml")]
        public List<Col> Col;
    }

    public class Col
    {
        public string x;
        public string y;
        public string z;
        public string w;
    }
}
