/*
 * Builds a snapshot of the map's projection settings and the valid structures near the current
 * blast area, returned either as JSON text or as an object, and turns the exported structure
 * records back into Structure instances. Both builders pick a center point through a fixed chain
 * of fallbacks and shift it by the configured initial coordinates and correction offsets. They
 * then keep database structures that are valid and lie within 5000 units of that point, and
 * flatten each one into a StructurePHP record. UseIt is set to true only on a successful build;
 * any exception yields a default instance with an empty structure list and UseIt false.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    [Serializable]
    public class MapInformationAndStructures
    {
        /// <summary>
        /// Defaults that survive in the fallback instance; a successful build overwrites them from
        /// the vibration options.
        /// </summary>
        private int zone = 29;
        /// <summary>
        /// Set to 1 when the vibration options' hemisphere is Northern and 0 for any other value.
        /// </summary>
        private int hemi = 1;
        private bool useCorrection;
        /// <summary>
        /// CorrectionX and CorrectionY copy the configuration offsets; the builders add those
        /// offsets to the center whether or not UseCorrection is set.
        /// </summary>
        private double correctionX;
        private double correctionY;
        private List<StructurePHP> structures = new List<StructurePHP>();
        /// <summary>
        /// True only for instances built successfully by getJSON or getMapInformationAndStructures,
        /// so a false value marks the fallback produced after a failure.
        /// </summary>
        private bool useIt;

        public int Zone {
            get
            {
                return zone;
            }
            set
            {
                zone = value;
            }
        }
        public int Hemi
        {
            get
            {
                return hemi;
            }
            set
            {
                hemi = value;
            }
        }
        public bool UseCorrection
        {
            get
            {
                return useCorrection;
            }
            set
            {
                useCorrection = value;
            }
        }
        public double CorrectionX
        {
            get
            {
                return correctionX;
            }
            set
            {
                correctionX = value;
            }
        }
        public double CorrectionY
        {
            get
            {
                return correctionY;
            }
            set
            {
                correctionY = value;
            }
        }
        public List<StructurePHP> Structures
        {
            get
            {
                return structures;
            }
            set
            {
                structures = value;
            }
        }
        public bool UseIt
        {
            get
            {
                return useIt;
            }
            set
            {
                useIt = value;
            }
        }
        /// <summary>
        /// Produces the same content as getMapInformationAndStructures but serialized with
        /// JsonConvert; on any exception it serializes a default instance, so callers receive JSON
        /// text instead of the exception.
        /// </summary>
        public static string getJSON(Main Main)
        {
            Vector3 myCenter;
            try
            {
                myCenter = new Vector3();
                MicOptions mic = Histogram.getMic(Main, Main.MyVibrationOptions.timeWindow);

                // Fallback order for the center: mic boreholes first, then all terrain boreholes,
                // then the triangulation vertices.
                if (mic.boreholes.Count > 0)
                {
                    myCenter = Mathes.getCenterOfPoints(mic.boreholes.Select(x => x.Position).ToList());
                }
                else if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    myCenter = Mathes.getCenterOfPoints(Main.getTerrain().BoreholesList.Select(x => x.Position).ToList());
                }
                else
                {
                    myCenter = Mathes.getCenterOfPoints(Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                }

                // The center is in local coordinates, so the initial coordinates and correction
                // offsets are added to bring it into the frame of structure X/Y. Example: center
                // (100, 200), initial (500000, 4000000) and correction (5, -3) give (500105,
                // 4000197); a valid structure at (503000, 4000197) is 2895 away and kept, while
                // one at (505200, 4000197) is 5095 away and dropped.
                List<Structure> structures = DatabaseExtraction.getAllStructures(Main).Where(x => Microsoft.Xna.Framework.Vector2.Distance(
                            new Microsoft.Xna.Framework.Vector2((float)x.X, (float)x.Y),
                            new Microsoft.Xna.Framework.Vector2((float)(myCenter.X + Main.getConfiguration().getInitialCoordinates()[0] + Main.getConfiguration().CorrectionX), (float)(myCenter.Y + Main.getConfiguration().getInitialCoordinates()[1] + Main.getConfiguration().CorrectionY))) < 5000f && x.Valid).ToList();

                // Each Structure is flattened with its Color split into R, G and B channels. Ppv
                // comes from getPPV, which returns the raw stored value instead of the Ppv
                // property with its 0.1 floor and calculator override.
                return JsonConvert.SerializeObject(new MapInformationAndStructures()
                {
                    zone = Main.MyVibrationOptions.Zone,
                    hemi = Main.MyVibrationOptions.hemi == Topograph.ConvertBetweenUTMandLatLong.Hemisphere.Northern ? 1 : 0,
                    useCorrection = Main.getConfiguration().UserCorrection,
                    correctionX = Main.getConfiguration().CorrectionX,
                    correctionY = Main.getConfiguration().CorrectionY,
                    structures = structures.Select(x => new StructurePHP() { B = x.Color.B, Cx = x.Cx, Cy = x.Cy, G = x.Color.G, Id = x.Id, Latitude = x.Latitude, Logitude = x.Logitude, Name = x.Name, R = x.Color.R, Ppv = x.getPPV(), PpvFinlandCalculator = x.PpvFinlandCalculator, Valid = x.Valid, X = x.X, Y = x.Y }).ToList(),
                    useIt = true
                });
            }
            catch (Exception)
            {
                return JsonConvert.SerializeObject(new MapInformationAndStructures());
            }
        }
        /// <summary>
        /// Reverses the flattening. FromArgb with three channels gives an opaque color. Ppv goes
        /// through the setter, so the raw value is stored and the floor or override apply only when
        /// it is read back. The new Structure is bound to the given Main, which its Ppv getter
        /// needs.
        /// </summary>
        public static Structure getFromStructurePHP(StructurePHP s, Main Main)
        {
            return new Structure(Main)
            { 
                Color = System.Drawing.Color.FromArgb(s.R, s.G, s.B),
                Cx = s.Cx,
                Cy = s.Cy,
                Id = s.Id,
                Latitude = s.Latitude,
                Logitude = s.Logitude, 
                Name = s.Name,
                Ppv = s.Ppv,
                PpvFinlandCalculator = s.PpvFinlandCalculator,
                Valid = s.Valid,
                X = s.X,
                Y = s.Y 
            };
        }
        /// <summary>
        /// Runs the same center selection, distance filter and mapping as getJSON but returns the
        /// object; the bare catch turns any failure into a default instance with UseIt false.
        /// </summary>
        public static MapInformationAndStructures getMapInformationAndStructures(Main Main)
        {
            Vector3 myCenter;
            try
            {
                myCenter = new Vector3();
                MicOptions mic = Histogram.getMic(Main, Main.MyVibrationOptions.timeWindow);

                if (mic.boreholes.Count > 0)
                {
                    myCenter = Mathes.getCenterOfPoints(mic.boreholes.Select(x => x.Position).ToList());
                }
                else if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    myCenter = Mathes.getCenterOfPoints(Main.getTerrain().BoreholesList.Select(x => x.Position).ToList());
                }
                else
                {
                    myCenter = Mathes.getCenterOfPoints(Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                }

                List<Structure> structures = DatabaseExtraction.getAllStructures(Main).Where(x => Microsoft.Xna.Framework.Vector2.Distance(
                            new Microsoft.Xna.Framework.Vector2((float)x.X, (float)x.Y),
                            new Microsoft.Xna.Framework.Vector2((float)(myCenter.X + Main.getConfiguration().getInitialCoordinates()[0] + Main.getConfiguration().CorrectionX), (float)(myCenter.Y + Main.getConfiguration().getInitialCoordinates()[1] + Main.getConfiguration().CorrectionY))) < 5000f && x.Valid).ToList();

                return new MapInformationAndStructures()
                {
                    zone = Main.MyVibrationOptions.Zone,
                    hemi = Main.MyVibrationOptions.hemi == Topograph.ConvertBetweenUTMandLatLong.Hemisphere.Northern ? 1 : 0,
                    useCorrection = Main.getConfiguration().UserCorrection,
                    correctionX = Main.getConfiguration().CorrectionX,
                    correctionY = Main.getConfiguration().CorrectionY,
                    structures = structures.Select(x => new StructurePHP() { B = x.Color.B, Cx = x.Cx, Cy = x.Cy, G = x.Color.G, Id = x.Id, Latitude = x.Latitude, Logitude = x.Logitude, Name = x.Name, R = x.Color.R, Ppv = x.getPPV(), PpvFinlandCalculator = x.PpvFinlandCalculator, Valid = x.Valid, X = x.X, Y = x.Y }).ToList(),
                    useIt = true
                };
            }
            catch 
            {
                return new MapInformationAndStructures();
            }
        }
        /// <summary>
        /// Copies the scalar settings and builds a new list by calling getCopy on each
        /// StructurePHP, so adding or removing entries in the copy leaves this instance's list
        /// unchanged.
        /// </summary>
        public MapInformationAndStructures getCopy()
        {
            return new MapInformationAndStructures()
            { 
                correctionX = correctionX,
                correctionY = correctionY,
                hemi = hemi,
                structures = structures.Select(x=>x.getCopy()).ToList(),
                useCorrection = useCorrection,
                useIt = useIt,
                zone = zone
            };
        }
    }
}
