/*
 * Plain data holders: a status text, a result count and a list of Result entries, each describing
 * a coordinate system by code, kind, bounding box, WKT and proj4 text, unit, name, area,
 * transformation ids and accuracy.
 */
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    public class CoordinatesSystem
    {
        public string status { get; set; }
        public int number_result { get; set; }
        public List<Result> results { get; set; }
    }

    public class Result
    {
        public string code { get; set; }
        public string kind { get; set; }
        public List<double> bbox { get; set; }
        public string wkt { get; set; }
        public string unit { get; set; }
        public string proj4 { get; set; }
        public string name { get; set; }
        public string area { get; set; }
        public int default_trans { get; set; }
        public List<int> trans { get; set; }
        public string accuracy { get; set; }
    }
}
