/*
 * Turns a JSON list of holes into an IREDES drill plan XML string. GenerateXML deserializes the
 * JSON into HoleData entries, builds a DRPPlan with a header, one Hole per entry and a trailer,
 * then serializes it with the "IR" namespace prefix. toPoint converts each three-number coordinate
 * list into invariant-culture strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using iRedes_dll;
using Newtonsoft.Json;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// Writes an IREDES drill plan (DRPPlan, the form iRedes_dll reads back) from the holes JSON
    /// that FileOperations.exportIredes builds: a list of {StartPoint[3], EndPoint[3], Diameter,
    /// Number}, coordinates already in the order and unit chosen.
    /// </summary>
    public class iREDES
    {
        /// <summary>
        /// Newtonsoft fills these public fields by name from each JSON element.
        /// </summary>
        private class HoleData
        {
            public List<double> StartPoint = new List<double>();
            public List<double> EndPoint = new List<double>();
            public double Diameter;
            public int Number;
        }

        /// <param name="holesJson">The holes, as above.</param>
        /// <param name="planName">Name of the plan; empty keeps the library's default.</param>
        /// <param name="typeOfHole">Written as each hole's TypeOfHole.</param>
        public string GenerateXML(string holesJson, string planName, string typeOfHole)
        {
            // A JSON "null" gives null, which becomes an empty list, so the plan is still written
            // with NumberOfHoles "0".
            List<HoleData> holes = JsonConvert.DeserializeObject<List<HoleData>>(holesJson) ?? new List<HoleData>();
            // Both dates use the sortable "s" pattern, local time with no offset.
            DRPPlan plan = new DRPPlan
            {
                GenHead = new IRGenHead { FieldCreateDate = DateTime.Now.ToString("s", CultureInfo.InvariantCulture), IRversion = new IRversion() },
                DrillPlan = new DrillPlan { Holes = new List<Hole>(), NumberOfHoles = holes.Count.ToString(CultureInfo.InvariantCulture) },
                GenTrailer = new GenTrailer { FileCloseDate = DateTime.Now.ToString("s", CultureInfo.InvariantCulture) }
            };
            if (!string.IsNullOrEmpty(planName)) plan.PlanName = planName;
            // HoleId and HoleName both take the hole's Number.
            foreach (HoleData hole in holes)
            {
                plan.DrillPlan.Holes.Add(new Hole
                {
                    StartPoint = toPoint(hole.StartPoint),
                    EndPoint = toPoint(hole.EndPoint),
                    DrillBitDia = hole.Diameter.ToString(CultureInfo.InvariantCulture),
                    HoleId = hole.Number.ToString(CultureInfo.InvariantCulture),
                    HoleName = hole.Number.ToString(CultureInfo.InvariantCulture),
                    TypeOfHole = typeOfHole
                });
            }
            using (Utf8StringWriter writer = new Utf8StringWriter())
            {
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                // Elements in this namespace are written with the "IR" prefix.
                namespaces.Add("IR", "http://www.iredes.org/xml");
                new XmlSerializer(typeof(DRPPlan)).Serialize(writer, plan, namespaces);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Reads indexes 0 to 2, so a list shorter than three throws out of GenerateXML; the
        /// invariant culture writes 1.5 as "1.5", never "1,5".
        /// </summary>
        private static iRedes_dll.Point toPoint(List<double> xyz)
        {
            return new iRedes_dll.Point
            {
                PointX = xyz[0].ToString(CultureInfo.InvariantCulture),
                PointY = xyz[1].ToString(CultureInfo.InvariantCulture),
                PointZ = xyz[2].ToString(CultureInfo.InvariantCulture)
            };
        }
    }
}
