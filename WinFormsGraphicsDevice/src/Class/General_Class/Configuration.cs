/*
 * Holds the viewer's display, lighting, volume and tool settings, loads them from the
 * configuration rows returned by DatabaseExtraction, and tracks which editing tool (StatusTerrain)
 * is active. The constructor keeps the Main form and runs StartConditions, which fills fields from
 * stored rows, falls back to defaults for absent keys and writes some of those defaults back. Many
 * property setters hand each new value to DatabaseUpdate, while StartConditions often assigns
 * fields directly, so loading does not write those values back. setStatusTerrain switches between
 * tools: it resets transient selection state on the terrain, reacts to the tool being left, closes
 * windows of other tools, then records the new status. The remaining getters derive view,
 * coordinate and sun-position values from these fields.
 */
using IxMilia.Dxf.Entities;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class.ProximityRings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Controles.Boretrack;
using WinFormsGraphicsDevice.Controles.Pattern;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// Keeps one Main in a field, but several setters and setStatusTerrain also reach the form
    /// through Main.GetInstance(), so both routes must point at the same form for the settings to
    /// land where they are drawn.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Set first in the constructor; StartConditions, setStatusTerrain and the colour setters
        /// read it, so nothing here works before construction has stored it.
        /// </summary>
        Main Main;

        /// <summary>
        /// Runs the whole load synchronously; any exception inside StartConditions is swallowed
        /// there, so construction always finishes even when configuration rows are missing or
        /// malformed.
        /// </summary>
        public Configuration(Main Main)
        {
            this.Main = Main;
            // Must follow the assignment above because StartConditions calls Main.get3DView,
            // Main.getPespectiveView and several Main setters. The IRedesControlViewModel start
            // below therefore sees settings already loaded.
            StartConditions();    
            if(Main.IRedesControlViewModel != null)
            {
                Main.IRedesControlViewModel.Start();
            }
        }
        /// <summary>
        /// Stored in V2D3D and exposed through getVisiond2D3D/setVision2D3D; StartConditions picks
        /// the member from Main.get3DView.
        /// </summary>
        public enum Vision2D3D
        {
            Vision2D,
            Vision3D
        }
        /// <summary>
        /// Initial value only; StartConditions overwrites it from Main.get3DView before any caller
        /// can read it.
        /// </summary>
        Vision2D3D V2D3D = Vision2D3D.Vision3D;
        /// <summary>
        /// StartConditions chooses Pespective when Main.getPespectiveView is true;
        /// setPespectiveOrOrthographic also cancels crest and toe editing when Orthographic is
        /// chosen.
        /// </summary>
        public enum VisionPespectiveOrthographic
        {
            Pespective,
            Orthographic
        }
        /// <summary>
        /// All is member zero, so an unset viewsSelection already reads All; StartConditions still
        /// sets it explicitly together with the view button image.
        /// </summary>
        public enum ViewsSelection
        {
            All,
            FreeFace,
            CrestToe,
            CriticalBurden,
            Dots,
            Isolines,
            // Drawn by XNAControl; no view selector of this edition chooses it.
            DXF
        }
        /// <summary>
        /// The active tool; only setStatusTerrain changes the stored value, and many of its
        /// branches compare the new status with the old one.
        /// </summary>
        public enum StatusTerrain
        {
            /// <summary>
            /// Being the first member, FreeCam is default(StatusTerrain), so statusTerrain reads
            /// FreeCam until setStatusTerrain assigns another value; setting FreeCam also
            /// re-enables the buttons through Main.enableDesableButtons(null).
            /// </summary>
            FreeCam,
            CutTerrain,
            MovePoint,
            ExpandTerrain,
            AddBorehole,
            DeleteBorehole,
            MoveBorehole,
            SelectBorehole,
            Pattern,
            EditBoreholeToe,
            AddConnector,
            LineConnection,
            InitiationHole,
            SelectConnections,
            CrestEdit,
            ToeEdit,
            RowsOneByOne,
            RowsByLine,
            RowsLineTool,
            EditHole,
            SelectCharge,
            EditTiming,
            EditCharge,
            AddGeometricPoint,
            MoveGeometricPoint,
            DeleteGeometricPoint,
            AddGeometricLine,
            AddGeometricArrow,
            AddGeometricCircle,
            BoretrackSwaptHole,
            BoretrackDelete,
            SelectBoretrack,
            EditSpacing,
            EditBurden,
            AddRow,
            AddBoreholeOffSet,
            AddPolygon,
            AddElectronicByVector,
            AddElectronicByCenter,
            BoretrackAzimuth,
            AddZone,
            AddElectronicByTool,
            AddBoretrakView,
            NoElectricTool,
            ConnectDecks,
            Ruler,
            Renumber,
            Invisible,
            PrepareRows,
            AddLastRow,
            ElevateTerrain,
            EditCloud,
            EditPath,
            CenterLift,
            MoveBoreholeFixedToe,
            EliminateTriangles,
            TerrainDistanceToHoles,
            EditLabel,
            EditAzimuthReference,
            TimeToolByClick,
            ElectronicDragAndConnect,
            AddVerticalLine,
            FromBack,
            EditBurdenSpacing,
            PolyLinesTool,
            addHolesFromPicture,
            FloatingHolesDistance,
            DragConnection,
            ElectronicToolRowsAndHoles,
            DuplicateLines,
            DuplicatePolygon,
            MoveHoleOverLine,
            HolesAlongLine,
            SetHoleToeToLine,
            addHolesBetweenCrestLine,
            addHolesCrestLinePolygon,
            ApplyDynamicPressure,
            SelectForDynamicPressure,
            /// <summary>
            /// Leaving this status closes the MWDView form and resets the info label to "Info: " in
            /// setStatusTerrain.
            /// </summary>
            MWDDataShow,
            // Statuses that MouseEventsXNA and UndoRedoClass test but that no tool of this
            // edition sets; they belong to tools of a larger edition of the product.
            AddBlastByPowder,
            AddBlastLimitDistanceToHoles,
            AddBlastLimitDistanceToHolesElectronic,
            AddBlastLimitElectronic,
            AddElectronicCenter,
            AddElectronicExclusionZone,
            AddElectronicPolygon,
            AddElectronicRelief,
            AddExclusionZone,
            AddExclusionZoneDistanceToHoles,
            AddPowdersDistanceToHoles,
            AddReliefDistanceToHoles,
            AddTerrainDistanceToHoles,
            BlastArea,
            BlastAreaHoles,
            CalculateLine,
            CopyHole,
            CreateBlastLimits,
            DepositLocations,
            DistanceToConsole,
            EditEndOfHoleElectronic,
            EditHoleLength,
            EditLength,
            EditLine,
            EditPolyLineElectronic,
            EditPolygon,
            ElectronicDragAndConnectHoles,
            ElectronicTool,
            LineConnectionElectronics,
            Look,
            Panel,
            Relief,
            TimeToolByClickElectronic,
            View,
            none
        }
        float transparency = 0.9f;//defined by user (influence in texture pixel alfa)
        /// <summary>
        /// Degrees, despite the radian range named in the getter's comment; getSun divides by 180
        /// and multiplies by π. Overwritten at startup when a "ligthhorizontal" row exists.
        /// </summary>
        float sunHorizontalAngle = 90f;//defined by user
        /// <summary>
        /// Degrees from the vertical axis in getSun; 1 gives a sun almost straight overhead.
        /// Overwritten when a "ligthvertical" row exists.
        /// </summary>
        float sunVerticvalAngle = 1f;
        /// <summary>
        /// Length of the vector getSun returns; every component of that vector scales with it.
        /// Overwritten when a "ligthradio" row exists.
        /// </summary>
        float sunRadio = 1f;
        float zoomBoreholeDiameter = 3f;//radio from 0 to 100% where the borehole symbol are more big
        float crestAndToeSize = 0.1f;
        /// <summary>
        /// Empty until setInitialCoordinates is called; getInitialCoordinates substitutes 0,0,0
        /// unless exactly three values are stored.
        /// </summary>
        List<double> InitialCoordinates = new List<double>();//Lat Long and Alt
        /// <summary>
        /// Default count kept when no "triangulationPoints" row exists; a stored row replaces it
        /// through TotalNumberOfPoints.
        /// </summary>
        int totalNumberOfPoints = 300000;
        int changeNormalDirection = 1;//value to check if the z normal of the plane is increase or decrease
        bool showDragConnect = true;
        /// <summary>
        /// Not loaded or written by this class; it only changes through setSolidTriangulation,
        /// unlike benchSolidTriangulation, which is loaded and stored.
        /// </summary>
        bool solidTriangulation = true;   // the triangulation of the terrain is by triangles = not line
        bool showZone = true;//Show Geometric zone
        bool showZoneWires = true;//Show Geometric wires
        bool showZoneLabel = true;//Show Geometric labels
        bool showIsolinesText = true;//Show isolines data
        bool showWarnings = true;//show the Warning points = boreholes not etc
        bool showBoreholes = true;//show boreholes
        bool showGeometricShapes = true;//show Geometric shapes
        bool showGeometricTexts = true;//show geometric texts
        bool showWaterColumn = true;//Show Water colmn
        bool showRowWarning = true;//Show rows warnings
        bool showRuler = true;//show if the ruler is activeted
        bool showRulerLabel = true;//show the lables of the ruler = distance and delta height
        bool showDeckTimes = true;//if thie checkbox is active the colors of the deck changes
        /// <summary>
        /// Loaded from the "isMetric" row, where only 1 means true; StartConditions then passes the
        /// inverse to Main.setSwitchImperialOrMetric.
        /// </summary>
        bool isMetric = true;//if calculate the distance to all uimits is in metric or imperial units
        bool lineAspect = true;// show the direction of the line connection, for example, if you want wiring from left to right or from up to down
        bool showVerticalLine = true;//show the vertical line of the geometric shapes
        bool firstRowUseAverageBurden = true;//change the first row colors according to the average burden, in this case if one borehole has other burden or spacing it can use the average
        bool useMultiplePathes = true;//dlll is use to make triangulation, but sometimes if found bugs when close or start in same point, this dll cannot handle it
        double radioGeometricalZonePrint = 8d;//radio in print view of the pdf, small = maiores to print
        /// <summary>
        /// Tools whose selection polygon (ArrowList) survives a status change; StartConditions adds
        /// seven statuses each time it runs, so a second call adds duplicates, which the Any test
        /// in setStatusTerrain ignores.
        /// </summary>
        List<StatusTerrain> statusThatCreatePolygon = new List<StatusTerrain>();

        /// <summary>
        /// The setter hands every assigned colour to DatabaseUpdate.updateBenchColor, including the
        /// value StartConditions assigns while loading.
        /// </summary>
        public Color BenchBottomColor
        {
            get => benchBottomColor;
            set
            {
                benchBottomColor = value;
                DatabaseUpdate.updateBenchColor(value);
            }
        }

        /// <summary>
        /// The setter stores through DatabaseUpdate, but StartConditions writes the field directly
        /// from the "benchSolidTriangulation" row, so loading does not store it again.
        /// </summary>
        public bool BenchSolidTriangulation
        {
            get => benchSolidTriangulation;
            set
            {
                benchSolidTriangulation = value;
                DatabaseUpdate.updateBenchSolidTriangulation(value);
            }
        }

        /// <summary>
        /// Starts at -1 and changes only through LastIsolinesTerrainInterval; this class does not
        /// read it otherwise.
        /// </summary>
        double lastIsolinesTerrainInterval = -1d;

        public bool ShowPositionInMainForm { get => showPositionInMainForm; set => showPositionInMainForm = value; }
        public bool DrawPolygon { get => drawPolygon; set => drawPolygon = value; }
        public List<StatusTerrain> StatusThatCreatePolygon { get => statusThatCreatePolygon; set => statusThatCreatePolygon = value; }
        public int ChangeNormalDirection { get => changeNormalDirection; set => changeNormalDirection = value; }

        /// <summary>
        /// The getter returns the stored factor only when it is positive and 1 otherwise, so
        /// callers never get zero or a negative size.
        /// </summary>
        public float ZoomBoreholeDiameter
        {
            get {
                // Example: a stored 0 or -2 yields 1; 2.5 yields 2.5. The field itself keeps the
                // raw value.
                if(zoomBoreholeDiameter > 0)
                {
                    return zoomBoreholeDiameter;
                }
                else
                {
                    return 1f;
                }
            }
            set
            {
                zoomBoreholeDiameter = value;
                // Stored as a whole percentage: value 2.5 becomes Math.Round(250.0, 2) = 250 and
                // is cast to int 250. StartConditions divides the stored percentage by 100 to get
                // back 2.5.
                DatabaseUpdate.updateZoomBoreholeDiameter((int)Math.Round(value * 100d, 2));
            }
        }
        //Used two height colors = get the max and min heigh of terrain and then make the color between this two values
        Color downColor, upColor, SkyColor, benchBottomColor, gridColor;
        #region settings
        /// <summary>
        /// showWire and showPoints are loaded from the database in StartConditions; showPath is not
        /// loaded and starts false.
        /// </summary>
        bool showPath, showWire, showPoints;
        /// <summary>
        /// Loaded through SimulationVelocity, whose setter hands the value to
        /// DatabaseUpdate.updateSimulationVelocity again during loading.
        /// </summary>
        int simulationVelocity;
        /// <summary>
        /// Loaded directly into the fields; the NominalDelaySize and CumulativeDelaySize setters
        /// store nothing.
        /// </summary>
        int nominalDelaySize, cumulativeDelaySize;
        bool showNominalDelay = true, showCumulativeDelay = true;
        Color nominalDelayColor, cumulativeDelayColor;
        int sizeOfConnectors;
        bool showWireConnections = true, showCylinderConnections = true, showFirstBorehole = true;
        bool showExtraDets = true;                                                  // Se usado false nao desenha os extradets.
        int boreholeSizeText = 10;
        bool showNumber, showTextID, showTextID2, showDiameter, showInclination, showAzimuth, showrefDist, showCharge, showLength, showStemming;    //Which type of information about the borehole you want see.
        /// <summary>
        /// showPositionInMainForm is neither loaded nor stored here and starts false.
        /// </summary>
        bool benchSolidTriangulation, showPositionInMainForm;
        bool showRowsLines = true, showRowsNumber = true;
        bool drawPolygon;
        bool showIsolines, showIsolinesTerrain;
        bool showBoretrack;
        bool showIsolineArrow;
        bool showGrid;

        bool showFloatingHoles;
        bool showBurden;
        bool showSpacing;
        bool showBurdenToe;
        bool showSpacingToe;
        bool userCorrection;                 //if enable the user correction value is used to correct values
        /// <summary>
        /// Offsets added to the first two initial coordinates by
        /// getInitialCoordinatesWithCorrection when UserCorrection is on; loaded from text rows,
        /// and 0 when a row is missing or does not parse.
        /// </summary>
        double correctionX, correctionY;

        public List<typeOfBoreholeAndColorOfStemming> DefaultStemmingColor { get => defaultStemmingColor; set => defaultStemmingColor = value; }

        bool showDecks;
        /// <summary>
        /// Loaded only when a "usePPVScandinavia" row exists, and true only for an intValue of
        /// exactly 1.
        /// </summary>
        bool usePPVScandinavia;
        bool showEDZ;
        bool showVelocity;
        bool showVelocityByIsoline;
        bool showReliefIsoline, showReliefIsoline2;
        bool isAzimuthReference;
        bool showElectronicDifference;
        bool showNominalDelayOnly;
        bool showCoordinatesInFeet;
        bool showSubdrilling;                // Show subdrilling of charge making a cilinder with the height of charge.
        bool showTypeHole;                //Production, buffer, etc
        bool forceReliefTool = false;        //only used with split to relief ignA4-08
        bool useXDDetonators;
        bool useDT5Detonators;
        /// <summary>
        /// The ConnectJalberen setter stores every change; StartConditions assigns through that
        /// setter on both branches, so a false default is written when the row is missing.
        /// </summary>
        bool connectJalberen;
        bool showProximityRing;
        bool showDynamicPressureHalo;

        #region Borehole Color with different type of stemming

        /// <summary>
        /// The first four are copied from getDefaultBoreholesStemmingColor at startup and mirrored
        /// back into that list by their setters; the first-row and charge-column colours have no
        /// entry in the list.
        /// </summary>
        Color productionBlastHoleColor, bufferBlastHoleColor, contourBlastholeColor, ghostBlastholeColor, firstRowBlastholeColor, chargeColumnColor;
        /// <summary>
        /// Filled once by getDefaultBoreholesStemmingColor with one entry per borehole type:
        /// Production, Buffer, Contour and Ghost, in that order.
        /// </summary>
        List<typeOfBoreholeAndColorOfStemming> defaultStemmingColor = new List<typeOfBoreholeAndColorOfStemming>();

        #endregion
        #endregion
        /// <summary>
        /// StartConditions maps stored VolumeMet integers 0, 1, 2 and 3 onto these members in
        /// declaration order.
        /// </summary>
        public enum volumeMethod
        {
            ByHoles, ConvexHull, ManualPolygon, Theoretical
        }
        /// <summary>
        /// Stays ByHoles, member zero, when no "VolumeMet" row exists or the stored integer is
        /// outside 0 to 3.
        /// </summary>
        volumeMethod volumeMet;
        bool calculateVolumeMethodUseBench, calculateVolumeUseSubdrilling;
        /// <summary>
        /// Loaded from "useVolumeTheoreticalyInputed", where any nonzero intValue means true; false
        /// when the row is missing.
        /// </summary>
        bool useVolumeTheoreticalyInputed;
        /// <summary>
        /// Not loaded by StartConditions; it holds only what is assigned through
        /// VolumeTheoreticalyInputed during the session.
        /// </summary>
        double volumeTheoreticalyInputed;
        #region Flyrock
        //[4] - Maior que 10m,    [9] 2 a 4m, [5] 800ms a 1.2s, [6] 2 a 4 firas, [7] 2 a 4 Faces Livres, [8] Tempo de Detonação
        List<bool> flyRockParameters = new List<bool>();
        #endregion
        //User Defined max and min angle of hole for electronic input [10/2/2019]
        double minAngleHole;
        /// <summary>
        /// Defaults at startup are 0 for the minimum and 10 for the maximum; each default is stored
        /// when its row is missing.
        /// </summary>
        double maxAngleHole;
        //Setting for PPV Isoline interval
        double intervalPPvIsolines = 1d;
        /// <summary>
        /// Empty until JalberenBlastId is assigned; that setter also rewrites the label on the main
        /// form.
        /// </summary>
        private string jalberenBlastId = "";

        /// <summary>
        /// Writing the value stores it as text under "correctionx" and refreshes the vibration map,
        /// so the map follows the new offset at once.
        /// </summary>
        public double CorrectionX
        {
            get => correctionX;
            set
            {
                correctionX = value;
                // A failed store is ignored, so the field and the map still change even when the
                // database write fails.
                try
                {
                    DatabaseUpdate.updateConfiguration("correctionx", 0, CorrectionX.ToString(), 0f);
                }
                catch { }
                // Outside the try, so an exception from the map refresh reaches the caller, after
                // the field has already changed.
                Main.GetInstance().MyVibrationOptions.Map.UpdateData(true);
            }
        }

        /// <summary>
        /// Mirrors CorrectionX for the second coordinate, stored under "correctiony".
        /// </summary>
        public double CorrectionY
        {
            get => correctionY;
            set
            {
                correctionY = value;
                try
                {
                    DatabaseUpdate.updateConfiguration("correctiony", 0, CorrectionY.ToString(), 0f);
                }
                catch { }
                Main.GetInstance().MyVibrationOptions.Map.UpdateData(true);
            }
        }

        /// <summary>
        /// Stores only when the new size differs from the current one by more than 0.001; the field
        /// is assigned in either case.
        /// </summary>
        public float CrestAndToeSize
        {
            get => crestAndToeSize;
            set
            {
                // Example: going from 0.1 to 0.1005 (difference 0.0005) stores nothing; going to
                // 0.2 stores 0.2.
                if (Math.Abs(crestAndToeSize - value) > 0.001)
                {
                    DatabaseUpdate.updateConfiguration("crestandtoesize", 0, "", value);
                }
                this.crestAndToeSize = value;
            }
        }

        public int TotalNumberOfPoints { get => totalNumberOfPoints; set => totalNumberOfPoints = value; }
        /// <summary>
        /// Every assignment is stored, including the one StartConditions makes while loading.
        /// </summary>
        public int SimulationVelocity
        {
            get => simulationVelocity;
            set
            {
                simulationVelocity = value;
                DatabaseUpdate.updateSimulationVelocity(value);
            }
        }
        /// <summary>
        /// These plain accessors store nothing; values changed through them last only for the
        /// session unless another caller stores them.
        /// </summary>
        public int NominalDelaySize { get => nominalDelaySize; set => nominalDelaySize = value; }
        public int CumulativeDelaySize { get => cumulativeDelaySize; set => cumulativeDelaySize = value; }
        public Color NominalDelayColor { get => nominalDelayColor; set => nominalDelayColor = value; }
        public Color CumulativeDelayColor { get => cumulativeDelayColor; set => cumulativeDelayColor = value; }
        public int SizeOfConnectors { get => sizeOfConnectors; set => sizeOfConnectors = value; }
        public bool ShowNominalDelay { get => showNominalDelay; set => showNominalDelay = value; }
        public bool ShowCumulativeDelay { get => showCumulativeDelay; set => showCumulativeDelay = value; }
        public bool ShowNumber { get => showNumber; set => showNumber = value; }
        public bool ShowTextID { get => showTextID; set => showTextID = value; }
        public bool ShowTextID2 { get => showTextID2; set => showTextID2 = value; }
        public bool ShowDiameter { get => showDiameter; set => showDiameter = value; }
        public bool ShowInclination { get => showInclination; set => showInclination = value; }
        public bool ShowAzimuth { get => showAzimuth; set => showAzimuth = value; }

        public bool ShowrefDist { get => showrefDist; set => showrefDist = value; }
        public bool ShowCharge { get => showCharge; set => showCharge = value; }
        /// <summary>
        /// Updates the field, stores the colour and copies it into the Production entry of
        /// defaultStemmingColor so both sources agree; any exception is swallowed after the field
        /// has changed.
        /// </summary>
        public Color ProductionBlastHoleColor 
        { 
            get => productionBlastHoleColor; 
            set
            {
                productionBlastHoleColor = value;
                try
                {
                    DatabaseUpdate.updateProductionBlastHoleColor(value);
                    // Guards First, which would throw when the list has no Production entry, for
                    // example before getDefaultBoreholesStemmingColor has run.
                    if (defaultStemmingColor.Any(x => x.type == Borehole.typeOfBorehole.Production))
                    {
                        defaultStemmingColor.First(x => x.type == Borehole.typeOfBorehole.Production).color = value;
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Same pattern as ProductionBlastHoleColor for the Buffer entry and its own store call.
        /// </summary>
        public Color BufferBlastHoleColor 
        { 
            get => bufferBlastHoleColor; 
            set
            {
                bufferBlastHoleColor = value;
                try
                {
                    DatabaseUpdate.updateStemmingBufferColor(value);
                    if (defaultStemmingColor.Any(x => x.type == Borehole.typeOfBorehole.Buffer))
                    {
                        defaultStemmingColor.First(x => x.type == Borehole.typeOfBorehole.Buffer).color = value;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Same pattern for the Contour entry.
        /// </summary>
        public Color ContourBlastholeColor 
        { 
            get => contourBlastholeColor; 
            set
            {
                contourBlastholeColor = value;
                try
                {
                    DatabaseUpdate.updateStemmingContourColor(value);
                    if (defaultStemmingColor.Any(x => x.type == Borehole.typeOfBorehole.Contour))
                    {
                        defaultStemmingColor.First(x => x.type == Borehole.typeOfBorehole.Contour).color = value;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Same pattern for the Ghost entry.
        /// </summary>
        public Color GhostBlastholeColor 
        { 
            get => ghostBlastholeColor; 
            set
            {
                ghostBlastholeColor = value;
                try
                {
                    DatabaseUpdate.updateStemmingGhostColor(value);
                    if (defaultStemmingColor.Any(x => x.type == Borehole.typeOfBorehole.Ghost))
                    {
                        defaultStemmingColor.First(x => x.type == Borehole.typeOfBorehole.Ghost).color = value;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Stored like the others but has no entry in defaultStemmingColor, so nothing in that list
        /// is updated.
        /// </summary>
        public Color ChargeColumnColor 
        { 
            get => chargeColumnColor; 
            set
            {
                chargeColumnColor = value;
                try
                {
                    DatabaseUpdate.updateChargeColumnColor(value);
                }
                catch { }
            }
        }

        /// <summary>
        /// Stores only when the size actually changes; default 10.
        /// </summary>
        public int BoreholeSizeText
        {
            get => boreholeSizeText;
            set
            {
                // Saved under "borehoeinfosize", the key StartConditions reads it back from.
                if (boreholeSizeText != value)
                {
                    DatabaseUpdate.updateConfiguration("borehoeinfosize", value, "", 0f);
                }
                boreholeSizeText = value;
            }
        }
        /// <summary>
        /// Exposed as ViewsSelection1; StartConditions resets it to All.
        /// </summary>
        ViewsSelection viewsSelection;
        public ViewsSelection ViewsSelection1 { get => viewsSelection; set => viewsSelection = value; }
        /// <summary>
        /// Set at startup from Main.getPespectiveView; setPespectiveOrOrthographic changes it and
        /// may cancel crest or toe editing.
        /// </summary>
        VisionPespectiveOrthographic PespectiveOrOrthographic;  //Vision pespective or orthographic 3D
        public bool ShowRowsLines { get => showRowsLines; set => showRowsLines = value; }
        public bool ShowRowsNumber { get => showRowsNumber; set => showRowsNumber = value; }
        public bool ShowWireConnections { get => showWireConnections; set => showWireConnections = value; }
        public bool ShowCylinderConnections { get => showCylinderConnections; set => showCylinderConnections = value; }
        public bool ShowFirstBorehole { get => showFirstBorehole; set => showFirstBorehole = value; }
        public bool ShowIsolines { get => showIsolines; set => showIsolines = value; }
        public bool ShowIsolinesText { get => showIsolinesText; set => showIsolinesText = value; }
        public bool ShowIsolinesTerrain { get => showIsolinesTerrain; set => showIsolinesTerrain = value; }
        public double LastIsolinesTerrainInterval { get => lastIsolinesTerrainInterval; set => lastIsolinesTerrainInterval = value; }
        public bool ShowWarnings { get => showWarnings; set => showWarnings = value; }
        public bool ShowBoretrack { get => showBoretrack; set => showBoretrack = value; }
        public bool ShowBoreholes { get => showBoreholes; set => showBoreholes = value; }
        public bool ShowGeometricShapes { get => showGeometricShapes; set => showGeometricShapes = value; }
        public bool ShowGeometricTexts { get => showGeometricTexts; set => showGeometricTexts = value; }
        public bool ShowWaterColumn { get => showWaterColumn; set => showWaterColumn = value; }
        public bool ShowIsolineArrow { get => showIsolineArrow; set => showIsolineArrow = value; }
        public bool ShowGrid { get => showGrid; set => showGrid = value; }
        public Color GridColor { get => gridColor; set => gridColor = value; }
        public bool ShowRowWarning { get => showRowWarning; set => showRowWarning = value; }
        public bool ShowLength { get => showLength; set => showLength = value; }
        public bool ShowZone { get => showZone; set => showZone = value; }
        public bool ShowBurden { get => showBurden; set => showBurden = value; }
        public bool ShowSpacing { get => showSpacing; set => showSpacing = value; }
        public bool ShowZoneWires { get => showZoneWires; set => showZoneWires = value; }
        public bool ShowZoneLabel { get => showZoneLabel; set => showZoneLabel = value; }
        /// <summary>
        /// Loaded in StartConditions from the "firstrowstemmingcolor" row through
        /// generalFunctions.stringToColorXNA; the setter stores changes but touches no entry of
        /// defaultStemmingColor.
        /// </summary>
        public Color FirstRowBlastholeColor 
        {
            get
            {
                try
                {
                    return firstRowBlastholeColor;
                }
                catch
                {
                    return Color.Black;
                }
            }
            set
            {
                firstRowBlastholeColor = value;
                try
                {
                    DatabaseUpdate.updateStemmingFirstRowColor(value);
                }
                catch { }
            }
        }

        /// <summary>
        /// Not loaded at startup, so it starts false; it decides whether
        /// getInitialCoordinatesWithCorrection applies correctionX and correctionY.
        /// </summary>
        public bool UserCorrection { get => userCorrection; set => userCorrection = value; }


        /// <summary>
        /// Loads every setting in a fixed order: view mode, terrain and sky colours, delay and
        /// connector settings, stemming colours, the tool statuses that keep a polygon, then rows
        /// from getAllConfigurations and getAllJson. Each optional key is tested with Any before
        /// First; several missing keys get a default that is also stored.
        /// </summary>
        public void StartConditions()
        {
            #region Startup Conditions

            // One catch covers the whole load, so the first exception stops all later steps
            // silently and leaves the remaining fields at their initial values.
            try
            {
                // Fallback height colours that stay in place if getColorsTerrain throws before
                // replacing them.
                downColor = Color.Red;                                                              // Default altitude color.
                upColor = Color.Green;                                                              // Default altitude color.

                // The view mode comes from Main rather than the database, so the form's state
                // decides 2D or 3D at startup.
                if (Main.get3DView())
                {
                    V2D3D = Vision2D3D.Vision3D;
                }
                else
                {
                    V2D3D = Vision2D3D.Vision2D;
                }

                if (Main.getPespectiveView())
                {
                    PespectiveOrOrthographic = VisionPespectiveOrthographic.Pespective;
                }
                else
                {
                    PespectiveOrOrthographic = VisionPespectiveOrthographic.Orthographic;
                }

                // Index 0 is the low-height colour and index 1 the high-height colour; fewer than
                // two entries throws and ends loading here.
                var configurationColorTerrain = DatabaseExtraction.getColorsTerrain();
                downColor = configurationColorTerrain[0];
                upColor = configurationColorTerrain[1];

                // Goes through the property, so the percentage just read is also handed back to
                // DatabaseUpdate.
                ZoomBoreholeDiameter = DatabaseExtraction.getZoomBoreholeDiameter() / 100f;//If is 0 = it returns 1 = 100%

                SkyColor = DatabaseExtraction.getSkyColor();

                // Through the property as well, which stores the colour again.
                BenchBottomColor = DatabaseExtraction.getBenchColor();

                showWire = DatabaseExtraction.getShowWire();

                SimulationVelocity = DatabaseExtraction.getSimulationVelocity();
                showPoints = DatabaseExtraction.getShowPoints();

                // Direct field assignments, so nothing is written back for these values.
                nominalDelaySize = DatabaseExtraction.getNominalDelaySize();
                cumulativeDelaySize = DatabaseExtraction.getCumulativeDelaySize();
                nominalDelayColor = DatabaseExtraction.getNominalDelayColor();
                cumulativeDelayColor = DatabaseExtraction.getCumulativeDelayColor();
                SizeOfConnectors = DatabaseExtraction.getSizeOfConnectors();
                // getDefaultBoreholesStemmingColor builds its list on the first call only; the
                // next three calls reuse it. First throws if a type is absent, for example after a
                // parse failure left the list partly filled.
                productionBlastHoleColor = getDefaultBoreholesStemmingColor().First(x => x.type == Borehole.typeOfBorehole.Production).color;
                bufferBlastHoleColor = getDefaultBoreholesStemmingColor().First(x => x.type == Borehole.typeOfBorehole.Buffer).color;
                contourBlastholeColor = getDefaultBoreholesStemmingColor().First(x => x.type == Borehole.typeOfBorehole.Contour).color;
                ghostBlastholeColor = getDefaultBoreholesStemmingColor().First(x => x.type == Borehole.typeOfBorehole.Ghost).color;
                chargeColumnColor = DatabaseExtraction.getBoreholeChargeColor();
                
                // Statuses whose selection polygon setStatusTerrain keeps when switching to them.
                statusThatCreatePolygon.Add(StatusTerrain.CutTerrain);
                statusThatCreatePolygon.Add(StatusTerrain.SelectBorehole);
                statusThatCreatePolygon.Add(StatusTerrain.SelectConnections);
                statusThatCreatePolygon.Add(StatusTerrain.SelectCharge);
                statusThatCreatePolygon.Add(StatusTerrain.SelectBoretrack);
                statusThatCreatePolygon.Add(StatusTerrain.ElevateTerrain);
                statusThatCreatePolygon.Add(StatusTerrain.SelectForDynamicPressure);

                // Resets the view button image and the selection to All, and turns both connection
                // displays and the first-borehole mark on, regardless of stored values.
                Main.setViewButtonImageViewAll();
                ViewsSelection1 = ViewsSelection.All;
                ShowWireConnections = true;
                ShowCylinderConnections = true;
                showFirstBorehole = true;


                // Each row has configName, intValue, floatValue and stringValue; which column a
                // key uses varies per key below.
                var tableConfigurationFromSql = DatabaseExtraction.getAllConfigurations();
                // These four keys are read with First and no Any test, so a missing one throws and
                // ends the load. Convert.ToBoolean treats any nonzero intValue as true.
                benchSolidTriangulation = Convert.ToBoolean(tableConfigurationFromSql.First(x => x.configName == "benchSolidTriangulation").intValue);//0 false and 1 true
                firstRowBlastholeColor = generalFunctions.stringToColorXNA(tableConfigurationFromSql.First(x => x.configName == "firstrowstemmingcolor").stringValue);//R G B
                // Example: "000128255" gives (0, 128, 255); text that does not parse gives black
                // through string2Color.
                gridColor = string2Color(tableConfigurationFromSql.First(x => x.configName == "colorGrid").stringValue);
                showGrid = Convert.ToBoolean(tableConfigurationFromSql.First(x => x.configName == "showGrid").intValue);

                // Optional lighting rows; when absent, the field initialisers stay in force.
                if (tableConfigurationFromSql.Any(x => x.configName == "ligthradio"))
                {
                    sunRadio = (float)tableConfigurationFromSql.First(x => x.configName == "ligthradio").floatValue;
                }

                if (tableConfigurationFromSql.Any(x => x.configName == "ligthvertical"))
                {
                    sunVerticvalAngle = (float)tableConfigurationFromSql.First(x => x.configName == "ligthvertical").floatValue;
                }

                if (tableConfigurationFromSql.Any(x => x.configName == "ligthhorizontal"))
                {
                    sunHorizontalAngle = (float)tableConfigurationFromSql.First(x => x.configName == "ligthhorizontal").floatValue;
                }

                // Assigned through the property, which stores only when the stored size differs
                // from the current 10.
                if (tableConfigurationFromSql.Any(x => x.configName == "borehoeinfosize"))
                {
                    BoreholeSizeText = tableConfigurationFromSql.First(x => x.configName == "borehoeinfosize").intValue;
                }

                // Example: a stored 0.05 is raised to 0.1 and 0.1 is stored, so later starts read
                // at least 0.1.
                if (tableConfigurationFromSql.Any(x => x.configName == "crestandtoesize"))
                {
                    CrestAndToeSize = (float)tableConfigurationFromSql.First(x => x.configName == "crestandtoesize").floatValue;
                    if (CrestAndToeSize < 0.1f)
                    {
                        CrestAndToeSize = 0.1f;
                        DatabaseUpdate.updateConfiguration("crestandtoesize", 0, "", 0.1f);
                    }
                }

                // These three go to Main; when a terrain exists, the end of this method replaces
                // burden and spacing with the terrain pattern's values.
                if (tableConfigurationFromSql.Any(x => x.configName == "theoreticalBurden"))
                {
                    Main.TheoreticalBurden = tableConfigurationFromSql.First(x => x.configName == "theoreticalBurden").floatValue;
                }

                if (tableConfigurationFromSql.Any(x => x.configName == "theoreticalSpacing"))
                {
                    Main.TheoreticalSpacing = tableConfigurationFromSql.First(x => x.configName == "theoreticalSpacing").floatValue;
                }

                if (tableConfigurationFromSql.Any(x => x.configName == "theoreticalBenchHigh"))
                {
                    Main.TheoreticalBenchHigh = tableConfigurationFromSql.First(x => x.configName == "theoreticalBenchHigh").floatValue;
                }

                // Here only an intValue of exactly 1 counts as true, unlike the keys below that
                // use != 0; a stored 2 reads false for this key.
                if (tableConfigurationFromSql.Any(x => x.configName == "usePPVScandinavia"))
                {
                    UsePPVScandinavia = tableConfigurationFromSql.First(x => x.configName == "usePPVScandinavia").intValue == 1;
                }

                if (tableConfigurationFromSql.Any(x => x.configName == "isMetric"))
                {
                    IsMetric = tableConfigurationFromSql.First(x => x.configName == "isMetric").intValue == 1;
                }
                // Called whether or not the row exists, so the switch always reflects isMetric,
                // which defaults to true.
                Main.setSwitchImperialOrMetric(!isMetric);


                if (tableConfigurationFromSql.Any(x => x.configName == "triangulationPoints"))
                {
                    TotalNumberOfPoints = tableConfigurationFromSql.First(x => x.configName == "triangulationPoints").intValue;
                }

                // Integers outside 0 to 3 match no case and leave volumeMet at its current value.
                if (tableConfigurationFromSql.Any(x => x.configName == "VolumeMet"))
                {
                    switch (tableConfigurationFromSql.First(x => x.configName == "VolumeMet").intValue)
                    {
                        case 0:
                            volumeMet = volumeMethod.ByHoles;
                            break;
                        case 1:
                            volumeMet = volumeMethod.ConvexHull;
                            break;
                        case 2:
                            volumeMet = volumeMethod.ManualPolygon;
                            break;
                        case 3:
                            volumeMet = volumeMethod.Theoretical;
                            break;
                    }
                }
                if (tableConfigurationFromSql.Any(x => x.configName == "calculateVolumeUseBench"))
                {
                    var useBench = tableConfigurationFromSql.First(x => x.configName == "calculateVolumeUseBench");
                    calculateVolumeMethodUseBench = useBench.intValue != 0;
                }
                // Only an intValue of 1 turns LineAspect on; any other stored value turns it off.
                if (tableConfigurationFromSql.Any(x => x.configName == "lineAspect"))
                {
                    var lineAspect = tableConfigurationFromSql.First(x => x.configName == "lineAspect");
                    LineAspect = lineAspect.intValue == 1;
                }
                // The stored "calculateVolumeUseStemming" flag feeds
                // calculateVolumeUseSubdrilling; missing means false.
                if (tableConfigurationFromSql.Any(x => x.configName == "calculateVolumeUseStemming"))
                {
                    var useStemming = tableConfigurationFromSql.First(x => x.configName == "calculateVolumeUseStemming").intValue != 0;
                    calculateVolumeUseSubdrilling = useStemming;
                }
                else
                {
                    calculateVolumeUseSubdrilling = false;
                }
                // From here on several absent keys are written to the configuration table, so the
                // next start finds a row for them.
                if (tableConfigurationFromSql.Any(x => x.configName == "firstRowUseAverageBurden"))
                {
                    var firstRowUseAverageBurdenInt = tableConfigurationFromSql.First(x => x.configName == "firstRowUseAverageBurden").intValue;
                    firstRowUseAverageBurden = firstRowUseAverageBurdenInt != 0;
                }
                else
                {
                    DatabaseUpdate.updateConfiguration("firstRowUseAverageBurden", 0, "", 0f);
                    firstRowUseAverageBurden = true;
                }
                if (tableConfigurationFromSql.Any(x => x.configName == "showNominalDelayOnly"))
                {
                    var showNominalDelayOnlyInt = tableConfigurationFromSql.First(x => x.configName == "showNominalDelayOnly").intValue;
                    showNominalDelayOnly = showNominalDelayOnlyInt != 0;
                }
                else
                {
                    DatabaseUpdate.updateConfiguration("showNominalDelayOnly", 0, "", 0f);
                    showNominalDelayOnly = false;
                }
                if (tableConfigurationFromSql.Any(x => x.configName == "showCoordinatesInFeet"))
                {
                    var showCoordinatesInFeetInt = tableConfigurationFromSql.First(x => x.configName == "showCoordinatesInFeet").intValue;
                    showCoordinatesInFeet = showCoordinatesInFeetInt != 0;
                }
                else
                {
                    DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", 0, "", 0f);
                    showCoordinatesInFeet = false;
                }
                // The corrections are saved as text by CorrectionX/CorrectionY; the fields are set
                // directly so that loading writes nothing back.
                if (tableConfigurationFromSql.Any(x => x.configName == "correctionx"))
                {
                    // TryParse sets the out field to 0 when the text does not parse, so a
                    // malformed row resets the correction to zero.
                    double.TryParse(tableConfigurationFromSql.First(x => x.configName == "correctionx").stringValue, out correctionX);
                }
                if (tableConfigurationFromSql.Any(x => x.configName == "correctiony"))
                {
                    double.TryParse(tableConfigurationFromSql.First(x => x.configName == "correctiony").stringValue, out correctionY);
                }
                if (tableConfigurationFromSql.Any(x => x.configName == "useVolumeTheoreticalyInputed"))
                {
                    var useVolumeTheoreticalyInputedInt = tableConfigurationFromSql.First(x => x.configName == "useVolumeTheoreticalyInputed").intValue;
                    useVolumeTheoreticalyInputed = useVolumeTheoreticalyInputedInt != 0;
                }
                else
                {
                    useVolumeTheoreticalyInputed = false;
                }
                // The interval is passed straight to Main.updateDeckInterval; this class keeps no
                // copy.
                if (tableConfigurationFromSql.Any(x => x.configName == "deckElectronicInterval"))
                {
                    var deckElectronicInterval = tableConfigurationFromSql.First(x => x.configName == "deckElectronicInterval").intValue;
                    Main.updateDeckInterval(deckElectronicInterval);
                }
                // The stored text is a JSON array of booleans; a shorter array is padded below.
                if (tableConfigurationFromSql.Any(x => x.configName == "flyRockParameters"))
                {
                    var flyRockParametersString = tableConfigurationFromSql.First(x => x.configName == "flyRockParameters").stringValue;
                    flyRockParameters = JsonConvert.DeserializeObject<List<bool>>(flyRockParametersString);
                    // Pads with true up to seven entries; example: "[false,true]" becomes false,
                    // true, true, true, true, true, true. Longer arrays are kept as they are.
                    while (flyRockParameters.Count < 7)
                    {
                        flyRockParameters.Add(true);
                    }
                }
                else
                {
                    // No row means seven true entries, the same length the padding above
                    // guarantees.
                    flyRockParameters = new List<bool>
                    {
                        true,true,true,true,true,true,true
                    };
                }
                // Missing row: minAngleHole becomes 0 and that 0 is stored in the float column.
                if (tableConfigurationFromSql.Any(x => x.configName == "minAngleHole"))
                {
                    minAngleHole = tableConfigurationFromSql.First(x => x.configName == "minAngleHole").floatValue;
                }
                else
                {
                    minAngleHole = 0d;
                    DatabaseUpdate.updateConfiguration("minAngleHole", 0, "", (float)minAngleHole);
                }
                if (tableConfigurationFromSql.Any(x => x.configName == "maxAngleHole"))
                {
                    maxAngleHole = tableConfigurationFromSql.First(x => x.configName == "maxAngleHole").floatValue;
                }
                else
                {
                    // Missing row: maxAngleHole becomes 10, stored in the float column with
                    // intValue 10, matching what the MaxAngleHole setter writes.
                    maxAngleHole = 10;
                    DatabaseUpdate.updateConfiguration("maxAngleHole", 10, "", (float)maxAngleHole);
                }
                // Assigned through the property, whose setter also stores the value, so the row is
                // stored again on every start.
                if (tableConfigurationFromSql.Any(x => x.configName == "intervalPPvIsolines"))
                {
                    IntervalPPvIsolines = (double)tableConfigurationFromSql.First(x => x.configName == "intervalPPvIsolines").floatValue;
                    DatabaseUpdate.updateConfiguration("intervalPPvIsolines", 0, "", (float)IntervalPPvIsolines);
                }
                // Both branches go through the setter, so the flag is stored on every start.
                if (tableConfigurationFromSql.Any(x => x.configName == "connectJalberen"))
                {
                    ConnectJalberen = tableConfigurationFromSql.First(x => x.configName == "connectJalberen").intValue != 0;
                }
                else
                {
                    ConnectJalberen = false;
                }


                #region get Delimitation between rows using: Multiple pathes or using a faster algorithm to estimate the row where a burden are one and the next is one too 
                // Missing row: stored with intValue 1 and the field set true.
                if (tableConfigurationFromSql.Any(x => x.configName == "useMultiplePathes"))
                {
                    useMultiplePathes = tableConfigurationFromSql.First(x => x.configName == "useMultiplePathes").intValue != 0;
                }
                else
                {
                    DatabaseUpdate.updateConfiguration("useMultiplePathes", 1, "", 0f);
                    useMultiplePathes = true;
                }
                #endregion

                #region Show DT5 detonatorsicon
                // Both detonator flags go through their setters, which store them again; when
                // missing, the row is also written first with intValue 0.
                if (tableConfigurationFromSql.Any(x => x.configName == "useXDDetonators"))
                {
                    UseXDDetonators = tableConfigurationFromSql.First(x => x.configName == "useXDDetonators").intValue != 0;
                }
                else
                {
                    DatabaseUpdate.updateConfiguration("useXDDetonators", 0, "", 0f);
                    UseXDDetonators = false;
                }
                if (tableConfigurationFromSql.Any(x => x.configName == "useDT5Detonators"))
                {
                    UseDT5Detonators = tableConfigurationFromSql.First(x => x.configName == "useDT5Detonators").intValue != 0;
                }
                else
                {
                    DatabaseUpdate.updateConfiguration("useDT5Detonators", 0, "", 0f);
                    UseDT5Detonators = false;
                }
                #endregion

                // A second table, read separately from the configuration rows, that holds JSON
                // values by configName.
                var tableJsonSql = DatabaseExtraction.getAllJson();
                if(tableJsonSql.Any(x => x.configName == "proximityRing"))
                {
                    // Replaces Main.ProximityRings with the deserialised object only when a
                    // "proximityRing" row exists; otherwise Main keeps whatever it had.
                    Main.ProximityRings = JsonConvert.DeserializeObject<ProximityRingsClass>(tableJsonSql.First(x => x.configName == "proximityRing").stringValue);
                }


                #endregion


                // With a terrain loaded, its pattern's burden and spacing override the theoretical
                // values read from the table above, and the ID label is reset to its empty prefix.
                if(Main.getTerrain() != null)
                {
                    Main.TheoreticalBurden = Main.getTerrain().Pattern.Burden;
                    Main.TheoreticalSpacing = Main.getTerrain().Pattern.Spacing;

                    Main.GetInstance().setLabelJalberenId("Jalberen ID: ");
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds the per-type stemming colour list on first use and returns that same list object
        /// on every call, so callers see and can change the shared entries.
        /// </summary>
        public List<typeOfBoreholeAndColorOfStemming> getDefaultBoreholesStemmingColor()
        {
            try
            {
                // Built only while the list is empty; once any entry exists the table is not read
                // again, so an entry missing after a failed parse is not retried.
                if(defaultStemmingColor.Count == 0)
                {
                    // Reads the configuration rows again even though StartConditions has its own
                    // copy.
                    var tableJsonSql = DatabaseExtraction.getAllConfigurations();
                    var productionStemmingColor = tableJsonSql.FirstOrDefault(x => x.configName == "stemmingProductionColor");
                    if (productionStemmingColor != null)
                    {
                        // The stored text holds three 3-digit fields: example "200100050" gives
                        // (200, 100, 50). Shorter or non-numeric text throws and is handled by the
                        // catch below.
                        defaultStemmingColor.Add(new typeOfBoreholeAndColorOfStemming()
                        {
                            type = Borehole.typeOfBorehole.Production,
                            color = new Microsoft.Xna.Framework.Color(Convert.ToInt32(productionStemmingColor.stringValue.Substring(0, 3)),
                                   Convert.ToInt32(productionStemmingColor.stringValue.Substring(3, 3)),
                                   Convert.ToInt32(productionStemmingColor.stringValue.Substring(6, 3))
                                )
                        });
                    }
                    else
                    {
                        // No row for this type gives dark gray (64, 64, 64); the same fallback
                        // applies to each type.
                        defaultStemmingColor.Add(new typeOfBoreholeAndColorOfStemming()
                        {
                            type = Borehole.typeOfBorehole.Production,
                            color = new Microsoft.Xna.Framework.Color(64, 64, 64)
                        });
                    }
                    var bufferStemmingColor = tableJsonSql.FirstOrDefault(x => x.configName == "stemmingBufferColor");
                    if (bufferStemmingColor != null)
                    {
                        defaultStemmingColor.Add(new typeOfBoreholeAndColorOfStemming()
                        {
                            type = Borehole.typeOfBorehole.Buffer,
                            color = new Microsoft.Xna.Framework.Color(Convert.ToInt32(bufferStemmingColor.stringValue.Substring(0, 3)),
                                   Convert.ToInt32(bufferStemmingColor.stringValue.Substring(3, 3)),
                                   Convert.ToInt32(bufferStemmingColor.stringValue.Substring(6, 3))
                                )
                        });
                    }
                    else
                    {
                        defaultStemmingColor.Add(new typeOfBoreholeAndColorOfStemming()
                        {
                            type = Borehole.typeOfBorehole.Buffer,
                            color = new Microsoft.Xna.Framework.Color(64, 64, 64)
                        });
                    }
                    var contourStemmingColor = tableJsonSql.FirstOrDefault(x => x.configName == "stemmingContourColor");
                    if (contourStemmingColor != null)
                    {
                        defaultStemmingColor.Add(new typeOfBoreholeAndColorOfStemming()
                        {
                            type = Borehole.typeOfBorehole.Contour,
                            color = new Microsoft.Xna.Framework.Color(Convert.ToInt32(contourStemmingColor.stringValue.Substring(0, 3)),
                                   Convert.ToInt32(contourStemmingColor.stringValue.Substring(3, 3)),
                                   Convert.ToInt32(contourStemmingColor.stringValue.Substring(6, 3))
                                )
                        });
                    }
                    else
                    {
                        defaultStemmingColor.Add(new typeOfBoreholeAndColorOfStemming()
                        {
                            type = Borehole.typeOfBorehole.Contour,
                            color = new Microsoft.Xna.Framework.Color(64, 64, 64)
                        });
                    }
                    var ghostStemmingColor = tableJsonSql.FirstOrDefault(x => x.configName == "stemmingGhostColor");
                    if (ghostStemmingColor != null)
                    {
                        defaultStemmingColor.Add(new typeOfBoreholeAndColorOfStemming()
                        {
                            type = Borehole.typeOfBorehole.Ghost,
                            color = new Microsoft.Xna.Framework.Color(Convert.ToInt32(ghostStemmingColor.stringValue.Substring(0, 3)),
                                   Convert.ToInt32(ghostStemmingColor.stringValue.Substring(3, 3)),
                                   Convert.ToInt32(ghostStemmingColor.stringValue.Substring(6, 3))
                                )
                        });
                    }
                    else
                    {
                        defaultStemmingColor.Add(new typeOfBoreholeAndColorOfStemming()
                        {
                            type = Borehole.typeOfBorehole.Ghost,
                            color = new Microsoft.Xna.Framework.Color(64, 64, 64)
                        });
                    }
                }
                return defaultStemmingColor;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), e);
            }
            return defaultStemmingColor;
        }

        #region Getters e Setters
        //---------------------Configuraçoes---------------------------//
        public float getSunRadio()            //Raio do sol usado no lighting.
        {
            return sunRadio;
        }

        /// <summary>
        /// Changes only the in-memory radius used by getSun; nothing is stored here.
        /// </summary>
        public void setSunRadio(float sunRadio)
        {
            this.sunRadio = sunRadio;
        }

        public float getSunHorizontal()      //Angulo de elevacao luz XY variavel entre (0-2pi)      0 = sol parado e vem do eixo x
        {
            return sunHorizontalAngle;
        }

        /// <summary>
        /// Degrees, as getSun converts them; nothing is stored.
        /// </summary>
        public void setSunHorizontal(float sunHorizontalAngle)
        {
            this.sunHorizontalAngle = sunHorizontalAngle;
        }

        public float getSunVerticalAngle()    //Angulo de elevacao luz XZ variavel entre (0-2pi)     0 = sol parado e vem do eixo x
        {
            return sunVerticvalAngle;
        }

        public void setSunVerticalAngle(float sunVerticalAngle)
        {
            this.sunVerticvalAngle = sunVerticalAngle;
        }

        /// <summary>
        /// Separate from BenchSolidTriangulation and never stored by this class.
        /// </summary>
        public bool getSolidTriangulation()
        {
            return solidTriangulation;
        }

        public void setSolidTriangulation(bool isSolid)
        {
            solidTriangulation = isSolid;
        }


        public bool getShowWire()
        {
            return showWire;
        }

        public void setShowWire(bool wire)
        {
            showWire = wire;
        }

        public bool getShowPoints()
        {
            return showPoints;
        }

        public void setShowPoints(bool points)
        {
            showPoints = points;
        }

        /// <summary>
        /// Holds the active tool; starts at FreeCam, and setStatusTerrain reads it as the previous
        /// tool before replacing it.
        /// </summary>
        Configuration.StatusTerrain statusTerrain;

        public Configuration.StatusTerrain getStatus()
        {
            return statusTerrain;
        }

        /// <summary>
        /// The order matters: the blocking checks come first, then transient state is reset, then
        /// the previous status is handled, and only after that is statusTerrain replaced. Checks
        /// that test the old status would see the new one if the assignment moved earlier.
        /// Exceptions are swallowed, so a failure before the assignment leaves the old status
        /// active.
        /// </summary>
        public void setStatusTerrain(Configuration.StatusTerrain status)
        {
            try
            {
                // With no terrain nothing changes, not even the status, so tools cannot be
                // selected before a terrain exists.
                if (Main.GetInstance().getTerrain() == null)
                {
                    return;
                }

                // When any borehole has an IRedesType other than PlanOrQual.None, cutting,
                // expanding and cloud editing are refused with a message and the method returns
                // before any state changes.
                if (Main.GetInstance().getTerrain().BoreholesList.Any(x=> x.IRedesType != PlanOrQual.None ))
                {
                    switch (status)
                    {
                        case StatusTerrain.CutTerrain:
                        case StatusTerrain.ExpandTerrain:
                        case StatusTerrain.EditCloud:
                            Main.GetInstance().ShowMessageForUser("You can't do this operations using holes from IRedes file.");
                            return;
                        default:
                            break;
                    }
                }


                Main.setImageButtonCrestAndToeEditAsGeneral();

                // An empty point list resets the area and volume figures shown for the previous
                // selection.
                Main.calculateSurfaceAreaVolume.calculateAreaGeneral(new List<Vector3>());

                // Clears half-finished input of the previous tool: the first line point, the
                // selected circle, the selected boretrack hole (-1 meaning none) and both pattern
                // markers.
                Main.getTerrain().LineFirstPoint = null;

                Main.getTerrain().GeometricCircleSelected = null;

                Main.getTerrain().BoretrackSelectionHole = -1;

                Main.getTerrain().Pattern.Marker1 = null;
                Main.getTerrain().Pattern.Marker2 = null;

                Main.getTerrain().ListPointLineConnection = new List<Vector3>();

                // Also drops the zone points and ruler points collected by the previous tool.
                Main.getXNA().MouseEvents.PointsZone = new List<DrawPoint>();//clear the points in zone

                Main.RulerPosition = new List<Microsoft.Xna.Framework.Vector3>();

                // Switches on the old status: leaving Pattern cancels its background worker, and
                // leaving EditPath unchecks the path edit control; re-selecting EditPath keeps it
                // checked.
                switch (statusTerrain)
                {
                    case StatusTerrain.Pattern:
                        Main.getXNA().KeyPressClass1.BackgroundWorkerPattern.CancelAsync();
                        break;
                    case StatusTerrain.EditPath:
                        if(status != StatusTerrain.EditPath)
                        {
                            Main.uncheckPathEdit();
                        }
                        break;
                    default:
                        break;
                }

                // Only the polygon tool keeps the crest option selected.
                if(status != StatusTerrain.AddPolygon)
                {
                    Main.SelectUseCrest = false;
                }

                // With a selection polygon drawn, move and toe-edit tools take the boreholes
                // inside that polygon; without one, they take the currently selected boreholes.
                if (Main.getTerrain().ArrowList.Count > 0)
                {
                    switch (status)
                    {
                        case StatusTerrain.MoveBorehole:
                        case StatusTerrain.MoveBoreholeFixedToe:
                            Main.getTerrain().BoreholeListToMove.Clear();
                            // At least three arrow points are needed to form a polygon; example:
                            // with two points the list is cleared and stays empty.
                            if (Main.getTerrain().ArrowList.Count > 2)
                            {
                                Main.getTerrain().BoreholeListToMove.AddRange(Main.getTerrain().BoreholesList.Where(x =>
                                            Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)
                                           ));

                            }
                            break;
                        case StatusTerrain.EditBoreholeToe:
                            Main.getTerrain().BoreholeListToMoveToe.Clear();
                            if (Main.getTerrain().ArrowList.Count > 2)
                            {
                                Main.getTerrain().BoreholeListToMoveToe.AddRange(Main.getTerrain().BoreholesList.Where(x =>
                                           Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)
                                           ));
                            }
                            break;
                        // These statuses leave the polygon and the lists as they are.
                        case StatusTerrain.SelectBorehole:
                            break;
                        case StatusTerrain.Pattern:
                            break;
                        // Choosing delete with a polygon drawn deletes at once through the key
                        // handler, as if the delete key were pressed.
                        case StatusTerrain.DeleteBorehole:
                            Main.getXNA().KeyPressClass1.deletePress();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Without a polygon, the move lists are rebuilt from boreholes whose Selected
                    // flag is true.
                    switch (status)
                    {
                        case StatusTerrain.MoveBorehole:
                        case StatusTerrain.MoveBoreholeFixedToe:
                            Main.getTerrain().BoreholeListToMove.Clear();
                            if (Main.getTerrain().BoreholesList.Any(x => x.Selected == true)){
                                Main.getTerrain().BoreholeListToMove.AddRange(Main.getTerrain().BoreholesList.
                                                                                                   Where(x => x.Selected == true).ToList());
                            }
                            break;
                        case StatusTerrain.EditBoreholeToe:
                            Main.getTerrain().BoreholeListToMoveToe.Clear();
                            if (Main.getTerrain().BoreholesList.Any(x => x.Selected == true))
                            {
                                Main.getTerrain().BoreholeListToMoveToe.AddRange(Main.getTerrain().BoreholesList.
                                                                                                 Where(x => x.Selected == true).ToList());
                            }
                            break;
                        default:
                            break;
                    }

                }

                // Rotation candidates are dropped on every status change.
                Main.BoreholesToRotate.Clear();


                // Entering the distance-to-holes tool creates a fresh DistributionHolesTerrain and
                // starts its calculation.
                if (status == StatusTerrain.TerrainDistanceToHoles)
                {
                    Main.DistributionColorTerrain = new DistributionHolesTerrain(Main);
                    Main.DistributionColorTerrain.calculate();
                }
                else
                {
                    // Leaving it restores the terrain colours in the buffers, cancels the
                    // calculation worker and unchecks its button; this relies on statusTerrain
                    // still holding the old status.
                    if (statusTerrain == StatusTerrain.TerrainDistanceToHoles)
                    {
                        Main.getTriangulation().copyToBuffersOnlyToChangeColor();
                        Main.DistributionColorTerrain.BackgroundWorker.CancelAsync();
                        Main.uncheckButtonTerrainColorNearHoles();
                    }
                }

                // Closes a tool window whose status is not the one being selected. The loop stops
                // after the first Close, so at most one of these windows is closed per call, and
                // it never reads indices of a form collection that has just shrunk.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].GetType() == typeof(Controles.PatternAndLineControl.prepareRows)
                        && status != StatusTerrain.PrepareRows)
                    {
                        ((Controles.PatternAndLineControl.prepareRows)Application.OpenForms[i]).Close();
                        break;
                    }
                    if (Application.OpenForms[i].GetType() == typeof(Controles.PatternAndLineControl.AddRowUsingSpacing)
                        && status != StatusTerrain.AddLastRow)
                    {
                        ((Controles.PatternAndLineControl.AddRowUsingSpacing)Application.OpenForms[i]).Close();
                        break;
                    }
                    if (Application.OpenForms[i].GetType() == typeof(Controles.Cloud_Edition)
                        && status != StatusTerrain.EditCloud)
                    {
                        ((Controles.Cloud_Edition)Application.OpenForms[i]).Close();
                        break;
                    }
                    if (Application.OpenForms[i].GetType() == typeof(Controles.PatternAndLineControl.EditLabels)
                        && status != StatusTerrain.EditLabel)
                    {
                        ((Controles.PatternAndLineControl.EditLabels)Application.OpenForms[i]).Close();
                        break;
                    }
                    if (Application.OpenForms[i].GetType() == typeof(Controles.ElectronicToolByClick)
                        && status != StatusTerrain.TimeToolByClick)
                    {
                        ((Controles.ElectronicToolByClick)Application.OpenForms[i]).Close();
                        break;
                    }
                    if (Application.OpenForms[i].GetType() == typeof(Controles.ElectronicDragConnect)
                       && status != StatusTerrain.ElectronicDragAndConnect)
                    {
                        ((Controles.ElectronicDragConnect)Application.OpenForms[i]).Close();
                        break;
                    }
                    if (Application.OpenForms[i].GetType() == typeof(Controles.ElectronicDragConnectionFlow)
                       && status != StatusTerrain.DragConnection)
                    {
                        ((Controles.ElectronicDragConnectionFlow)Application.OpenForms[i]).Close();
                        break;
                    }
                    if (Application.OpenForms[i].GetType() == typeof(Controles.ElectronicTool2)
                        && status != StatusTerrain.ElectronicToolRowsAndHoles)
                    {
                        ((Controles.ElectronicTool2)Application.OpenForms[i]).Close();
                        break;
                    }
                    if (Application.OpenForms[i].GetType() == typeof(Controles.PatternAndLineControl.HolesBetwennCrestAndLine)
                        && status != StatusTerrain.addHolesBetweenCrestLine)
                    {
                        ((Controles.PatternAndLineControl.HolesBetwennCrestAndLine)Application.OpenForms[i]).Close();
                        break;
                    }

                }

                // From here on getStatus returns the new status, which the polygon test below
                // relies on.
                statusTerrain = status;

                Main.setLabelStatus(status.ToString());

                Main.getTerrain().PaintDash = true;

                Main.getXNA().Cursor = System.Windows.Forms.Cursors.Default;


                Main.getTerrain().Pattern.DrawArrow = false;
                Main.getTerrain().Pattern.BoreholeMarkers.Clear();

                Main.getTerrain().DrawTextureBoreholesToMove = true;

                // The selection polygon is kept only for statuses listed in
                // StatusThatCreatePolygon and for MovePoint and Pattern; example: switching from
                // SelectBorehole to SelectCharge keeps it, switching to Ruler clears it.
                if (StatusThatCreatePolygon.Any(x => x == getStatus()) == false
                    && statusTerrain != StatusTerrain.MovePoint && statusTerrain != StatusTerrain.Pattern)
                {
                    Main.getTerrain().ArrowList.Clear();                                                  // Limpa os pontos da seleção ao clicar no botao.
                }

                // The move list filled above survives only for the two move statuses.
                switch (status)
                {
                    case StatusTerrain.MoveBorehole:
                        break;
                    case StatusTerrain.MoveBoreholeFixedToe:
                        break;
                    default:
                        Main.getTerrain().BoreholeListToMove.Clear();             //Status are not moving then clear moving selection.
                        break;
                }

                // Likewise, the toe list survives only for toe editing.
                if(status != StatusTerrain.EditBoreholeToe)
                {
                    Main.getTerrain().BoreholeListToMoveToe.Clear();//Status are not moving then clear moving selection.
                }

                if(statusTerrain == StatusTerrain.FreeCam){
                    Main.enableDesableButtons(null);
                }


                // Disposes the first Pattern control found among the XNA control's children and
                // stops there.
                for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                {
                    if (Main.getXNA().Controls[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.Pattern.Pattern))
                    {
                        Main.getXNA().Controls[i].Dispose();
                        break;
                    }
                }

                // Disposes arrowChangeCoordinate children met while scanning the XNA control's
                // children, without stopping at the first.
                for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                {
                    if (Main.getXNA().Controls[i].GetType() == typeof(arrowChangeCoordinate))
                    {
                        Main.getXNA().Controls[i].Dispose();
                    }
                }

                var tableLine = Main.LineControlBox;

                // Each block below closes the first open form of a tool-specific type unless the
                // new status belongs to that form.
                if(status != StatusTerrain.AddBoreholeOffSet)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.boreholesOffSet))
                        {
                            ((Controles.boreholesOffSet)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.updateTimeBoreholes))
                        {
                            ((Controles.updateTimeBoreholes)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                }

                if (status != StatusTerrain.AddElectronicByVector)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.ElectronicTool))
                        {
                            ((Controles.ElectronicTool)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                }

                if(status != StatusTerrain.EliminateTriangles)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(Controles.EliminateTriangles))
                        {
                            ((Controles.EliminateTriangles)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                }

                if (status != StatusTerrain.CenterLift)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(Controles.centerLift))
                        {
                            ((Controles.centerLift)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                }

                if (status != StatusTerrain.NoElectricTool)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.NoElectricTool))
                        {
                            ((Controles.NoElectricTool)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                }

                if(status != StatusTerrain.FromBack)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(Controles.PatternAndLineControl.FromBack))
                        {
                            ((Controles.PatternAndLineControl.FromBack)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                }

                if (status != StatusTerrain.EditBurdenSpacing)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(Controles.PatternAndLineControl.EditBurdenSpacing))
                        {
                            ((Controles.PatternAndLineControl.EditBurdenSpacing)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                }

                // Either boretrack form is closed, whichever comes first in the open-forms list.
                if (status != StatusTerrain.AddBoretrakView)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(Controles.Boretrack.BoretrackCable))
                        {
                            ((Controles.Boretrack.BoretrackCable)Application.OpenForms[i]).Close();
                            break;
                        }
                        if(Application.OpenForms[i].GetType() == typeof(Controles.Boretrack.BoretrackForm))
                        {
                            ((Controles.Boretrack.BoretrackForm)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                }

                // The ruler is on only while Ruler is the status.
                if (status != StatusTerrain.Ruler)
                {
                    Main.setRuler(false);
                }
                else
                {
                    Main.setRuler(true);
                }

                if (status != StatusTerrain.DuplicateLines)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.DuplicateLines))
                        {
                            ((Controles.DuplicateLines)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                }

                if (status != StatusTerrain.DuplicatePolygon)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.DuplicatePolygon))
                        {
                            ((Controles.DuplicatePolygon)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                }

                // Entering cloud editing finishes the cloud edit setup on the main form after the
                // status has been recorded.
                if(status == StatusTerrain.EditCloud)
                {
                    Main.GetInstance().completeEditCloud();
                }

                // Any status other than MWDDataShow closes the MWDView form and resets the info
                // label.
                if(status != StatusTerrain.MWDDataShow)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.Garvobex.MWDView))
                        {
                            ((Controles.Garvobex.MWDView)Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                    Main.GetInstance().getLabelInfo().Text = "Info: ";
                }

            }
            catch { }
        }






        /// <summary>
        /// Returns the enum member, not a boolean; it is set at startup from Main.get3DView and
        /// afterwards only by setVision2D3D.
        /// </summary>
        public Vision2D3D getVisiond2D3D()                                    //Metodo que permite ver se a janela e 2D = falso ou 3D = True
        {
            return V2D3D;
        }

        /// <summary>
        /// Updates only the field; nothing is stored or redrawn here.
        /// </summary>
        public void setVision2D3D(Vision2D3D V2D3D)                           //get da variavel de vision 2 view falso e 3 view true
        {
            this.V2D3D = V2D3D;
        }

        public VisionPespectiveOrthographic getPespectiveOrOrthographic()
        {
            return PespectiveOrOrthographic;
        }

        /// <summary>
        /// Crest and toe editing need the perspective view: switching to orthographic during either
        /// one shows a toast and cancels the tool through escPress, but the orthographic setting is
        /// still kept.
        /// </summary>
        public void setPespectiveOrOrthographic(VisionPespectiveOrthographic PespectiveOrOrthographic)                           //get da variavel de vision pespective or orthographic
        {
            this.PespectiveOrOrthographic = PespectiveOrOrthographic;

            if(statusTerrain == StatusTerrain.CrestEdit || statusTerrain == StatusTerrain.ToeEdit)
            {
                if(PespectiveOrOrthographic == VisionPespectiveOrthographic.Orthographic)
                {
                    if(statusTerrain == StatusTerrain.CrestEdit)
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(Main, "You must use 3D pespective view in order to edit the crest...");
                    }
                    else
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(Main, "You must use 3D pespective view in order to edit the toe...");
                    }

                    // escPress goes through the key handler, which is expected to leave the edit
                    // status.
                    Main.getXNA().KeyPressClass1.escPress();
                }
            }
        }

        /// <summary>
        /// Returns the stored list itself when it holds exactly three values, otherwise a new 0, 0,
        /// 0 list; example: two stored values give 0, 0, 0.
        /// </summary>
        public List<double> getInitialCoordinates()
        {

            if(InitialCoordinates.Count != 3)
            {
                return new List<double>() { 0, 0, 0 };
            }
            else
            {
                return InitialCoordinates;
            }
        }

        /// <summary>
        /// Unlike getInitialCoordinates, this returns the stored list unchanged, even when empty,
        /// if correction is off or fewer than three values exist.
        /// </summary>
        public List<double> getInitialCoordinatesWithCorrection()
        {
            if (UserCorrection == false)
            {
                return InitialCoordinates;
            }
            else
            {
                if (InitialCoordinates.Count < 3)
                {
                    return InitialCoordinates;
                }
                else
                {

                    // Builds a new list with only the first two values shifted; example: 1000,
                    // 2000, 50 with corrections 1.5 and -2 gives 1001.5, 1998, 50.
                    return new List<double> { InitialCoordinates[0] + correctionX, InitialCoordinates[1] + correctionY, InitialCoordinates[2] };
                }
            }
        }

        /// <summary>
        /// Keeps the caller's list object, so later changes to that list show up in both coordinate
        /// getters.
        /// </summary>
        public void setInitialCoordinates(List<double> InitialCoordinates)
        {
            this.InitialCoordinates = InitialCoordinates;
        }

        /// <summary>
        /// The low-height colour, loaded from index 0 of getColorsTerrain; the setters below change
        /// only memory.
        /// </summary>
        public Color getDownColor()
        {
            return downColor;
        }

        public Color getUpColor()
        {
            return upColor;
        }

        public void setDownColor(Color Color)
        {
            downColor = Color;
        }

        public void setUpColor(Color color)
        {
            upColor = color;
        }

        /// <summary>
        /// Loaded from DatabaseExtraction.getSkyColor at startup; setSkyColor stores nothing.
        /// </summary>
        public Color getSkyColor()
        {
            return SkyColor;
        }

        public void setSkyColor(Color SkyColor)
        {
            this.SkyColor = SkyColor;
        }

        public float getTransparency()
        {
            return transparency;                                                         //Ignition transparency = diameter
        }

        public void setTransparency(float transp)
        {
            transparency = transp;                                                     //Ignition transparency = diameter
        }

        /// <summary>
        /// Spherical coordinates in degrees: the vertical angle is measured from the z axis and the
        /// horizontal angle from the x axis in the XY plane.
        /// </summary>
        public Vector3 getSun()                                                         //Calculo da posição de movimento do sol.
        {
            // Example: vertical 90, horizontal 90, radius 1 gives about (0, 1, 0); the defaults
            // (1, 90, 1) give about (0, 0.0175, 0.9998), almost straight up.
            return new Vector3(sunRadio * (float)Math.Sin(sunVerticvalAngle / 180d * Math.PI) * (float)Math.Cos(sunHorizontalAngle / 180d * Math.PI),
                               sunRadio * (float)Math.Sin(sunVerticvalAngle / 180d * Math.PI) * (float)Math.Sin(sunHorizontalAngle / 180d * Math.PI),
                               sunRadio * (float)Math.Cos(sunVerticvalAngle / 180d * Math.PI));
        }

        #endregion
        #region Electronic detonator Tool 

        public bool ShowExtraDets
        {
            get
            {
                return showExtraDets;
            }

            set
            {
                showExtraDets = value;
            }
        }

        #endregion

        /// <summary>
        /// Also pushes the flag to Main.setShowDeck; a failure there is ignored, and the field
        /// keeps the new value.
        /// </summary>
        public bool ShowDecks
        {
            get { return showDecks; }
            set {
                showDecks = value;
                try
                {
                    Main.setShowDeck(value);
                }
                catch { }
            }
        }

        public bool ShowDeckTimes
        {
            get => showDeckTimes;
            set => showDeckTimes = value;
        }
        /// <summary>
        /// Plain accessors from here on store nothing unless a setter body says otherwise.
        /// </summary>
        public bool UsePPVScandinavia { get => usePPVScandinavia; set => usePPVScandinavia = value; }
        public bool IsMetric { get => isMetric; set => isMetric = value; }
        public bool ShowEDZ { get => showEDZ; set => showEDZ = value; }
        public bool ShowVelocity { get => showVelocity; set => showVelocity = value; }
        public bool ShowReliefIsoline { get => showReliefIsoline; set => showReliefIsoline = value; }
        public bool IsAzimuthReference { get => isAzimuthReference; set => isAzimuthReference = value; }

        public bool ShowVelocityByIsoline { get => showVelocityByIsoline; set => showVelocityByIsoline = value; }
        public bool ShowReliefIsoline2 { get => showReliefIsoline2; set => showReliefIsoline2 = value; }
        public bool ShowRuler { get => showRuler; set => showRuler = value; }
        public bool ShowRulerLabel { get => showRulerLabel; set => showRulerLabel = value; }
        /// <summary>
        /// Loaded from the "VolumeMet" row; this setter does not store a new choice.
        /// </summary>
        public volumeMethod VolumeMet { get => volumeMet; set => volumeMet = value; }
        public bool CalculateVolumeMethodUseBench { get => calculateVolumeMethodUseBench; set => calculateVolumeMethodUseBench = value; }
        public bool LineAspect { get => lineAspect; set => lineAspect = value; }
        public bool ShowElectronicDifference { get => showElectronicDifference; set => showElectronicDifference = value; }
        public bool ShowDragConnect { get => showDragConnect; set => showDragConnect = value; }
        public bool CalculateVolumeUseSubdrilling { get => calculateVolumeUseSubdrilling; set => calculateVolumeUseSubdrilling = value; }
        public bool ShowVerticalLine { get => showVerticalLine; set => showVerticalLine = value; }

        public double RadioGeometricalZonePrint { get => radioGeometricalZonePrint; set => radioGeometricalZonePrint = value; }

        public bool ShowFloatingHoles { get => showFloatingHoles; set => showFloatingHoles = value; }

        public bool FirstRowUseAverageBurden { get => firstRowUseAverageBurden; set => firstRowUseAverageBurden = value; }
        /// <summary>
        /// Stores 1 or 0 under "showNominalDelayOnly", the same key StartConditions reads with a !=
        /// 0 test.
        /// </summary>
        public bool ShowNominalDelayOnly { get => showNominalDelayOnly; set {
                showNominalDelayOnly = value;
                DatabaseUpdate.updateConfiguration("showNominalDelayOnly", showNominalDelayOnly ? 1 : 0, "", 0f);
            } }
        public bool ShowCoordinatesInFeet { get => showCoordinatesInFeet; set => showCoordinatesInFeet = value; }
        public bool ShowStemming { get => showStemming; set => showStemming = value; }
        public bool ShowBurdenToe { get => showBurdenToe; set => showBurdenToe = value; }
        public bool ShowSpacingToe { get => showSpacingToe; set => showSpacingToe = value; }
        /// <summary>
        /// Stores 1 or 0 on every assignment; the companion volume value is not stored.
        /// </summary>
        public bool UseVolumeTheoreticalyInputed 
        { 
            get => useVolumeTheoreticalyInputed; 
            set
            {
                useVolumeTheoreticalyInputed = value;
                DatabaseUpdate.updateConfiguration("useVolumeTheoreticalyInputed", useVolumeTheoreticalyInputed ? 1 : 0, "", 0f);
            }
        }
        public double VolumeTheoreticalyInputed 
        { 
            get => volumeTheoreticalyInputed; 
            set => volumeTheoreticalyInputed = value; 
        }

        public bool ShowSubdrilling { get => showSubdrilling; set => showSubdrilling = value; }
        public bool ShowTypeHole { get => showTypeHole; set => showTypeHole = value; }
        /// <summary>
        /// Returns the list object itself; a list assigned here is not padded to seven entries as
        /// the loaded one is.
        /// </summary>
        public List<bool> FlyRockParameters { get => flyRockParameters; set => flyRockParameters = value; }
        /// <summary>
        /// Stores the angle in the float column; StartConditions reads it back from floatValue.
        /// </summary>
        public double MinAngleHole { get => minAngleHole;
            set
            {
                minAngleHole = value;
                try
                {
                    DatabaseUpdate.updateConfiguration("minAngleHole", 0, "", (float)minAngleHole);
                }
                catch { }
            }
        }
        /// <summary>
        /// Stores in the float column with intValue 10, the same shape StartConditions writes for
        /// the default.
        /// </summary>
        public double MaxAngleHole
        {
            get => maxAngleHole; set
            {
                maxAngleHole = value;
                try
                {
                    DatabaseUpdate.updateConfiguration("maxAngleHole", 10, "", (float)maxAngleHole);
                }
                catch { }
            }
        }

        /// <summary>
        /// Every assignment, including the one made while loading, stores the value as a float.
        /// </summary>
        public double IntervalPPvIsolines { get => intervalPPvIsolines; set {
                intervalPPvIsolines = value;
                try
                {
                    DatabaseUpdate.updateConfiguration("intervalPPvIsolines", 0, "", (float)intervalPPvIsolines);
                }
                catch { }
            }
        }

        public bool ForceReliefTool { get => forceReliefTool; set => forceReliefTool = value; }
        /// <summary>
        /// Stores 1 or 0 on every assignment, even when the value has not changed.
        /// </summary>
        public bool ConnectJalberen 
        { 
            get => connectJalberen; 
            set
            {
                connectJalberen = value;
                DatabaseUpdate.updateConfiguration("connectJalberen", connectJalberen ? 1 : 0, "", 0f);
            }
        }

        public bool UseMultiplePathes { get => useMultiplePathes; set => useMultiplePathes = value; }

        public bool ShowProximityRing { get => showProximityRing; set => showProximityRing = value; }

        /// <summary>
        /// Stores 1 or 0 on every assignment; UseDT5Detonators below does the same under its own
        /// key.
        /// </summary>
        public bool UseXDDetonators 
        { 
            get => useXDDetonators; 
            set
            {
                useXDDetonators = value;
                DatabaseUpdate.updateConfiguration("useXDDetonators", useXDDetonators ? 1 : 0, "", 0f);
            }
        }

        public bool UseDT5Detonators 
        { 
            get => useDT5Detonators;
            set
            {
                useDT5Detonators = value;
                DatabaseUpdate.updateConfiguration("useDT5Detonators", useDT5Detonators ? 1 : 0, "", 0f);
            }
        }
        /// <summary>
        /// Shows the ID on a second line after the "Jalberen ID: " prefix, which StartConditions
        /// sets alone when a terrain exists.
        /// </summary>
        public string JalberenBlastId { 
            get => jalberenBlastId; 
            set {
                jalberenBlastId = value;
                Main.GetInstance().setLabelJalberenId("Jalberen ID: \n" + jalberenBlastId);
            } }

        public bool ShowPath { get => showPath; set => showPath = value; }
        public bool ShowDynamicPressureHalo { get => showDynamicPressureHalo; set => showDynamicPressureHalo = value; }

        /// <summary>
        /// Reads three 3-digit fields from the start of the text; any failure, including null or
        /// short text, gives black.
        /// </summary>
        Color string2Color(string color)
        {
            try
            {
                // Example: "010020030" gives (10, 20, 30); characters after the ninth are ignored.
                return new Color(Convert.ToInt32(color.Substring(0, 3)),
                                     Convert.ToInt32(color.Substring(3, 3)),
                                     Convert.ToInt32(color.Substring(6, 3)));
            }
            catch
            {
                return Color.Black;
            }
        }
    }


}
