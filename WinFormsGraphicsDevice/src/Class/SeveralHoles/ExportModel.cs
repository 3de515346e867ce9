/*
 * Plain data classes with no behaviour, nested as one tree. ExportModel holds the terrain's four
 * corners and centre, the terrain convex hull vertices and a list of boreholes. Each borehole
 * carries its own position, an optional detonating time, one Connection and a list of
 * DragConnections. Both link types name their two boreholes by ID and also by Position.
 * Coordinates are double in Position and float in VectorModel.
 */
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.SeveralHoles
{
    public class ExportModel
    {
        public TerrainModel TerrainModel { get; set; }
        /// <summary>
        /// Defaults to true unless a caller or a deserializer assigns it.
        /// </summary>
        public bool Synchronize { get; set; } = true;
        public List<VectorModel> TerrainConvexHullVertices { get; set; }
        public List<BoreholeModel> ListBoreHoleModel { get; set; }
    }

    public class TerrainModel
    {
        public VectorModel TopLeft { get; set; }
        public VectorModel TopRight { get; set; }
        public VectorModel BottomLeft { get; set; }
        public VectorModel BottomRight { get; set; }
        public VectorModel Center { get; set; }
    }

    public class BoreholeModel
    {
        public string ID { get; set; }
        public string Label { get; set; }
        public int Number { get; set; }        
        public double Diameter { get; set; }
        public Position Position { get; set; }
        /// <summary>
        /// Nullable, so a borehole can be present with no timing at all.
        /// </summary>
        public double? DetonatingTiming { get; set; }
        public ConnectionModel Connection { get; set; }
        public List<DragConnectionModel> DragConnections { get; set; }
    }

    public class ConnectionModel
    {
        public string ID { get; set; }
        /// <summary>
        /// Each end of the link is recorded twice, by borehole ID and by Position; nothing here
        /// ties the two together.
        /// </summary>
        public string IDBoreholeFrom { get; set; }
        public Position PositionBoreholeFrom { get; set; }
        public string IDBoreholeTo { get; set; }
        public Position PositionBoreholeTo { get; set; }
        public ConnectionColor Color { get; set; }
        public int OrderNumber { get; set; }
        public int PathNumber { get; set; }
        public string GroupLetter { get; set; }
    }

    public class DragConnectionModel
    {
        public string ID { get; set; }
        public string IDBoreholeFrom { get; set; }
        public Position PositionBoreholeFrom { get; set; }
        public string IDBoreholeTo { get; set; }
        public Position PositionBoreholeTo { get; set; }
        public int Timing { get; set; }
    }

    public class Position
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    public class ConnectionColor
    {
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
    }

    public class VectorModel
    {
        /// <summary>
        /// Float fields, unlike the double coordinates of Position.
        /// </summary>
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
    }
}
