/*
 * Builds a flat hole record from a web-service borehole, optionally converting its quantities by
 * fixed factors and unpacking a JSON list into EaQ. The static factory is the only logic; the
 * properties and the EaQ field are plain data holders.
 */
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Controles.WebControls {
    public class auxUpdateHoles {
        public int Number { get; set; }
        public double Length { get; set; }
        public double Stemming { get; set; }
        public double Subdrilling { get; set; }
        public double Angle { get; set; }
        public double Azimuth { get; set; }
        public double Diameter { get; set; }
        public string Driller { get; set; }
        public double Charge { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double WaterColumn { get; set; }

        /// <summary>
        /// When isMetric is false, lengths, stemming, subdrilling and water column are multiplied
        /// by 3.281 and charge by 2.205, then rounded to two decimals; for example, Le 10 gives
        /// Length 32.81.
        /// </summary>
        public static auxUpdateHoles PHPBorehole_2_auxUpdateHoles(Class.WebServices.WebPHP.PHPBorehole h,bool isMetric) {
            double multLen = 3.281d;
            double multCharge = 2.205d;
            double multDiameter = 39.3701d;
            if (isMetric) {
                multLen = multCharge = multDiameter = 1d;
            }
            List<Class.WebServices.WebPHP.nameAndQty> aux = new List<Class.WebServices.WebPHP.nameAndQty>();
            // Malformed JSON is swallowed, leaving the empty list; a JSON null result is replaced
            // on the next line.
            try { aux = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Class.WebServices.WebPHP.nameAndQty>>(h.EaQ); } catch (Exception) { }
            if (aux == null) aux = new List<Class.WebServices.WebPHP.nameAndQty>();
            // Number, angle, azimuth, coordinates and driller are copied as they are.
            return new auxUpdateHoles() { Number = h.Nu, Angle = h.An, Azimuth = h.Az,
                Charge = Math.Round(h.TE * multCharge, 2), Length = Math.Round(h.Le * multLen, 2), Stemming = Math.Round(h.St * multLen, 2),
                Subdrilling = Math.Round(h.Sd * multLen, 2),X = h.PX, Y = h.PY, EaQ=aux, Driller = h.DiN, Diameter = Math.Round(isMetric ? h.Di * 1000 : h.Di * 1000 * multDiameter, isMetric ? 0 : 1),
                WaterColumn = Math.Round(h.WC*multLen, 2) };

        }

        /// <summary>
        /// Starts empty, so a record built without the factory has an empty list rather than null.
        /// </summary>
        public List<Class.WebServices.WebPHP.nameAndQty> EaQ = new List<Class.WebServices.WebPHP.nameAndQty>();
    }

    
}
