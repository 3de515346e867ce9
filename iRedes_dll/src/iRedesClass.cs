using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace iRedes_dll
{
    /// <summary>
    /// Reads the holes of an IREDES drill plan written in this library's DRPPlan form.
    /// </summary>
    public class iRedesClass
    {
        /// <summary>
        /// One hole of the plan: collar (X, Y, Z) and toe (XToe, YToe, ZToe) in the plan's
        /// coordinates.
        /// </summary>
        public class HoleIredes
        {
            public int Number;
            public double X;
            public double Y;
            public double Z;
            public double XToe;
            public double YToe;
            public double ZToe;

            /// <summary>
            /// The collar as the designer's position.
            /// </summary>
            public Microsoft.Xna.Framework.Vector3 Collar => new Microsoft.Xna.Framework.Vector3((float)X, (float)Y, (float)Z);

            /// <summary>
            /// Distance from collar to toe.
            /// </summary>
            public double Length => Math.Sqrt(Math.Pow(XToe - X, 2) + Math.Pow(YToe - Y, 2) + Math.Pow(ZToe - Z, 2));

            /// <summary>
            /// Degrees between the hole and the vertical pointing down; 0 for a zero-length hole.
            /// </summary>
            public double Angle => Length > 0 ? Math.Acos((Z - ZToe) / Length) * 180 / Math.PI : 0;

            /// <summary>
            /// Degrees clockwise from north (+Y) of the hole's horizontal direction; 0 for a
            /// vertical hole.
            /// </summary>
            public double Azimuth
            {
                get
                {
                    double dx = XToe - X;
                    double dy = YToe - Y;
                    if (Math.Abs(dx) <= 0.001 && Math.Abs(dy) <= 0.001)
                    {
                        return 0;
                    }
                    double azimuth = Math.Atan2(dx, dy) * 180 / Math.PI;
                    return azimuth < 0 ? azimuth + 360 : azimuth;
                }
            }
        }

        /// <summary>
        /// The holes of the plan file, in file order. A hole whose HoleId is a whole number keeps it
        /// as its number; any other hole is numbered by its position, counted from 1.
        /// </summary>
        public static List<HoleIredes> readIRedes(string file)
        {
            DRPPlan plan;
            using (StreamReader reader = new StreamReader(file))
            {
                plan = (DRPPlan)new XmlSerializer(typeof(DRPPlan)).Deserialize(reader);
            }

            List<HoleIredes> holes = new List<HoleIredes>();
            List<Hole> planHoles = plan.DrillPlan?.Holes ?? new List<Hole>();
            for (int i = 0; i < planHoles.Count; i++)
            {
                Hole hole = planHoles[i];
                holes.Add(new HoleIredes
                {
                    Number = int.TryParse(hole.HoleId, out int number) ? number : i + 1,
                    X = toDouble(hole.StartPoint.PointX),
                    Y = toDouble(hole.StartPoint.PointY),
                    Z = toDouble(hole.StartPoint.PointZ),
                    XToe = toDouble(hole.EndPoint.PointX),
                    YToe = toDouble(hole.EndPoint.PointY),
                    ZToe = toDouble(hole.EndPoint.PointZ)
                });
            }
            return holes;
        }

        private static double toDouble(string value)
        {
            return double.Parse(value.Replace(',', '.'), CultureInfo.InvariantCulture);
        }
    }
}
