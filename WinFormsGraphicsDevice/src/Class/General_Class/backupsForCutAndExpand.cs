/*
 * Captures the scene state that a cut-and-expand step may change, so that it can be restored
 * later. prepareBackup first stores the terrain's boreholes, connections and crest/toe objects on
 * Main. It then fills a new instance with the bench settings, display flags, geometry, converted
 * connection paths, extra charges and the electronic polyline tool, and copies the borehole offset
 * line. It ends by cancelling any busy triangulation workers and replacing the
 * TriangulationOperations instance.
 */
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.Triangulation;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using NGenerics.DataStructures.Mathematical;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// [Serializable] lets the runtime serializer write this object, and that needs every field's
    /// type to be serializable too.
    /// </summary>
    [Serializable]
    public class backupsForCutAndExpand
    {
        public Microsoft.Xna.Framework.Color benchColor { get; set; }
        public bool benchSolidTriangulation { get; set; }
        public double benchLevel { get; set; }
        public double benchInclination { get; set; }
        public double benchAzimuth { get; set; }
        public bool showIsolinesTerrain { get; set; }
        public List<GeometricalZone> geometricalZones = new List<GeometricalZone>();
        /// <summary>
        /// geometricalPoints and geometricalLines have no initializer and stay null unless set. The
        /// list fields start empty.
        /// </summary>
        public List<DrawPoint> geometricalPoints { get; set; }
        public List<Line> geometricalLines { get; set; }
        public List<editPathToSave> connectionPath = new List<editPathToSave>();
        public List<ExtraChargeData> ExtraChargeData = new List<ExtraChargeData>();
        public List<ExtraInitiationSystemData> ExtraInitiationSystemData = new List<ExtraInitiationSystemData>();
        /// <summary>
        /// prepareBackup never fills layerConfiguration, layerPoints, layerIndex, VerticalLine or
        /// ExtraInitiationSystemData, so after it runs they keep their empty defaults.
        /// </summary>
        public List<LayerConfiguration> layerConfiguration = new List<LayerConfiguration>();
        public List<List<Vector3>> layerPoints = new List<List<Vector3>>();
        public List<List<int>> layerIndex = new List<List<int>>();
        public List<VerticalLine> VerticalLine = new List<VerticalLine>();
        public List<polyLineAux> electronicPolyTool = new List<polyLineAux>();

        public static void prepareBackup(Main Main)
        {
            try
            {
                // These assign the terrain's current objects to Main without making copies here.
                // Only the offset line below goes through getCopy.
                Main.BackupBoreholes = Main.getTerrain().BoreholesList;
                Main.BackupConnections = Main.getTerrain().ListConnections;
                Main.CrestAndToeBackUp1 = Main.getTerrain().CrestAndToe;
                // Connections are stored in their editPathToSave.toFile form, and a null
                // PolyLinesToolElectronic becomes an empty list. If the initializer throws, the
                // exception is swallowed: the three Main fields above stay set while
                // backupsForCutAndExpand keeps its previous value.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand()
                {
                    benchColor = Main.getConfiguration().BenchBottomColor,
                    benchSolidTriangulation = Main.getConfiguration().BenchSolidTriangulation,
                    benchAzimuth = Main.getBenchBottom().Azimuth,
                    benchInclination = Main.getBenchBottom().Inclination,
                    benchLevel = Main.getBenchBottom().Level,
                    showIsolinesTerrain = Main.getConfiguration().ShowIsolinesTerrain,
                    geometricalPoints = Main.getTerrain().GeometricalPoints,
                    geometricalLines = Main.getTerrain().GeometricalLines,
                    geometricalZones = Main.getTerrain().GeometricalZone,
                    connectionPath = Main.EditPath.Connections.Select(x => editPathToSave.toFile(x)).ToList(),
                    ExtraChargeData = Main.getTerrain().ExtraChargeData,
                    electronicPolyTool = Main.getTerrain().PolyLinesToolElectronic == null ? new List<polyLineAux>() : Main.getTerrain().PolyLinesToolElectronic.ListLines
                };
                Main.LineBoreholesOffSetBackup = Main.getTerrain().LineBoreholesOffSet.getCopy();
                // If either worker is busy, both get a cancel request and a fresh
                // TriangulationOperations replaces the current one. CancelAsync only requests
                // cancellation, so the old workers may still run on for a while.
                if (Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.IsBusy ||
                    Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.IsBusy)
                {
                    Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.CancelAsync();
                    Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.CancelAsync();
                    Main.setTriangulationOperations(new TriangulationOperations(Main));
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
