// Stands in for DotSpatial.Projections (ProjectionInfo.FromProj4String, Reproject.ReprojectPoints):
// the PROJ.4 string is read into a ProjNET coordinate system and ProjNET does the re-projection,
// including the datum shift given by +towgs84 (or implied by +datum).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace DotSpatial.Projections
{
    public class ProjectionInfo
    {
        private static readonly CoordinateSystemFactory factory = new CoordinateSystemFactory();

        // semi-major axis and inverse flattening of the ellipsoids PROJ.4 names
        private static readonly Dictionary<string, double[]> ellipsoids = new Dictionary<string, double[]>
        {
            { "WGS84", new[] { 6378137.0, 298.257223563 } },
            { "GRS80", new[] { 6378137.0, 298.257222101 } },
            { "intl", new[] { 6378388.0, 297.0 } },
            { "bessel", new[] { 6377397.155, 299.1528128 } },
            { "clrk66", new[] { 6378206.4, 294.9786982 } },
            { "clrk80", new[] { 6378249.145, 293.465 } },
            { "krass", new[] { 6378245.0, 298.3 } },
            { "airy", new[] { 6377563.396, 299.3249646 } },
            { "WGS72", new[] { 6378135.0, 298.26 } },
        };

        // ellipsoid and shift to WGS84 of the datums PROJ.4 names
        private static readonly Dictionary<string, Tuple<string, double[]>> datums = new Dictionary<string, Tuple<string, double[]>>
        {
            { "WGS84", Tuple.Create("WGS84", new double[] { 0, 0, 0 }) },
            { "NAD83", Tuple.Create("GRS80", new double[] { 0, 0, 0 }) },
            { "ETRS89", Tuple.Create("GRS80", new double[] { 0, 0, 0 }) },
            { "NAD27", Tuple.Create("clrk66", new double[] { -8, 160, 176 }) },
            { "potsdam", Tuple.Create("bessel", new double[] { 598.1, 73.7, 418.2, 0.202, 0.045, -2.455, 6.7 }) },
            { "OSGB36", Tuple.Create("airy", new double[] { 446.448, -125.157, 542.060, 0.1502, 0.2470, 0.8421, -20.4894 }) },
        };

        public ProjectionInfo()
        {
            CoordinateSystem = GeographicCoordinateSystem.WGS84;
        }

        /// <summary>The ProjNET coordinate system the PROJ.4 string describes.</summary>
        public CoordinateSystem CoordinateSystem { get; private set; }

        public bool IsLatLon => CoordinateSystem is GeographicCoordinateSystem;

        /// <summary>
        /// Only the projections in the switch below and the datums and ellipsoids in the two tables
        /// are read, and any other +proj, +datum or +ellps throws; keys this method does not look
        /// at, such as +no_defs or +nadgrids, are ignored. DotSpatial's own parser knows many more
        /// PROJ.4 projections, datums and ellipsoids.
        /// </summary>
        public static ProjectionInfo FromProj4String(string proj4String)
        {
            Dictionary<string, string> p = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (string token in proj4String.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string t = token.TrimStart('+');
                int eq = t.IndexOf('=');
                if (eq < 0) p[t] = "";
                else p[t.Substring(0, eq)] = t.Substring(eq + 1);
            }
            if (!p.ContainsKey("proj"))
            {
                throw new ArgumentException("No +proj in the PROJ.4 string: " + proj4String);
            }

            double a, invF;
            double[] toWgs84 = null;
            string ellps = p.ContainsKey("ellps") ? p["ellps"] : null;
            if (p.ContainsKey("datum"))
            {
                if (!datums.TryGetValue(p["datum"], out var datum))
                {
                    throw new ArgumentException("Unknown datum: " + p["datum"]);
                }
                ellps = ellps ?? datum.Item1;
                toWgs84 = datum.Item2;
            }
            if (p.ContainsKey("a"))
            {
                a = Number(p["a"]);
                if (p.ContainsKey("rf")) invF = Number(p["rf"]);
                else if (p.ContainsKey("b")) { double b = Number(p["b"]); invF = b == a ? 0 : a / (a - b); }
                else invF = 0;
            }
            else
            {
                ellps = ellps ?? "WGS84";
                if (!ellipsoids.TryGetValue(ellps, out var e))
                {
                    throw new ArgumentException("Unknown ellipsoid: " + ellps);
                }
                a = e[0];
                invF = e[1];
            }
            if (p.ContainsKey("towgs84"))
            {
                toWgs84 = p["towgs84"].Split(',').Select(Number).ToArray();
            }

            Wgs84ConversionInfo shift = null;
            if (toWgs84 != null)
            {
                double[] s = toWgs84.Concat(new double[7]).Take(7).ToArray();
                shift = new Wgs84ConversionInfo(s[0], s[1], s[2], s[3], s[4], s[5], s[6]);
            }
            Ellipsoid ellipsoid = factory.CreateFlattenedSphere(ellps ?? "custom", a, invF, LinearUnit.Metre);
            HorizontalDatum horizontalDatum = factory.CreateHorizontalDatum(p.ContainsKey("datum") ? p["datum"] : "datum", DatumType.HD_Geocentric, ellipsoid, shift);
            PrimeMeridian primeMeridian = p.ContainsKey("pm") && p["pm"] != "greenwich"
                ? factory.CreatePrimeMeridian("pm", AngularUnit.Degrees, Number(p["pm"]))
                : PrimeMeridian.Greenwich;
            GeographicCoordinateSystem geographic = factory.CreateGeographicCoordinateSystem("geographic", AngularUnit.Degrees, horizontalDatum, primeMeridian,
                new AxisInfo("Lon", AxisOrientationEnum.East), new AxisInfo("Lat", AxisOrientationEnum.North));

            string proj = p["proj"];
            if (proj == "longlat" || proj == "latlong" || proj == "lonlat" || proj == "latlon")
            {
                return new ProjectionInfo { CoordinateSystem = geographic };
            }

            List<ProjectionParameter> parameters = new List<ProjectionParameter>();
            string className;
            switch (proj)
            {
                case "utm":
                    int zone = (int)Number(p["zone"]);
                    className = "Transverse_Mercator";
                    parameters.Add(new ProjectionParameter("latitude_of_origin", 0));
                    parameters.Add(new ProjectionParameter("central_meridian", zone * 6 - 183));
                    parameters.Add(new ProjectionParameter("scale_factor", 0.9996));
                    parameters.Add(new ProjectionParameter("false_easting", 500000));
                    parameters.Add(new ProjectionParameter("false_northing", p.ContainsKey("south") ? 10000000 : 0));
                    break;
                case "tmerc":
                case "etmerc":
                    className = "Transverse_Mercator";
                    AddCommon(parameters, p);
                    break;
                case "merc":
                    className = "Mercator_1SP";
                    AddCommon(parameters, p);
                    break;
                case "sterea":
                    className = "Oblique_Stereographic";
                    AddCommon(parameters, p);
                    break;
                case "lcc":
                    className = "Lambert_Conformal_Conic_2SP";
                    AddCommon(parameters, p);
                    parameters.Add(new ProjectionParameter("standard_parallel_1", Get(p, "lat_1", 0)));
                    parameters.Add(new ProjectionParameter("standard_parallel_2", Get(p, "lat_2", Get(p, "lat_1", 0))));
                    break;
                case "aea":
                    className = "Albers_Conic_Equal_Area";
                    AddCommon(parameters, p);
                    parameters.Add(new ProjectionParameter("standard_parallel_1", Get(p, "lat_1", 0)));
                    parameters.Add(new ProjectionParameter("standard_parallel_2", Get(p, "lat_2", 0)));
                    break;
                default:
                    throw new NotSupportedException("Projection not supported: " + proj);
            }

            LinearUnit unit = LinearUnit.Metre;
            if (p.ContainsKey("to_meter")) unit = new LinearUnit(Number(p["to_meter"]), "unit", "", 0, "", "", "");
            else if (p.ContainsKey("units") && p["units"] == "ft") unit = LinearUnit.Foot;
            else if (p.ContainsKey("units") && p["units"] == "us-ft") unit = LinearUnit.USSurveyFoot;
            if (unit != LinearUnit.Metre)
            {
                // PROJ.4 gives false easting/northing in metres; the projection takes them in its unit
                foreach (ProjectionParameter parameter in parameters.Where(x => x.Name.StartsWith("false_")))
                {
                    parameter.Value /= unit.MetersPerUnit;
                }
            }

            IProjection projection = factory.CreateProjection(proj, className, parameters);
            ProjectedCoordinateSystem projected = factory.CreateProjectedCoordinateSystem(proj, geographic, projection, unit,
                new AxisInfo("East", AxisOrientationEnum.East), new AxisInfo("North", AxisOrientationEnum.North));
            return new ProjectionInfo { CoordinateSystem = projected };
        }

        private static void AddCommon(List<ProjectionParameter> parameters, Dictionary<string, string> p)
        {
            parameters.Add(new ProjectionParameter("latitude_of_origin", Get(p, "lat_0", 0)));
            parameters.Add(new ProjectionParameter("central_meridian", Get(p, "lon_0", 0)));
            parameters.Add(new ProjectionParameter("scale_factor", Get(p, "k_0", Get(p, "k", 1))));
            parameters.Add(new ProjectionParameter("false_easting", Get(p, "x_0", 0)));
            parameters.Add(new ProjectionParameter("false_northing", Get(p, "y_0", 0)));
        }

        private static double Get(Dictionary<string, string> p, string key, double otherwise)
        {
            return p.ContainsKey(key) ? Number(p[key]) : otherwise;
        }

        private static double Number(string text)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }

    public static class Reproject
    {
        /// <summary>
        /// Re-projects numPoints points in place: xy holds interleaved x,y pairs (longitude,latitude
        /// in degrees for a geographic system) and z the heights, both starting at startIndex.
        /// </summary>
        public static void ReprojectPoints(double[] xy, double[] z, ProjectionInfo source, ProjectionInfo dest, int startIndex, int numPoints)
        {
            MathTransform transform = new CoordinateTransformationFactory()
                .CreateFromCoordinateSystems(source.CoordinateSystem, dest.CoordinateSystem).MathTransform;
            for (int i = startIndex; i < startIndex + numPoints; i++)
            {
                double x = xy[i * 2], y = xy[i * 2 + 1], h = z != null ? z[i] : 0;
                transform.Transform(ref x, ref y, ref h);
                xy[i * 2] = x;
                xy[i * 2 + 1] = y;
                if (z != null)
                {
                    z[i] = h;
                }
            }
        }
    }
}
