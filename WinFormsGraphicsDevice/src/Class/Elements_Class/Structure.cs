/*
 * Represents a structure on the map with planar and geographic coordinates, a color, a name,
 * stored and predicted vibration values, and its own calculator settings. The Ppv getter chooses
 * between the stored value and a PPVFinlandCalculator result based on configuration and the
 * current user, and both paths need the owning Main. getPPV bypasses that choice and returns the
 * stored field. isEquals compares a subset of the fields within tolerances.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using RFID_dll;
using System;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    [Serializable]
    public class Structure {
        private int id;
        private double x;
        private double y;
        private double latitude;
        private double logitude;
        private System.Drawing.Color color;
        private String name;
        private double ppv;
        private double cx;
        private double cy;
        private double predictedPPV;
        private bool valid = true;
        private PPVFinlandCalculator ppvFinlandCalculator = new PPVFinlandCalculator();
        /// <summary>
        /// Excluded from binary serialization, so a deserialized Structure has no Main until one is
        /// assigned, and both Ppv and getV read through it.
        /// </summary>
        [NonSerialized]
        private Main main;
        /// <summary>
        /// Compares coordinates, name, stored ppv, Cx, Cy and calculator settings; Id, Color, Valid
        /// and PredictedPPV are not compared. Doubles use a 0.001 tolerance, names use string
        /// equality, and a null argument makes the result false.
        /// </summary>
        public static bool isEquals(Structure s1, Structure s2)
        {
            try
            {
               if(Math.Abs(s1.x-s2.x)>0.001 || Math.Abs(s1.y - s2.y) > 0.001 || Math.Abs(s1.latitude - s2.latitude) > 0.001 || Math.Abs(s1.logitude - s2.logitude) > 0.001 || s1.name!=s2.name || Math.Abs(s1.ppv - s2.ppv) > 0.001 || Math.Abs(s1.cx - s2.cx) > 0.001 || Math.Abs(s1.cy - s2.cy) > 0.001 || !PPVFinlandCalculator.isEquals(s1.PpvFinlandCalculator, s2.PpvFinlandCalculator))
               {
                   return false;
               }

               return true;
            }
            catch
            {

            }

            return false;
        }
        public Structure(Main Main)
        {
            this.Main = Main;
        }
        public double X {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }
        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
        public double Latitude
        {
            get
            {
                return latitude;
            }
            set
            {
                latitude=value;
            }
        }
        public double Logitude
        {
            get
            {
                return logitude;
            }
            set
            {
                logitude = value;
            }
        }
        public System.Drawing.Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }
        public String Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public double Ppv
        {
            get
            {
                // The calculator overrides the stored value only when the configuration flag is
                // set and the current user's company, lowercased, matches one fixed name.
                if (Main.getConfiguration().UsePPVScandinavia && Main.getUsuario().Company.ToLower() == "telsaren")
                {
                    return Math.Max(PPVFinlandCalculator.getV(this), 0.1);
                }
                // Both paths are floored at 0.1, so a stored 0, or a calculator failure that
                // returns 0, reads back as 0.1.
                return Math.Max(ppv, 0.1); 
            }
            set
            {
                ppv = value;
            }
        }
        public bool Valid
        {
            get
            {
                return valid;
            }
            set
            {
                valid = value;
            }
        }
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        public PPVFinlandCalculator PpvFinlandCalculator
        {
            get
            {
                return ppvFinlandCalculator;
            }
            set
            {
                ppvFinlandCalculator = value;
            }
        }
        public Main Main
        {
            get
            {
                return main;
            }
            set
            {
                main = value;
            }
        }
        public double Cx
        {
            get
            {
                return cx;
            }
            set
            {
                cx = value;
            }
        }
        public double Cy
        {
            get
            {
                return cy;
            }
            set
            {
                cy = value;
            }
        }
        public double PredictedPPV
        {
            get
            {
                return predictedPPV;
            }
            set
            {
                predictedPPV = value;
            }
        }
        /// <summary>
        /// Returns the raw stored value, without the floor or the override; the map export uses it.
        /// </summary>
        public double getPPV() { return ppv; }
    }
}
