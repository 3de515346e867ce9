/*
 * Plain data classes for a JSON export. ExportModel carries a terrain outline (four corners and a
 * center as float XYZ vectors), convex hull vertices, one model per borehole and a Synchronize
 * flag.
 */
using System.Collections.Generic;
using Ab3d.Cameras;
using WpfApp.Model.Blast;
using WpfApp.Model.Blast.Borehole;
using WpfApp.Model.Blast.Path;
using WpfApp.Model.Blast.Path.Drag;
using WpfApp.Model.Blast.Status;

namespace WpfApp.Model.Export
{
    public class TerrainModel
    {
        public VectorModel TopLeft { get; set; }
        public VectorModel TopRight { get; set; }
        public VectorModel BottomLeft { get; set; }
        public VectorModel BottomRight { get; set; }
        public VectorModel Center { get; set; }
    }

    public class VectorModel
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
    }

    public class ExportModel
    {
        public TerrainModel TerrainModel { get; set; }
        public List<VectorModel> TerrainConvexHullVertices { get; set; }
        public List<BoreholeModel> ListBoreHoleModel { get; set; }
        /// <summary>
        /// Defaults to true; Export.ExportJson always overwrites it with its own syncData argument.
        /// </summary>
        public bool Synchronize { get; set; } = true;
    }

}
