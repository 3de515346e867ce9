/*
 * Holds one editable scene as a single mutable object: boreholes, detonator connections, geometric
 * points, lines and zones, isolines, rulers, cost and charge data, and simulation timing, each
 * exposed through a plain get/set property. The constructor links the drawing helpers to the host
 * Main object, and getCopy builds a second Terrain from the current one, copying some members per
 * element and sharing others by reference. Two setters reach outside the object: PaintDash
 * disposes overlay controls on the XNA surface, and SimulationPaused updates the play/pause icon.
 * SimulationPaused reads simulationReloj, so the reloj has to be set first for the icon to follow
 * the paused flag.
 */
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using static WinFormsGraphicsDevice.Class.General_Class.Configuration;
using WinFormsGraphicsDevice.Class.Topograph;
using WinFormsGraphicsDevice.Controles;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    /// <summary>
    /// Most members are a private field and a property that reads and writes it directly, so a list
    /// handed to a setter is stored as given, and a list taken from a getter is the live instance.
    /// </summary>
    public class Terrain
    {
        /// <summary>
        /// Host object handed in by the constructor; it supplies the XNA control whose Controls
        /// collection PaintDash clears, the play/pause icon setter, and the argument for every
        /// drawing helper built in the constructor.
        /// </summary>
        private Main Main;

        private List<arrow> arrowList = new List<arrow>();
        /// <summary>
        /// Starts true; getCopy passes the current value to the copy through the property, so that
        /// assignment also runs the disposal loop in the setter.
        /// </summary>
        private bool paintDash = true;


        public List<arrow> ArrowList
        {
            get { return arrowList; }
            set { arrowList = value; }
        }




        public bool PaintDash
        {
            get { return paintDash; }
            set
            {
                paintDash = value;
                // Disposing a WinForms control removes it from its parent's Controls collection,
                // so the loop runs from the last index down; counting upward would skip the
                // control that slides into each freed index.
                for (int a = Main.getXNA().Controls.Count - 1; a >= 0; a--)
                {
                    // Only controls whose exact runtime type is arrowChangeCoordinate are
                    // disposed; GetType equality does not match derived types, and every other
                    // control on the XNA surface stays.
                    if (Main.getXNA().Controls[a].GetType() == typeof(arrowChangeCoordinate))
                    {
                        Main.getXNA().Controls[a].Dispose();
                    }
                }
            }
        }

        private arrow arrowMovePoint;
        public arrow ArrowMovePoint
        {
            get { return arrowMovePoint; }
            set { arrowMovePoint = value; }
        }
        /// <summary>
        /// getCopy hands this value to the copy unchanged, so any object it refers to is shared by
        /// both terrains.
        /// </summary>
        StatusTerrain previousStatusTerrain;

        public StatusTerrain PreviousStatusTerrain
        {
            get { return previousStatusTerrain; }
            set { previousStatusTerrain = value; }
        }

        private List<Borehole> boreholesList = new List<Borehole>();

        public List<Borehole> BoreholesList
        {
            get { return boreholesList; }
            set { boreholesList = value; }
        }

        /// <summary>
        /// -1 is the starting value, and getCopy always sets it on the copy, whatever the source
        /// holds.
        /// </summary>
        private int boreholeToMove = -1;

        public int BoreholeToMove
        {
            get { return boreholeToMove; }
            set { boreholeToMove = value; }
        }

        /// <summary>
        /// getCopy puts each element's getCopy result into the copy's list, so the copy's borehole
        /// objects are separate from the source's.
        /// </summary>
        private List<Borehole> boreholeListToMove = new List<Borehole>();

        public List<Borehole> BoreholeListToMove
        {
            get { return boreholeListToMove; }
            set { boreholeListToMove = value; }
        }

        private Pattern pattern;

        public Pattern Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }
        private bool drawTextureBoreholesToMove = true;

        public bool DrawTextureBoreholesToMove
        {
            get { return drawTextureBoreholesToMove; }
            set { drawTextureBoreholesToMove = value; }
        }

        /// <summary>
        /// Starts at -1, like BoreholeToMove, and getCopy resets it to -1 on the copy in the same
        /// way.
        /// </summary>
        private int boreholeToMoveToe = -1;

        public int BoreholeToMoveToe
        {
            get { return boreholeToMoveToe; }
            set { boreholeToMoveToe = value; }
        }

        private List<Borehole> boreholeListToMoveToe = new List<Borehole>();

        public List<Borehole> BoreholeListToMoveToe
        {
            get { return boreholeListToMoveToe; }
            set { boreholeListToMoveToe = value; }
        }


        /// <summary>
        /// getCopy fills the copy with each connection's getCopy result rather than with the same
        /// Connection objects.
        /// </summary>
        private List<Connection> listConnections = new List<Connection>();

        public List<Connection> ListConnections
        {
            get { return listConnections; }
            set { listConnections = value; }
        }

        /// <summary>
        /// Vector3 is a struct, so a list copied element by element in getCopy holds separate
        /// values and not shared references.
        /// </summary>
        private List<Vector3> listPointLineConnection = new List<Vector3>();

        public List<Vector3> ListPointLineConnection
        {
            get { return listPointLineConnection; }
            set { listPointLineConnection = value; }
        }

        /// <summary>
        /// A negative value sends SimulationPaused down its early branch. -1 is both the start
        /// value and the value a fresh Terrain holds until getCopy assigns SimulationReloj.
        /// </summary>
        double simulationReloj = -1;

        public double SimulationReloj
        {
            get { return simulationReloj; }
            set { simulationReloj = value; }
        }
        double maxTimeSimulation;

        public double MaxTimeSimulation
        {
            get { return maxTimeSimulation; }
            set { maxTimeSimulation = value; }
        }
        float backupTerrainTransparency;

        public float BackupTerrainTransparency
        {
            get { return backupTerrainTransparency; }
            set { backupTerrainTransparency = value; }
        }

        /// <summary>
        /// The setter stores the flag first and then updates the icon on Main. The icon argument
        /// depends on simulationReloj as well as on the new value.
        /// </summary>
        private bool simulationPaused = false;

        public bool SimulationPaused
        {
            get { return simulationPaused; }
            set
            {
                simulationPaused = value;
                // With no running reloj (below zero), the icon is always set with true, even when
                // the value is false. Example: reloj -1 and value false gives
                // setPlayPauseIcon(true).
                if (simulationReloj < 0)
                {
                    Main.setPlayPauseIcon(true);
                    return;
                }
                // With reloj at zero or above, the icon argument equals the flag. Example: reloj
                // 2.5 and value false gives setPlayPauseIcon(false), and value true gives
                // setPlayPauseIcon(true).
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

        /// <summary>
        /// getCopy gives the copy a new list holding the same LineBorehole references, so changing
        /// a line object affects both terrains.
        /// </summary>
        private List<LineBorehole> listLineBoreholes = new List<LineBorehole>();

        public List<LineBorehole> ListLineBoreholes
        {
            get { return listLineBoreholes; }
            set { listLineBoreholes = value; }
        }

        CrestAndToe crestAndToe;
        public CrestAndToe CrestAndToe
        {
            get { return crestAndToe; }
            set { crestAndToe = value; }
        }

        /// <summary>
        /// Starts at 0. getCopy copies this and MinDetonatingTime as plain double values.
        /// </summary>
        private double maxNominalTime = 0;

        public double MaxNominalTime
        {
            get { return maxNominalTime; }
            set { maxNominalTime = value; }
        }

        private double minDetonatingTime = 0;

        public double MinDetonatingTime
        {
            get { return minDetonatingTime; }
            set { minDetonatingTime = value; }
        }

        /// <summary>
        /// getCopy gives the copy a new list with the same Isolines references, and does the same
        /// for IsolinesTerrain.
        /// </summary>
        private List<Isolines> isolines = new List<Isolines>();
        public List<Isolines> Isolines
        {
            get { return isolines; }
            set { isolines = value; }
        }

        private List<Isolines> isolinesTerrain = new List<Isolines>();
        public List<Isolines> IsolinesTerrain
        {
            get { return isolinesTerrain; }
            set { isolinesTerrain = value; }
        }

        /// <summary>
        /// The getter below replaces a null field with an empty list, so callers and getCopy never
        /// receive null from this property.
        /// </summary>
        private List<DrawPoint> geometricalPoints = new List<DrawPoint>();

        public List<DrawPoint> GeometricalPoints
        {
            get
            {
                // A setter call with null is allowed; the empty list is created on the next read
                // and then kept in the field.
                if (geometricalPoints == null)
                {
                    geometricalPoints = new List<DrawPoint>();
                }
                return geometricalPoints;
            }
            set { geometricalPoints = value; }
        }

        private DrawPoint geometricalPointToMove;
        public DrawPoint GeometricalPointToMove
        {
            get { return geometricalPointToMove; }
            set { geometricalPointToMove = value; }
        }

        /// <summary>
        /// The same null guard as GeometricalPoints. getCopy reads this list through the property,
        /// so a null field does not stop the copy.
        /// </summary>
        private List<Line> geometricalLines = new List<Line>();

        public List<Line> GeometricalLines
        {
            get {

                // Recreates the list on read when null was stored through the setter.
                if (geometricalLines == null)
                {
                    geometricalLines = new List<Line>();
                }              
                
                return geometricalLines; }
            set { geometricalLines = value; }
        }




        private DrawPoint lineFirstPoint;
        public DrawPoint LineFirstPoint
        {
            get { return lineFirstPoint; }
            set { lineFirstPoint = value; }
        }

        private DrawPoint geometricCircleSelected;
        public DrawPoint GeometricCircleSelected
        {
            get { return geometricCircleSelected; }
            set { geometricCircleSelected = value; }
        }

        /// <summary>
        /// Starts at -1. getCopy does not copy it, so a copy always starts with -1 here.
        /// </summary>
        private int boretrackSelectionHole = -1;
        public int BoretrackSelectionHole
        {
            get { return boretrackSelectionHole; }
            set { boretrackSelectionHole = value; }
        }

        /// <summary>
        /// getCopy gives the copy this same list instance, so adding or removing values in either
        /// terrain shows up in both.
        /// </summary>
        private List<double> centerOfBlast = new List<double>();

        public List<double> CenterOfBlast
        {
            get { return centerOfBlast; }
            set { centerOfBlast = value; }
        }

        private LineBoreholesOffSet lineBoreholesOffSet = new LineBoreholesOffSet();

        public LineBoreholesOffSet LineBoreholesOffSet
        {
            get { return lineBoreholesOffSet; }
            set { lineBoreholesOffSet = value; }
        }

        /// <summary>
        /// Null-guarded like the other geometric lists. getCopy is the one place that copies it per
        /// element, using each zone's getCopy.
        /// </summary>
        private List<GeometricalZone> geometricalZone = new List<GeometricalZone>();

        public List<GeometricalZone> GeometricalZone
        {
            get
            {
                // A null field is replaced by a new empty list on the first read after it was set.
                if (geometricalZone == null)
                {
                    geometricalZone = new List<GeometricalZone>();
                }
                return geometricalZone;
            }
            set { geometricalZone = value; }
        }

        ElectronicVector electronicVectors;
        public ElectronicVector ElectronicVectors
        {
            get { return electronicVectors; }
            set { electronicVectors = value; }
        }
        ElectronicCircle electronicCenter;
        public ElectronicCircle ElectronicCenter
        {
            get { return electronicCenter; }
            set { electronicCenter = value; }
        }

        private List<Ruler> rulerList = new List<Ruler>();

        public List<Ruler> RulerList
        {
            get { return rulerList; }
            set { rulerList = value; }
        }

        private List<ExtraCosts> extraCosts = new List<ExtraCosts>();

        public List<ExtraCosts> ExtraCosts
        {
            get { return extraCosts; }
            set { extraCosts = value; }
        }

        private List<ExtraChargeData> extraChargeData = new List<ExtraChargeData>();

        public List<ExtraChargeData> ExtraChargeData
        {
            get { return extraChargeData; }
            set { extraChargeData = value; }
        }

        /// <summary>
        /// getCopy does not copy this list, nor PicturesReport, BmpHistogram, AzimuthReference,
        /// ElectronicDifference and the selection fields, so a copy holds the defaults its field
        /// initializers give.
        /// </summary>
        private List<ExtraInitiationSystemData> extraInitiationSystemData = new List<ExtraInitiationSystemData>()
        {

        };

        public List<ExtraInitiationSystemData> ExtraInitiationSystemData
        {
            get { return extraInitiationSystemData; }
            set { extraInitiationSystemData = value; }
        }

        private MapColorsDetonatingTime mapColorsDetonatingTime;

        public MapColorsDetonatingTime MapColorsDetonatingTime
        {
            get { return mapColorsDetonatingTime; }
            set { mapColorsDetonatingTime = value; }
        }
        AzimuthReference azimuthReference = new AzimuthReference();

        public AzimuthReference AzimuthReference
        {
            get { return azimuthReference; }
            set { azimuthReference = value; }
        }

        MapColorsDetonatingTimeByIsoline mapColorsDetonatingTimeByIsoline;

        public MapColorsDetonatingTimeByIsoline MapColorsDetonatingTimeByIsoline
        {
            get { return mapColorsDetonatingTimeByIsoline; }
            set { mapColorsDetonatingTimeByIsoline = value; }
        }

        private ElectronicDifference electronicDifference;

        public ElectronicDifference ElectronicDifference
        {
            get { return electronicDifference; }
            set { electronicDifference = value; }
        }



        private List<PicturesReport> picturesReport = new List<PicturesReport>();

        public List<PicturesReport> PicturesReport
        {
            get { return picturesReport; }
            set { picturesReport = value; }
        }



        private List<VerticalLine> verticalLine = new List<VerticalLine>();

        public List<VerticalLine> VerticalLine
        {
            get { return verticalLine; }
            set { verticalLine = value; }
        }

        /// <summary>
        /// Not copied by getCopy; a copied terrain starts with null here.
        /// </summary>
        System.Drawing.Bitmap bmpHistogram;

        public System.Drawing.Bitmap BmpHistogram
        {
            get { return bmpHistogram; }
            set { bmpHistogram = value; }
        }

        private PolyLinesToolElectronic polyLinesToolElectronic;

        public PolyLinesToolElectronic PolyLinesToolElectronic
        {
            get { return polyLinesToolElectronic; }
            set { polyLinesToolElectronic = value; }
        }


        /// <summary>
        /// getCopy copies each floating hole through its own getCopy, assigning the field directly.
        /// </summary>
        private List<FloatingHole> floatingHoles = new List<FloatingHole>();

        public List<FloatingHole> FloatingHoles
        {
            get { return floatingHoles; }
            set { floatingHoles = value; }
        }


        /// <summary>
        /// Builds the drawing helpers with the same Main. getCopy overwrites all of them
        /// afterwards, with copies for some and the source's instances for others.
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
        /// Builds a second Terrain from this one. Lists marked getCopy get new element objects,
        /// lists built with Select and an anonymous wrapper get a new list of the same references,
        /// and several members are shared outright.
        /// </summary>
        public Terrain getCopy()
        {
            try
            {

                // Wrapping each item in an anonymous object and unwrapping it again gives back the
                // same reference, so these three lists are new List objects holding the original
                // elements.
                Terrain terrain = new Terrain(Main)
                {
                    ArrowList = arrowList.Select(x => new { x }).Select(x => x.x).ToList(),
                    GeometricalLines = this.GeometricalLines.Select(x => new { x }).Select(x => x.x).ToList(),
                    GeometricalPoints = this.GeometricalPoints.Select(x => new { x }).Select(x => x.x).ToList(),
                    GeometricalZone = this.GeometricalZone.Select(x => x.getCopy()).ToList(),
                };

                // Putting the value in a one-item list, projecting it and calling First returns
                // the same reference, or null if ArrowMovePoint is null, since First only needs
                // the list to have one item.
                terrain.ArrowMovePoint = new List<arrow> { ArrowMovePoint }.Select(x => new { x }).Select(x => x.x).ToList().First();
                terrain.BackupTerrainTransparency = backupTerrainTransparency;
                // The wrap and unwrap leave the item as it is, so the copy's elements come from
                // each borehole's own getCopy.
                terrain.BoreholeListToMove = boreholeListToMove.Select(x => new { x }).Select(x => x.x.getCopy()).ToList();
                terrain.BoreholeListToMoveToe = boreholeListToMoveToe.Select(x => new { x }).Select(x => x.x.getCopy()).ToList();
                terrain.BoreholesList = boreholesList.Select(x => x.getCopy()).ToList();
                // The index fields are not copied; both always start at -1 on the copy.
                terrain.BoreholeToMove = -1;
                terrain.BoreholeToMoveToe = -1;
                // CrestAndToe, LineBoreholesOffSet and both colour maps are copied through
                // getCopy, replacing the instances the copy's constructor made.
                terrain.CrestAndToe = crestAndToe.getCopy();
                terrain.DrawTextureBoreholesToMove = drawTextureBoreholesToMove;
                // The copy's isoline lists are new lists that share their Isolines objects with
                // this terrain.
                terrain.Isolines = isolines.Select(x => new { x }).Select(x => x.x).ToList();
                terrain.IsolinesTerrain = isolinesTerrain.Select(x => new { x }).Select(x => x.x).ToList();
                terrain.ListConnections = listConnections.Select(x => x.getCopy()).ToList();
                terrain.ListLineBoreholes = listLineBoreholes.Select(x => new { x }).Select(x => x.x).ToList();
                terrain.ListPointLineConnection = listPointLineConnection.Select(x => new { x }).Select(x => x.x).ToList();
                terrain.MaxNominalTime = maxNominalTime;
                terrain.MaxTimeSimulation = maxTimeSimulation;
                terrain.MinDetonatingTime = minDetonatingTime;
                // Going through the property runs the setter, so this assignment also disposes
                // every arrowChangeCoordinate control on Main's XNA surface.
                terrain.PaintDash = PaintDash;
                // Pattern and PreviousStatusTerrain come through the same one-item list pattern,
                // so the copy keeps the source's values; the Pattern built in the constructor is
                // replaced.
                terrain.Pattern = new List<Pattern> { Pattern }.Select(x => new { x }).Select(x => x.x).ToList().First();
                terrain.PreviousStatusTerrain = new List<StatusTerrain> { PreviousStatusTerrain }.Select(x => new { x }).Select(x => x.x).ToList().First();
                // The copy's reloj is still -1 at this point because SimulationReloj is assigned
                // on the next line. The setter therefore takes its early branch and calls
                // setPlayPauseIcon(true) whatever the paused value is.
                terrain.SimulationPaused = SimulationPaused;
                terrain.SimulationReloj = SimulationReloj;
                // CenterOfBlast, ElectronicVectors and ElectronicCenter are assigned as they are,
                // so both terrains refer to the same instances.
                terrain.CenterOfBlast = CenterOfBlast;
                terrain.LineBoreholesOffSet = LineBoreholesOffSet.getCopy();
                terrain.ElectronicVectors = ElectronicVectors;
                terrain.ElectronicCenter = ElectronicCenter;
                terrain.RulerList = rulerList.Select(x => x.getCopy()).ToList();
                terrain.ExtraCosts = extraCosts.Select(x => x.getCopy()).ToList();
                terrain.ExtraChargeData = extraChargeData.Select(x => x.getCopy()).ToList();
                terrain.MapColorsDetonatingTime = MapColorsDetonatingTime.getCopy();
                terrain.MapColorsDetonatingTimeByIsoline = MapColorsDetonatingTimeByIsoline.getCopy();
                terrain.VerticalLine = verticalLine.Select(x => x.getCopy()).ToList();
                // polyLinesToolElectronic is the one member checked for null before its getCopy is
                // called; a null stays null on the copy.
                terrain.polyLinesToolElectronic = polyLinesToolElectronic == null ? null : polyLinesToolElectronic.getCopy();
                terrain.floatingHoles = floatingHoles.Select(x => x.getCopy()).ToList();
                // The copy is complete only once every statement above has run; it is returned
                // from inside the try.
                return terrain;
            }
            catch (System.Exception)
            {
                // On any exception the same steps run again on a fresh Terrain, including the
                // control disposal and icon update. An exception thrown inside this block is not
                // caught here and reaches the caller.
                Terrain terrain = new Terrain(Main)
                {
                    ArrowList = arrowList.Select(x => new { x }).Select(x => x.x).ToList(),
                    GeometricalLines = this.GeometricalLines.Select(x => new { x }).Select(x => x.x).ToList(),
                    GeometricalPoints = this.GeometricalPoints.Select(x => new { x }).Select(x => x.x).ToList(),
                    GeometricalZone = this.GeometricalZone.Select(x => x.getCopy()).ToList(),
                };

                terrain.ArrowMovePoint = new List<arrow> { ArrowMovePoint }.Select(x => new { x }).Select(x => x.x).ToList().First();
                terrain.BackupTerrainTransparency = backupTerrainTransparency;
                terrain.BoreholeListToMove = boreholeListToMove.Select(x => new { x }).Select(x => x.x.getCopy()).ToList();
                terrain.BoreholeListToMoveToe = boreholeListToMoveToe.Select(x => new { x }).Select(x => x.x.getCopy()).ToList();
                terrain.BoreholesList = boreholesList.Select(x => x.getCopy()).ToList();
                terrain.BoreholeToMove = -1;
                terrain.BoreholeToMoveToe = -1;
                terrain.CrestAndToe = crestAndToe.getCopy();
                terrain.DrawTextureBoreholesToMove = drawTextureBoreholesToMove;
                terrain.Isolines = isolines.Select(x => new { x }).Select(x => x.x).ToList();
                terrain.IsolinesTerrain = isolinesTerrain.Select(x => new { x }).Select(x => x.x).ToList();
                terrain.ListConnections = listConnections.Select(x => x.getCopy()).ToList();
                terrain.ListLineBoreholes = listLineBoreholes.Select(x => new { x }).Select(x => x.x).ToList();
                terrain.ListPointLineConnection = listPointLineConnection.Select(x => new { x }).Select(x => x.x).ToList();
                terrain.MaxNominalTime = maxNominalTime;
                terrain.MaxTimeSimulation = maxTimeSimulation;
                terrain.MinDetonatingTime = minDetonatingTime;
                terrain.PaintDash = PaintDash;
                terrain.Pattern = new List<Pattern> { Pattern }.Select(x => new { x }).Select(x => x.x).ToList().First();
                terrain.PreviousStatusTerrain = new List<StatusTerrain> { PreviousStatusTerrain }.Select(x => new { x }).Select(x => x.x).ToList().First();
                terrain.SimulationPaused = SimulationPaused;
                terrain.SimulationReloj = SimulationReloj;
                terrain.CenterOfBlast = CenterOfBlast;
                terrain.LineBoreholesOffSet = LineBoreholesOffSet.getCopy();
                terrain.ElectronicVectors = ElectronicVectors;
                terrain.ElectronicCenter = ElectronicCenter;
                terrain.RulerList = rulerList.Select(x => x.getCopy()).ToList();
                terrain.ExtraCosts = extraCosts.Select(x => x.getCopy()).ToList();
                terrain.ExtraChargeData = extraChargeData.Select(x => x.getCopy()).ToList();
                terrain.MapColorsDetonatingTime = MapColorsDetonatingTime.getCopy();
                terrain.MapColorsDetonatingTimeByIsoline = MapColorsDetonatingTimeByIsoline.getCopy();
                terrain.VerticalLine = verticalLine.Select(x => x.getCopy()).ToList();
                terrain.polyLinesToolElectronic = polyLinesToolElectronic == null ? null : polyLinesToolElectronic.getCopy();
                terrain.floatingHoles = floatingHoles.Select(x => x.getCopy()).ToList();
                return terrain;
            }

        }
    }
}
