/*
 * Holds the editable state of one terrain scene: lists of boreholes, connections, line groups,
 * isolines, geometric points, lines and zones, rulers, and cost and charge records, plus a
 * simulation clock and several colour-map helpers. Nearly every member is a plain get/set pair
 * over a field. Two setters instead reach into the shared Main form: PaintDash disposes
 * arrowChangeCoordinate controls on the XNA surface, and SimulationPaused updates the play/pause
 * icon. The constructor builds the helper objects that need Main. getCopy builds a new Terrain
 * from the current one, duplicating some members through their own getCopy and sharing others by
 * reference, and because it assigns through those two setters, making a copy also touches the UI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.General_Class.Configuration;
using WinFormsGraphicsDevice.Class.Topograph;
using WinFormsGraphicsDevice.Controles;
using Color = Microsoft.Xna.Framework.Color;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    public class Terrain
    {
        /// <summary>
        /// Set once by the constructor. Both UI-touching setters reach the form through it, it is
        /// handed to every helper object, and getCopy passes it to each new Terrain.
        /// </summary>
        private Main Main;
        bool paintDash = true;
        public List<arrow> ArrowList { get; set; } = new List<arrow>();
               

        /// <summary>
        /// Every assignment clears the arrowChangeCoordinate controls, even when the new value
        /// equals the old one.
        /// </summary>
        public bool PaintDash
        {
            get => paintDash;
            set
            {
                paintDash = value;
                // The loop walks backwards because disposing a WinForms control removes it from
                // its parent's Controls collection. A forward index would then skip the control
                // that slides into the freed slot.
                for (int i = Main.getXNA().Controls.Count - 1; i >= 0; i--)
                {
                    // This is an exact type comparison, so controls of a type derived from
                    // arrowChangeCoordinate are left in place.
                    if (Main.getXNA().Controls[i].GetType() == typeof(arrowChangeCoordinate))
                    {
                        Main.getXNA().Controls[i].Dispose();
                    }
                }
            }
        }


        /// <summary>
        /// Has no initializer, so it stays null until assigned; getCopy hands the copy this same
        /// reference.
        /// </summary>
        arrow arrowMovePoint;

        public arrow ArrowMovePoint { get => arrowMovePoint; set => arrowMovePoint = value; }

        StatusTerrain previousStatusTerrain;
        public StatusTerrain PreviousStatusTerrain { get => previousStatusTerrain; set => previousStatusTerrain = value; }
        public List<Borehole> BoreholesList { get => boreholesList; set => boreholesList = value; }


        private List<Borehole> boreholesList = new List<Borehole>();
        /// <summary>
        /// Starts at -1, and getCopy always gives the copy -1 rather than the current value.
        /// BoreholeToMoveToe below follows the same rule.
        /// </summary>
        private int boreholeToMove = -1;
        public int BoreholeToMove
        {
            get => boreholeToMove;
            set => boreholeToMove = value;
        }

        private List<Borehole> boreholeListToMove = new List<Borehole>();
        public List<Borehole> BoreholeListToMove
        {
            get => boreholeListToMove;
            set => boreholeListToMove = value;
        }

        

        private Pattern pattern;
        public Pattern Pattern
        {
            get => pattern;
            set => pattern = value;
        }

        private bool drawTextureBoreholesToMove = true;
        public bool DrawTextureBoreholesToMove
        {
            get => drawTextureBoreholesToMove;
            set => drawTextureBoreholesToMove = value;
        }

        private int boreholeToMoveToe = -1;
        public int BoreholeToMoveToe
        {
            get => boreholeToMoveToe;
            set => boreholeToMoveToe = value;
        }

        private List<Borehole> boreholeListToMoveToe = new List<Borehole>();
        public List<Borehole> BoreholeListToMoveToe
        {
            get => boreholeListToMoveToe;
            set => boreholeListToMoveToe = value;
        }


        List<Connection> listConnections = new List<Connection>();
        public List<Connection> ListConnections
        {
            get => listConnections;
            set => listConnections = value;
        }

        List<Microsoft.Xna.Framework.Vector3> listPointLineConnection = new List<Microsoft.Xna.Framework.Vector3>();
        public List<Microsoft.Xna.Framework.Vector3> ListPointLineConnection
        {
            get => listPointLineConnection;
            set => listPointLineConnection = value;
        }

        /// <summary>
        /// Starts at -1. The SimulationPaused setter treats any negative value here the same way as
        /// a paused simulation when choosing the icon.
        /// </summary>
        private double simulationReloj = -1;
        private double maxTimeSimulation;
        private bool simulationPaused;
        private float backupTerrainTransparency;

        public double SimulationReloj
        {
            get => simulationReloj;
            set => simulationReloj = value;
        }

        public double MaxTimeSimulation
        {
            get => maxTimeSimulation;
            set => maxTimeSimulation = value;
        }

        public float BackupTerrainTransparency
        {
            get => backupTerrainTransparency;
            set => backupTerrainTransparency = value;
        }

        public bool SimulationPaused
        {
            get => simulationPaused;
            // The field is stored first, then the icon is chosen. setPlayPauseIcon receives true
            // when the clock is negative or the simulation is paused, and false only when both the
            // clock is zero or more and the simulation is not paused. For example, a clock of 2.5
            // with value false gives false, while a clock of -1 with value false gives true.
            set
            {
                simulationPaused = value;
                if (simulationReloj < 0)
                {
                    Main.setPlayPauseIcon(true);
                }
                else
                {
                    if (simulationPaused)
                    {
                        Main.setPlayPauseIcon(true);
                    }
                    else
                    {
                        Main.setPlayPauseIcon(false);
                    }
                }
            }
        }


        private List<LineBorehole> listLineBoreholes = new List<LineBorehole>();
        public List<LineBorehole> ListLineBoreholes
        {
            get => listLineBoreholes;
            set => listLineBoreholes = value;
        }

        private CrestAndToe crestAndToe;
        public CrestAndToe CrestAndToe
        {
            get => crestAndToe;
            set => crestAndToe = value;
        }


        double maxNominalTime;
        public double MaxNominalTime
        {
            get => maxNominalTime;
            set => maxNominalTime = value;
        }

        double minDetonatingTime;
        public double MinDetonatingTime
        {
            get => minDetonatingTime;
            set => minDetonatingTime = value;
        }

        List<Isolines> isolines = new List<Isolines>();
        public List<Isolines> Isolines { get => isolines; set => isolines = value; }

        List<Isolines> isolinesTerrain = new List<Isolines>();
        public List<Isolines> IsolinesTerrain { get => isolinesTerrain; set => isolinesTerrain = value; }

        List<DrawPoint> geometricalPoints = new List<DrawPoint>();
        /// <summary>
        /// If null is assigned, the next read replaces it with a new empty list and stores it, so
        /// readers never see null. GeometricalLines and GeometricalZone below do the same.
        /// </summary>
        public List<DrawPoint> GeometricalPoints { get => geometricalPoints == null ? geometricalPoints = new List<DrawPoint>() : geometricalPoints; set => geometricalPoints = value; }

        DrawPoint geometricalPointToMove = null;
        public DrawPoint GeometricalPointToMove { get => geometricalPointToMove; set => geometricalPointToMove = value; }

        List<Line> geometricalLines = new List<Line>();
        public List<Line> GeometricalLines { get => geometricalLines == null ? geometricalLines = new List<Line>() : geometricalLines; set => geometricalLines = value; }

        DrawPoint lineFirstPoint = null;
        public DrawPoint LineFirstPoint { get => lineFirstPoint; set => lineFirstPoint = value; }
        DrawPoint geometricCircleSelected = null;
        public DrawPoint GeometricCircleSelected { get => geometricCircleSelected; set => geometricCircleSelected = value; }
        /// <summary>
        /// Starts at -1 through the field declared on the next line.
        /// </summary>
        public int BoretrackSelectionHole { get => boretrackSelectionHole; set => boretrackSelectionHole = value; }
        int boretrackSelectionHole = -1;
        

        /// <summary>
        /// getCopy hands this same list instance to the copy, so changes through either Terrain
        /// show in both.
        /// </summary>
        List<double> centerOfBlast = new List<double>();
        public List<double> CenterOfBlast { get => centerOfBlast; set => centerOfBlast = value; }

        LineBoreholesOffSet lineBoreholesOffSet = new LineBoreholesOffSet();
        public LineBoreholesOffSet LineBoreholesOffSet { get => lineBoreholesOffSet; set => lineBoreholesOffSet = value; }
        

        List<GeometricalZone> geometricalZone = new List<GeometricalZone>();
        public List<GeometricalZone> GeometricalZone { get => geometricalZone == null ? geometricalZone = new List<GeometricalZone>() : geometricalZone; set => geometricalZone = value; }


        ElectronicVector electronicVectors;
        public ElectronicVector ElectronicVectors { get => electronicVectors; set => electronicVectors = value; }

        ElectronicCircle electronicCenter;
        public ElectronicCircle ElectronicCenter { get => electronicCenter; set => electronicCenter = value; }

        List<Ruler> rulerList = new List<Ruler>();
        public List<Ruler> RulerList { get => rulerList; set => rulerList = value; }


        List<ExtraCosts> extraCosts = new List<ExtraCosts>();
        public List<ExtraCosts> ExtraCosts
        {
            get => extraCosts;
            set => extraCosts = value;
        }
        List<ExtraChargeData> extraChargeData = new List<ExtraChargeData>();
        public List<ExtraChargeData> ExtraChargeData
        {
            get => extraChargeData;
            set => extraChargeData = value;
        }
        MapColorsDetonatingTime mapColorsDetonatingTime;
        public MapColorsDetonatingTime MapColorsDetonatingTime { get => mapColorsDetonatingTime; set => mapColorsDetonatingTime = value; }
        List<ExtraInitiationSystemData> extraInitiationSystemData = new List<ExtraInitiationSystemData>();
        public List<ExtraInitiationSystemData> ExtraInitiationSystemData
        {
            get => extraInitiationSystemData;
            set => extraInitiationSystemData = value;
        }

        AzimuthReference azimuthReference = new AzimuthReference();
        public AzimuthReference AzimuthReference
        {
            get => azimuthReference;
            set => azimuthReference = value;
        }

        List<PicturesReport> picturesReport = new List<PicturesReport>();
        public List<PicturesReport> PicturesReport { get => picturesReport; set => picturesReport = value; }

        List<VerticalLine> verticalLine = new List<VerticalLine>();
        public List<VerticalLine> VerticalLine
        {
            get => verticalLine;
            set => verticalLine = value;
        }

        MapColorsDetonatingTimeByIsoline mapColorsDetonatingTimeByIsoline;
        public MapColorsDetonatingTimeByIsoline MapColorsDetonatingTimeByIsoline { get => mapColorsDetonatingTimeByIsoline; set => mapColorsDetonatingTimeByIsoline = value; }



        Bitmap bmpHistogram;
        public Bitmap BmpHistogram { get => bmpHistogram; set => bmpHistogram = value; }

        PolyLinesToolElectronic polyLinesToolElectronic;
        public PolyLinesToolElectronic PolyLinesToolElectronic
        {
            get => polyLinesToolElectronic;
            set => polyLinesToolElectronic = value;
        }

        ElectronicDifference electronicDifference;
        public ElectronicDifference ElectronicDifference { get => electronicDifference; set => electronicDifference = value; }

        List<FloatingHole> floatingHoles = new List<FloatingHole>();
        public List<FloatingHole> FloatingHoles { get => floatingHoles; set => floatingHoles = value; }

        /// <summary>
        /// Builds the six helper objects that need the form, each given the same Main. getCopy
        /// later replaces most of them on the new instance with copies or with the source's
        /// objects.
        /// </summary>
        public Terrain(Main Main)
        {
            this.Main = Main;
            electronicVectors = new ElectronicVector(Main);
            electronicCenter = new ElectronicCircle(Main);
            pattern = new Pattern(Main);
            crestAndToe = new CrestAndToe(Main);
            MapColorsDetonatingTime = new MapColorsDetonatingTime(Main);
            MapColorsDetonatingTimeByIsoline = new MapColorsDetonatingTimeByIsoline(Main);
        }
        

        /// <summary>
        /// Returns a new Terrain holding this one's state. Members whose type offers getCopy are
        /// duplicated element by element. Other lists are rebuilt as new List objects that still
        /// hold the same element objects, and single objects such as Pattern, the electronic
        /// helpers and CenterOfBlast are shared outright.
        /// </summary>
        public Terrain getCopy()
        {
            try
            {
                // The Select into an anonymous wrapper and back, followed by ToList, produces a
                // new list containing the same element references. Adding or removing items in the
                // copy leaves the source list untouched, but edits to an element are visible in
                // both.
                Terrain t = new Terrain(Main)
                {
                    ArrowList = ArrowList.Select(x => new { x, }).Select(x => x.x).ToList(),
                    GeometricalLines = this.GeometricalLines.Select(x => new { x, }).Select(x => x.x).ToList(),
                    GeometricalPoints = this.GeometricalPoints.Select(x => new { x, }).Select(x => x.x).ToList(),
                    GeometricalZone = this.GeometricalZone.Select(x => x.getCopy()).ToList()
                };
                // Wrapping the field in a one-item list and calling First returns that same
                // reference. Because the list always has one item, First does not throw even when
                // arrowMovePoint is null.
                t.ArrowMovePoint = new List<arrow>() { arrowMovePoint }.Select(x => new { x }).Select(x => x.x).ToList().First();
                t.BackupTerrainTransparency = backupTerrainTransparency;
                // Unlike the shallow lists, each borehole here is duplicated through its own
                // getCopy.
                t.BoreholeListToMove = boreholeListToMove.Select(x => new { x }).Select(x => x.x.getCopy()).ToList();
                t.BoreholeListToMoveToe = boreholeListToMoveToe.Select(x => new { x }).Select(x => x.x.getCopy()).ToList();
                t.BoreholesList = boreholesList.Select(x => x.getCopy()).ToList();
                // The move indices are not carried over, so the copy starts with no borehole or
                // toe selected for moving.
                t.BoreholeToMove = -1;
                t.BoreholeToMoveToe = -1;
                t.CrestAndToe = crestAndToe.getCopy();
                t.DrawTextureBoreholesToMove = drawTextureBoreholesToMove;
                t.Isolines = isolines.Select(x => new { x }).Select(x => x.x).ToList();
                t.IsolinesTerrain = isolinesTerrain.Select(x => new { x }).Select(x => x.x).ToList();
                t.ListConnections = listConnections.Select(x => x.getCopy()).ToList();
                // Line groups are shared element by element, not copied, as are the isolines and
                // connection points around this line.
                t.ListLineBoreholes = listLineBoreholes.Select(x => new { x }).Select(x => x.x).ToList();
                t.ListPointLineConnection = listPointLineConnection.Select(x => new { x }).Select(x => x.x).ToList();
                t.MaxNominalTime = maxNominalTime;
                t.MaxTimeSimulation = maxTimeSimulation;
                t.MinDetonatingTime = minDetonatingTime;
                // Assigning through the property runs the setter, so every copy disposes the
                // arrowChangeCoordinate controls on the XNA surface.
                t.PaintDash = PaintDash;

                t.Pattern = new List<Pattern>() { pattern }.Select(x => new { x }).Select(x => x.x).ToList().First();
                t.PreviousStatusTerrain = new List<StatusTerrain>() { previousStatusTerrain }.Select(x => new { x }).Select(x => x.x).ToList().First();
                // The copy's clock is still at its initial -1 when this setter runs, because
                // SimulationReloj is only assigned on the next line. The setter therefore takes
                // its negative-clock branch and calls setPlayPauseIcon(true), whatever
                // simulationPaused holds.
                t.SimulationPaused = simulationPaused;
                t.SimulationReloj = simulationReloj;


                t.CenterOfBlast = centerOfBlast;
                t.LineBoreholesOffSet = lineBoreholesOffSet.getCopy();
               
               // The copy receives this Terrain's own helper objects, replacing the ones its
               // constructor created, so both instances drive the same electronic vectors and
               // centre circle.
               t.ElectronicVectors = ElectronicVectors;
               t.ElectronicCenter = ElectronicCenter;
               t.RulerList = rulerList.Select(x => x.getCopy()).ToList();
               t.ExtraCosts = extraCosts.Select(x => x.getCopy()).ToList();
               t.ExtraChargeData = extraChargeData.Select(x => x.getCopy()).ToList();
               t.MapColorsDetonatingTime = MapColorsDetonatingTime.getCopy();
               t.MapColorsDetonatingTimeByIsoline = MapColorsDetonatingTimeByIsoline.getCopy();
               t.VerticalLine = verticalLine.Select(x => x.getCopy()).ToList();
               // This is the only single helper checked for null before copying. A null polyline
               // tool stays null in the copy instead of calling getCopy on it.
               t.polyLinesToolElectronic = polyLinesToolElectronic == null ? null : polyLinesToolElectronic.getCopy();
               t.floatingHoles = floatingHoles.Select(x => x.getCopy()).ToList();

                return t;
            }
            catch (Exception)
            {
                // Reached when any step above throws. It rebuilds a fresh Terrain with the same
                // sequence of assignments, so the copy and the UI side effects are the same as in
                // the first attempt. An exception raised here is not caught and propagates to the
                // caller.
                Terrain t = new Terrain(Main)
                {
                    ArrowList = ArrowList.Select(x => new { x, }).Select(x => x.x).ToList(),
                    GeometricalLines = this.GeometricalLines.Select(x => new { x, }).Select(x => x.x).ToList(),
                    GeometricalPoints = this.GeometricalPoints.Select(x => new { x, }).Select(x => x.x).ToList(),
                    GeometricalZone = this.GeometricalZone.Select(x => x.getCopy()).ToList()
                };
                t.ArrowMovePoint = new List<arrow>() { arrowMovePoint }.Select(x => new { x }).Select(x => x.x).ToList().First();
                t.BackupTerrainTransparency = backupTerrainTransparency;
                t.BoreholeListToMove = boreholeListToMove.Select(x => new { x }).Select(x => x.x.getCopy()).ToList();
                t.BoreholeListToMoveToe = boreholeListToMoveToe.Select(x => new { x }).Select(x => x.x.getCopy()).ToList();
                t.BoreholesList = boreholesList.Select(x => x.getCopy()).ToList();
                t.BoreholeToMove = -1;
                t.BoreholeToMoveToe = -1;
                t.CrestAndToe = crestAndToe.getCopy();
                t.DrawTextureBoreholesToMove = drawTextureBoreholesToMove;
                t.Isolines = isolines.Select(x => new { x }).Select(x => x.x).ToList();
                t.IsolinesTerrain = isolinesTerrain.Select(x => new { x }).Select(x => x.x).ToList();
                t.ListConnections = listConnections.Select(x => x.getCopy()).ToList();
                t.ListLineBoreholes = listLineBoreholes.Select(x => new { x }).Select(x => x.x).ToList();
                t.ListPointLineConnection = listPointLineConnection.Select(x => new { x }).Select(x => x.x).ToList();
                t.MaxNominalTime = maxNominalTime;
                t.MaxTimeSimulation = maxTimeSimulation;
                t.MinDetonatingTime = minDetonatingTime;
                t.PaintDash = PaintDash;

                t.Pattern = new List<Pattern>() { pattern }.Select(x => new { x }).Select(x => x.x).ToList().First();
                t.PreviousStatusTerrain = new List<StatusTerrain>() { previousStatusTerrain }.Select(x => new { x }).Select(x => x.x).ToList().First();
                t.SimulationPaused = simulationPaused;
                t.SimulationReloj = simulationReloj;

                t.CenterOfBlast = centerOfBlast;
                t.LineBoreholesOffSet = lineBoreholesOffSet.getCopy();

                t.ElectronicVectors = ElectronicVectors;
                t.ElectronicCenter = ElectronicCenter;
                t.RulerList = rulerList.Select(x => x.getCopy()).ToList();
                t.ExtraCosts = extraCosts.Select(x => x.getCopy()).ToList();
                t.ExtraChargeData = extraChargeData.Select(x => x.getCopy()).ToList();
                t.MapColorsDetonatingTime = MapColorsDetonatingTime.getCopy();
                t.MapColorsDetonatingTimeByIsoline = MapColorsDetonatingTimeByIsoline.getCopy();
                t.VerticalLine = verticalLine.Select(x => x.getCopy()).ToList();
                t.polyLinesToolElectronic = polyLinesToolElectronic == null ? null : polyLinesToolElectronic.getCopy();
                t.floatingHoles = floatingHoles.Select(x => x.getCopy()).ToList();

                return t;
            }

        }


        
    }
}
