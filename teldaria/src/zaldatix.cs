/*
 * Maps an XML blast plan for XmlSerializer: the PU_AUTO_BLASTPLAN root holds CRC and DATA, DATA
 * holds HEADER and repeated PATH elements, each PATH holds a DET_ZONE and repeated HOLE elements,
 * and each HOLE holds repeated DETONATOR elements. Every leaf value is a string, so text
 * round-trips unchanged and nothing here parses or range-checks numbers or coordinates.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace teldaria
{
    public class HEADER
    {
        public string DATE;
        public string TIME;
        public string FULL_NAME;
        public string DISPLAYED_NAME;
        public string TOTAL_DETS_QUANTITY;
        public string PATH_QUANTITY;
        public string BLAST_SITE;
        public string LOCATION;
        public string COMMENT;
        public string SOURCE_FILE;
    }

    public class DET_ZONE
    {
        public string UTM_ZONE_LETTER;
        public string UTM_ZONE_NUMBER;
        public string UPPER_LEFT_CORNER_EASTING;
        public string UPPER_LEFT_CORNER_NORTHING;
        public string UPPER_RIGHT_CORNER_EASTING;
        public string UPPER_RIGHT_CORNER_NORTHING;
        public string LOWER_RIGHT_CORNER_EASTING;
        public string LOWER_RIGHT_CORNER_NORTHING;
        public string LOWER_LEFT_CORNER_EASTING;
        public string LOWER_LEFT_CORNER_NORTHING;
    }

    public class DETONATOR
    {
        public string ORDER_NUMBER;
        public string LEVEL;
        public string DELAY;
    }

    public class HOLE
    {
        public string HOLE_ID;
        public string LATITUDE;
        public string LONGITUDE;
        public string ALTITUDE;

        /// <summary>
        /// XmlElement puts each item as a DETONATOR element directly under HOLE with no wrapping
        /// element; without it the serializer would expect a DETONATORS wrapper.
        /// </summary>
        [XmlElement("DETONATOR", typeof(DETONATOR))]
        public List<DETONATOR> DETONATORS;
    }

    public class PATH
    {
        public string ID;
        public string PU_SERIAL_NUMBER;
        public string PATH_DETS_QUANTITY;
        public string PATH_MIN_DELAY;
        public string PATH_MAX_DELAY;
        public DET_ZONE DETZONE;

        /// <summary>
        /// HOLE elements likewise sit directly under PATH, unwrapped.
        /// </summary>
        [XmlElement("HOLE", typeof(HOLE))]
        public List<HOLE> HOLES;
    }

    public class DATA
    {
        public HEADER HEADER;

        [XmlElement("PATH", typeof(PATH))]
        public List<PATH> PATHS;
    }

    public class PU_AUTO_BLASTPLAN
    {
        /// <summary>
        /// CRC is carried as text beside DATA; nothing here computes or checks it.
        /// </summary>
        public string CRC;
        public DATA DATA;
    }
}
