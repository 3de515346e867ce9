/*
 * Reads the blast-plan JSON, builds the PU_AUTO_BLASTPLAN object tree and returns it as UTF-8 XML
 * text. generateXML fills the header's descriptive fields first and then walks LISTPATH, turning
 * each path's holes and detonators into lists and copying its DET_ZONE corners. The total
 * detonator and path counts go into the header only after every path is built. The per-path
 * counter order both numbers the detonators and becomes the path's detonator quantity.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;

namespace teldaria
{
    /// <summary>
    /// Turns the blasting-machine export (the DBICKFORD record as JSON: BLASTNAME, FULLNAME,
    /// BLASTSITE, LOCATION, COMMENTS and LISTPATH of paths with ID, SN, MINTIME, MAXTIME, DET_ZONE
    /// and HOLES of HOLEID with DETONATORS of LEVEL and DELAY) into the PU_AUTO_BLASTPLAN document.
    /// </summary>
    public class db_XML
    {
        /// <summary>
        /// Detonators are numbered in order through each path, starting at 1. The header takes the
        /// current date and time. No CRC is written: the machine's algorithm is not known here.
        /// </summary>
        public string generateXML(string json)
        {
            // JObject.Parse throws on text that is not a JSON object; a header key that is absent
            // reads as a null token, which the string cast turns into null rather than an error.
            JObject plan = JObject.Parse(json);
            DATA data = new DATA
            {
                HEADER = new HEADER
                {
                    DATE = DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                    TIME = DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                    FULL_NAME = (string)plan["FULLNAME"],
                    DISPLAYED_NAME = (string)plan["BLASTNAME"],
                    BLAST_SITE = (string)plan["BLASTSITE"],
                    LOCATION = (string)plan["LOCATION"],
                    COMMENT = (string)plan["COMMENTS"]
                },
                PATHS = new List<PATH>()
            };

            int totalDetonators = 0;
            // An absent LISTPATH gives null here, and the foreach throws a NullReferenceException;
            // an empty array gives a plan with no paths and both counts at 0.
            foreach (JToken path in plan["LISTPATH"])
            {
                // Reset for each path, so numbering runs on across all holes of one path: holes of
                // 2 and 3 detonators get orders 1 to 5, and the path's quantity is 5.
                int order = 0;
                // Both ToList calls run the lazy Selects at once, so order already holds the
                // path's count when PATH_DETS_QUANTITY reads it below; left lazy, it would still
                // read 0 there.
                List<HOLE> holes = path["HOLES"].Select(hole => new HOLE
                {
                    HOLE_ID = (string)hole["HOLEID"],
                    DETONATORS = hole["DETONATORS"].Select(detonator => new DETONATOR
                    {
                        ORDER_NUMBER = (++order).ToString(),
                        LEVEL = (string)detonator["LEVEL"],
                        DELAY = (string)detonator["DELAY"]
                    }).ToList()
                }).ToList();

                // A path without DET_ZONE makes zone null, and the first corner read below throws.
                JToken zone = path["DET_ZONE"];
                data.PATHS.Add(new PATH
                {
                    ID = (string)path["ID"],
                    PU_SERIAL_NUMBER = (string)path["SN"],
                    PATH_DETS_QUANTITY = order.ToString(),
                    PATH_MIN_DELAY = (string)path["MINTIME"],
                    PATH_MAX_DELAY = (string)path["MAXTIME"],
                    DETZONE = new DET_ZONE
                    {
                        UTM_ZONE_LETTER = (string)zone["UTM_ZONE_LETTER"],
                        UTM_ZONE_NUMBER = (string)zone["UTM_ZONE_NUMBER"],
                        UPPER_LEFT_CORNER_EASTING = (string)zone["UPPER_LEFT_CORNER_EASTING"],
                        UPPER_LEFT_CORNER_NORTHING = (string)zone["UPPER_LEFT_CORNER_NORTHING"],
                        UPPER_RIGHT_CORNER_EASTING = (string)zone["UPPER_RIGHT_CORNER_EASTING"],
                        UPPER_RIGHT_CORNER_NORTHING = (string)zone["UPPER_RIGHT_CORNER_NORTHING"],
                        LOWER_RIGHT_CORNER_EASTING = (string)zone["LOWER_RIGHT_CORNER_EASTING"],
                        LOWER_RIGHT_CORNER_NORTHING = (string)zone["LOWER_RIGHT_CORNER_NORTHING"],
                        LOWER_LEFT_CORNER_EASTING = (string)zone["LOWER_LEFT_CORNER_EASTING"],
                        LOWER_LEFT_CORNER_NORTHING = (string)zone["LOWER_LEFT_CORNER_NORTHING"]
                    },
                    HOLES = holes
                });
                // Paths of 5 and 3 detonators give a total of 8.
                totalDetonators += order;
            }

            data.HEADER.TOTAL_DETS_QUANTITY = totalDetonators.ToString();
            data.HEADER.PATH_QUANTITY = data.PATHS.Count.ToString();

            using (MemoryStream stream = new MemoryStream())
            {
                // Disposing the writer before ToArray flushes its buffer into the stream, and
                // ToArray still works on the closed MemoryStream; UTF8Encoding(false) writes no
                // byte-order mark, so the returned string starts at the XML declaration.
                using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
                {
                    new XmlSerializer(typeof(PU_AUTO_BLASTPLAN)).Serialize(writer, new PU_AUTO_BLASTPLAN { DATA = data });
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
