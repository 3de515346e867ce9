/*
 * Property-only shapes for an exported blast plan. The multiple form lists one XMLPU per entry
 * beside a single CRC, while the single form lifts one entry's fields to the top level and has no
 * Serial. In both forms, detonators are split into separate programmed, unprogrammed and added
 * lists.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace TellaRio
{
    internal class XMLDetonator
    {
        public int Rank { get; set; }
        /// <summary>
        /// Delay is text here, whereas Detonator keeps it as an int.
        /// </summary>
        public string Delay { get; set; }
        public string DetId { get; set; }
    }
    internal class XMLPU
    {
        public int Serial { get; set; }
        public string Path { get; set; }
        public string DisplayedName { get; set; }
        public string FullName { get; set; }
        public string GroupId { get; set; }
        public List<XMLDetonator> Programmed { get; set; }
        public List<XMLDetonator> Unprogrammed { get; set; }
        public List<XMLDetonator> Added { get; set; }
    }
    internal class XMLBlastPlanMultiple
    {
        public List<XMLPU> PUs { get; set; }
        public int CRC { get; set; }
    }
    internal class XMLBlastPlanSingle
    {
        public string Path { get; set; }
        public string DisplayedName { get; set; }
        public string FullName { get; set; }
        public string GroupId { get; set; }
        public List<XMLDetonator> Programmed { get; set; }
        public List<XMLDetonator> Unprogrammed { get; set; }
        public List<XMLDetonator> Added { get; set; }
        public int CRC { get; set; }
    }
}
