/*
 * XML layout of an automatic blast plan for System.Xml.Serialization, with PU_AUTO_BLASTPLAN as
 * the root holding a CRC and a DATA element. DATA holds one HEADER and repeated PATH elements,
 * each PATH holds its DETZONE corners and HOLE elements, and each HOLE holds its DETONATOR
 * elements. Public fields map to child elements of the same name, and every value, including
 * counts, delays and coordinates, stays as text, so parsing is left to callers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace TellaRio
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
        /// With XmlElement on the list, DETONATOR elements sit directly inside HOLE with no
        /// wrapping DETONATORS element, and HOLE and PATH below work the same way.
        /// </summary>
        [XmlElement("DETONATOR", Type = typeof(DETONATOR))]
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
        [XmlElement("HOLE", Type = typeof(HOLE))]
        public List<HOLE> HOLES;
    }
    public class DATA
    {
        public HEADER HEADER;
        [XmlElement("PATH", Type = typeof(PATH))]
        public List<PATH> PATHS;
    }
    public class PU_AUTO_BLASTPLAN
    {
        public string CRC;
        public DATA DATA;
    }
}
