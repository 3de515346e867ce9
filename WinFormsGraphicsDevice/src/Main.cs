/*
 * Exposes the main ribbon window's state as public properties so other tools, controls and helper
 * classes can read and replace it. Most are plain get/set pairs over private fields declared
 * elsewhere in the partial class. A static accessor keeps one shared instance, which callers
 * register once and later fetch with no argument. Several setters do more than store: they
 * reformat text boxes, rebuild isoline data, refresh the electronic-timing previews when the
 * terrain is in a matching status, write values to the configuration database, or create helper
 * objects on demand. Those setters read Terrain, Configuration, the XNA control and other members
 * at assignment time, so these must be ready before the setter runs.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Calvobex.GoogleMap.GeoData;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Boretrack;
using WinFormsGraphicsDevice.Controles.Garvobex;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using WinFormsGraphicsDevice.Controles.Help;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;

#endregion

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Shared-instance accessor. A non-null argument overwrites the stored instance, and the
        /// same call returns it. Calling with no argument or null returns whatever was stored last,
        /// which is null until some caller has registered a window. Passing null never clears the
        /// stored instance.
        /// </summary>
        public static Main GetInstance(Main main = null)
        {
            if (main != null) _instance = main;
            return _instance;
        }

        #region ("BUTTONS, TOGGLE AND INPUTS")

        #region ("BULK PLANNING BUTTONS")

        public bool IsUsingBoretrakBar
        {
            get => isUsingBoretrakBar;
            set => isUsingBoretrakBar = value;
        }

        public List<Vector3> ArrowBoretrackBar
        {
            get => arrowBoretrackBar;
            set => arrowBoretrackBar = value;
        }

        public bool BoretrackBarUseNorth
        {
            get => boretrackBarUseNorth;
            set => boretrackBarUseNorth = value;
        }

        public List<Borehole> BackupBoreholes
        {
            get => backupBoreholes;
            set => backupBoreholes = value;
        }

        public DefaultBoreholeConfig ConfigBoreholes
        {
            get => configBoreholes;
            set => configBoreholes = value;
        }

        public Detonator SelectedSurfaceDetonator
        {
            get => selectedSurfaceDetonator;
            set => selectedSurfaceDetonator = value;
        }

        public Stopwatch Stopwatch
        {
            get => stopwatch;
            set => stopwatch = value;
        }

        public List<BoreholeToRotateAndProjection> BoreholesToRotate
        {
            get => boreholesToRotate;
            set => boreholesToRotate = value;
        }

        /// <summary>
        /// The stored angle keeps its sign, but the text box shows it negated. Readers of
        /// DegreesToRotate and the on-screen text therefore see opposite signs.
        /// </summary>
        public float DegreesToRotate
        {
            get => degreesToRotate;
            set
            {
                degreesToRotate = value;
                // Shown with one decimal and a degree sign under the current culture's number
                // format. For example, a value of 12.34 shows as "-12.3º", and -5 shows as "5.0º".
                // A culture that uses a comma as the decimal separator shows "-12,3º".
                textBoxItemRotateBoreholesDegrees.Text = string.Format("{0:0.0}", -value) + "º";
            }
        }

        /// <summary>
        /// Exposes the CrestAndToeBackUp member under a name with a "1" suffix. AddRow1,
        /// AddRowUsingSpacing1, ControlLayers1 and ExpandTerrain1 wrap their same-named members in
        /// the same way.
        /// </summary>
        public CrestAndToe CrestAndToeBackUp1
        {
            get => CrestAndToeBackUp;
            set => CrestAndToeBackUp = value;
        }

        #endregion

        #region ("PERFORMANCE - 3D RENDERING OPTIONS")

        public VertexBuffer VertexBufferFreeFace
        {
            get => vertexBufferFreeFace;
            set => vertexBufferFreeFace = value;
        }

        public VertexBuffer VertexBufferFreeFaceTriangles
        {
            get => vertexBufferFreeFaceTriangles;
            set => vertexBufferFreeFaceTriangles = value;
        }

        public IndexBuffer IndexBufferTriangulation
        {
            get => indexBufferTriangulation;
            set => indexBufferTriangulation = value;
        }

        #endregion

        #region ("Network Usage and OLD")

        public bool BackupShowBench
        {
            get => backupShowBench;
            set => backupShowBench = value;
        }

        /// <summary>
        /// Reads and writes the ControlLayers member, so both names always refer to the same
        /// object.
        /// </summary>
        public ControlLayers ControlLayers1
        {
            get => ControlLayers;
            set => ControlLayers = value;
        }


        public LineControlBox LineControlBox
        {
            get => lineControlBox;
            set => lineControlBox = value;
        }


        public List<Connection> BackupConnections
        {
            get => backupConnections;
            set => backupConnections = value;
        }

        public List<ChargeRule> AllChargeRules
        {
            get => allChargeRules;
            set => allChargeRules = value;
        }

        public List<Detonator> AllDetonators
        {
            get => allDetonators;
            set => allDetonators = value;
        }

        public List<Explosives> AllExplosives
        {
            get => allExplosives;
            set => allExplosives = value;
        }

        public Isolines IsolineGenericToTerrain
        {
            get => isolineGenericToTerrain;
            set => isolineGenericToTerrain = value;
        }

        public UndoRedoClass UndoRedoClass
        {
            get => undoRedoClass;
            set => undoRedoClass = value;
        }

        public bool ClearUndoInfo
        {
            get => clearUndoInfo;
            set => clearUndoInfo = value;
        }

        public bool CalculateIsolinesOnChangeFirstBorehole
        {
            get => calculateIsolinesOnChangeFirstBorehole;
            set => calculateIsolinesOnChangeFirstBorehole = value;
        }


        public saveFiles SaveFilesOpenFile
        {
            get => saveFilesOpenFile;
            set => saveFilesOpenFile = value;
        }

        /// <summary>
        /// The file title shown in the window caption, paired with the address of the file to open.
        /// </summary>
        public string TitleFile
        {
            get => titleFile;
            set
            {
                // Only the exact empty string takes this branch. It clears both the title and the
                // file address but leaves the window caption as it was. A null value fails this
                // test and goes to the else branch, which stores null as the title and sets the
                // caption to " - O-Jalnetra".
                if (value == "")
                {
                    titleFile = "";
                    addressFileToOpen = "";
                }
                else
                {
                    titleFile = value;
                    // A non-empty title only changes the caption, to "<title> - O-Jalnetra". The
                    // file address is not touched.
                    Text = value + " - O-Jalnetra";
                }
            }
        }

        /// <summary>
        /// Besides direct assignment, this value is cleared to "" when TitleFile is set to the
        /// empty string.
        /// </summary>
        public string AddressFileToOpen
        {
            get => addressFileToOpen;
            set => addressFileToOpen = value;
        }


        public freeFaceCalculation Ffc
        {
            get => ffc;
            set => ffc = value;
        }

        /// <summary>
        /// Interval used for detonating-time isolines. The setter reacts only when the value
        /// differs from the stored one.
        /// </summary>
        public double IsolineInterval
        {
            get => isolineInterval;
            set
            {
                // The comparison is exact double equality against the stored value, which may
                // already be clamped. Setting 0.5 twice therefore runs the body twice: each time
                // 0.5 differs from the stored 1, so the value is clamped again and recomputed.
                if (value != isolineInterval)
                {
                    isolineInterval = value;
                    // Values below 1, including zero and negatives, become 1. For example, 0.25 is
                    // stored as 1, while 1.5 is kept.
                    if (isolineInterval < 1)
                        isolineInterval = 1;
                    // Detonating-time isolines are rebuilt only if at least one borehole has a
                    // DetonatingTime of 0 or more. The rebuild uses the clamped interval read back
                    // through the property. With no timed holes, only the stored value changes.
                    if (Terrain.BoreholesList.Any(x => x.DetonatingTime >= 0))
                        Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
                    // Keyboard focus goes back to the XNA view whenever the value changed, whether
                    // or not isolines were rebuilt.
                    getXNA().Focus();
                }
            }
        }

        /// <summary>
        /// Terrain isoline interval. Unlike IsolineInterval, it has no lower clamp, so 0 or
        /// negative values reach prepareIsolinesTerrain unchanged. IsolineGenericToTerrain must be
        /// non-null when the value changes. After the rebuild and the focus change,
        /// tryCheckIsolinesTerrainButton runs last.
        /// </summary>
        public double IsolineTerrainInterval
        {
            get => isolineTerrainInterval;
            set
            {
                if (value != isolineTerrainInterval)
                {
                    isolineTerrainInterval = value;
                    IsolineGenericToTerrain.prepareIsolinesTerrain(this, isolineTerrainInterval);
                    getXNA().Focus();
                    tryCheckIsolinesTerrainButton();
                }
            }
        }

        public bool CumulativeExplosion
        {
            get => cumulativeExplosion;
            set => cumulativeExplosion = value;
        }

        public bool UsingHistogram
        {
            get => usingHistogram;
            set => usingHistogram = value;
        }

        public RockProperties RockProperties
        {
            get => rockProperties;
            set => rockProperties = value;
        }

        public WebServices WebServices
        {
            get => webServices;
            set => webServices = value;
        }

        public WaterColums WaterColumns
        {
            get => waterColumns;
            set => waterColumns = value;
        }

        public bool UniversityVersion
        {
            get => universityVersion;
            set => universityVersion = value;
        }

        public Grid Grid
        {
            get => grid;
            set => grid = value;
        }

        public List<Line> LinesFromDXF
        {
            get => linesFromDXF;
            set => linesFromDXF = value;
        }

        public WebMessages WebMessages
        {
            get => webMessages;
            set => webMessages = value;
        }


        public int ActualProjectSelectedInServer
        {
            get => actualProjectSelectedInServer;
            set => actualProjectSelectedInServer = value;
        }

        public List<Fragmentation> ListFragmentation
        {
            get => listFragmentation;
            set => listFragmentation = value;
        }

        public AddRow AddRow1
        {
            get => AddRow;
            set => AddRow = value;
        }

        public boreholesOffSet BoreholesOffSet
        {
            get => boreholesOffSet;
            set => boreholesOffSet = value;
        }

        public LineBoreholesOffSet LineBoreholesOffSetBackup
        {
            get => lineBoreholesOffSetBackup;
            set => lineBoreholesOffSetBackup = value;
        }

        /// <summary>
        /// Burden for electronic hole placement. After storing, it refreshes whichever preview
        /// matches the current terrain status: the vector tool for AddElectronicByVector or the
        /// center tool for AddElectronicByCenter. In any other status, only the field changes.
        /// </summary>
        public double BrBurden
        {
            get => brBurden;
            set
            {
                brBurden = value;
                if (Configuration.getStatus() == Configuration.StatusTerrain.AddElectronicByVector)
                    Terrain.ElectronicVectors.update();
                if (Configuration.getStatus() == Configuration.StatusTerrain.AddElectronicByCenter)
                    Terrain.ElectronicCenter.update();
            }
        }

        /// <summary>
        /// Spacing, like BrAngle below, refreshes only the vector-based preview. In the
        /// center-based status the new value is stored but nothing is redrawn here.
        /// </summary>
        public double BrSpacing
        {
            get => brSpacing;
            set
            {
                brSpacing = value;
                if (Configuration.getStatus() == Configuration.StatusTerrain.AddElectronicByVector)
                    Terrain.ElectronicVectors.update();
            }
        }

        public double BrAngle
        {
            get => brAngle;
            set
            {
                brAngle = value;
                if (Configuration.getStatus() == Configuration.StatusTerrain.AddElectronicByVector)
                    Terrain.ElectronicVectors.update();
            }
        }

        /// <summary>
        /// Azimuth for the vector-based electronic tool. In that status, and only if the arrow has
        /// at least two points, the second point is moved so the arrow points along the new azimuth
        /// from the first point. Otherwise only the field is stored.
        /// </summary>
        public double BrAzimuth
        {
            get => brAzimuth;
            set
            {
                brAzimuth = value;
                // The inner if and its block belong to this status check. Outside
                // AddElectronicByVector, the arrow is not touched at all.
                if (Configuration.getStatus() == Configuration.StatusTerrain.AddElectronicByVector)
                    if (Terrain.ElectronicVectors.PointsArrow.Count > 1)
                    {
                        var src = Terrain.ElectronicVectors.PointsArrow[0];
                        var tgt = Terrain.ElectronicVectors.PointsArrow[1];
                        var distanceApply = 3f;
                        // The arrow length is the horizontal (X/Y) distance between the two
                        // points, ignoring height. If the points coincide horizontally, a length
                        // of 3 units is used instead, so the rebuilt arrow never has zero length.
                        if (Vector3.Distance(new Vector3(src.X, src.Y, 0),
                                new Vector3(tgt.X, tgt.Y, 0)) > 0)
                            distanceApply = Vector3.Distance(new Vector3(src.X, src.Y, 0),
                                new Vector3(tgt.X, tgt.Y, 0));

                        // Azimuth is turned into a math angle as 90 minus the azimuth, in degrees
                        // converted to radians, giving a clockwise-from-+Y bearing. For example,
                        // azimuth 0 gives direction (0, 1), 90 gives (1, 0), and 45 gives about
                        // (0.707, 0.707).
                        var app = Math.Cos((90 - brAzimuth) / 180 * Math.PI);
                        var opp = Math.Sin((90 - brAzimuth) / 180 * Math.PI);
                        var dir = new Vector3((float) app, (float) opp, 0);

                        dir.Normalize();

                        // Because the direction has Z = 0, the new tip takes the first point's
                        // height; the second point's old Z is discarded. For example, with src
                        // (10, 10, 5), a length of 4 and azimuth 90, the tip becomes (14, 10, 5).
                        tgt = src + dir * distanceApply;

                        Terrain.ElectronicVectors.PointsArrow[1] = tgt;
                        // The moved tip is written back into the arrow's point list before the
                        // preview is updated, so update sees the new direction.
                        Terrain.ElectronicVectors.update();
                    }
            }
        }

        public DrawPoint SelectedBoreholeElectronic
        {
            get => selectedBoreholeElectronic;
            set => selectedBoreholeElectronic = value;
        }

        public Attenuation MyVibrationOptions
        {
            get => myVibrationOptions;
            set => myVibrationOptions = value;
        }

        public ElectronicTool ElectronicTool
        {
            get => electronicTool;
            set => electronicTool = value;
        }

        public BoretrackCable BoretrackCable
        {
            get => boretrackCable;
            set => boretrackCable = value;
        }

        public decimal BoreholesOffsetInterval
        {
            get => boreholesOffsetInterval;
            set => boreholesOffsetInterval = value;
        }

        public NoElectricTool NoElectricalTool
        {
            get => noElectricalTool;
            set => noElectricalTool = value;
        }

        public decimal IdealBurden
        {
            get => idealBurden;
            set => idealBurden = value;
        }

        public decimal BurdenTolerance
        {
            get => burdenTolerance;
            set => burdenTolerance = value;
        }


        public List<Detonator> DecksDetonators
        {
            get => decksDetonators;
            set => decksDetonators = value;
        }

        public List<Detonator> DecksConnectors
        {
            get => decksConnectors;
            set => decksConnectors = value;
        }

        /// <summary>
        /// Every assignment recomputes deck times and persists the value, even if the value is
        /// unchanged. The integer goes in the second argument of updateConfiguration, with "" and
        /// 0f in the remaining positions.
        /// </summary>
        public int DeckElectronicInterval
        {
            get => deckElectronicInterval;
            set
            {
                deckElectronicInterval = value;
                updateDeckTime();
                DatabaseUpdate.updateConfiguration("deckElectronicInterval", deckElectronicInterval, "", 0f);
            }
        }


        public List<Borehole> BoreholesToSimulateExplosion
        {
            get => boreholesToSimulateExplosion;
            set => boreholesToSimulateExplosion = value;
        }


        public List<Vector3> SphereRadio1Points
        {
            get => sphereRadio1Points;
            set => sphereRadio1Points = value;
        }

        public List<Vector3> SphereRadio1NormalPoints
        {
            get => sphereRadio1NormalPoints;
            set => sphereRadio1NormalPoints = value;
        }

        public List<int> SphereIndex
        {
            get => sphereIndex;
            set => sphereIndex = value;
        }

        /// <summary>
        /// Recomputes extra detonator times only when the value actually changes. Both values are
        /// ints, so the 0.001 test means any difference of at least 1: for example, 25 to 25 does
        /// nothing and 25 to 26 recomputes. Unlike DeckElectronicInterval, nothing is written to
        /// the database.
        /// </summary>
        public int DeckElectronicInnerInterval
        {
            get => deckElectronicInnerInterval;
            set
            {
                var aux = deckElectronicInnerInterval;
                deckElectronicInnerInterval = value;
                if (Math.Abs(deckElectronicInnerInterval - aux) > 0.001)
                    updateExtraDetonatorsTime();
            }
        }

        public PrintPreviewWindow PrintPreviewWindow
        {
            get => printPreviewWindow;
            set => printPreviewWindow = value;
        }

        public backupInformationOptimization BackupInformationOptimization
        {
            get => backupInformationOptimization;
            set => backupInformationOptimization = value;
        }


        public List<Vector3> RulerPosition
        {
            get => rulerPosition;
            set => rulerPosition = value;
        }

        public List<renumberClass> RenumberList
        {
            get => renumberList;
            set => renumberList = value;
        }

        public int RenumberStart
        {
            get => renumberStart;
            set => renumberStart = value;
        }

        #endregion

        #region ("VARIABLES FOR DRILLING")

        // Variable para los datos de perforación.
        public Drilling DrillingToBeUsed
        {
            get => drillingToBeUsed;
            set => drillingToBeUsed = value;
        }

        public bool CanTryFindTimes
        {
            get => canTryFindTimes;
            set => canTryFindTimes = value;
        }

        #endregion

        #region ("VARIABLES FOR INPUTS")

        public prepareRows PrepareRows
        {
            get => prepareRows;
            set => prepareRows = value;
        }

        public int RobitSelection
        {
            get => robitSelection;
            set => robitSelection = value;
        }


        public AddRowUsingSpacing AddRowUsingSpacing1
        {
            get => AddRowUsingSpacing;
            set => AddRowUsingSpacing = value;
        }

        #endregion

        #region ("VARIABLES FOR USER INTERFACE")

        public Bitmap MapImage
        {
            get => mapImage;
            set => mapImage = value;
        }

        public int UploadInformationChoose
        {
            get => uploadInformationChoose;
            set => uploadInformationChoose = value;
        }


        /// <summary>
        /// Each assignment recalculates the Scandinavian Q value and then refreshes the vibration
        /// map. MyVibrationOptions and its Map must therefore exist when the value is set. The
        /// recalculation runs first, so the map update sees the new result.
        /// </summary>
        public double ScandinaviaKValue
        {
            get => scandinaviaKValue;
            set
            {
                scandinaviaKValue = value;
                calculateQScandinavia();
                MyVibrationOptions.Map.UpdateData(true, false);
            }
        }

        public currencyFixer CurrencyFixer
        {
            get => currencyFixer;
            set => currencyFixer = value;
        }

        public string CurrencySymbol
        {
            get => currencySymbol;
            set => currencySymbol = value;
        }

        public List<Vector3> PointsExportZone
        {
            get => pointsExportZone;
            set => pointsExportZone = value;
        }

        public List<ChargeRule> ManuallyFeedingChargeRule
        {
            get => manuallyFeedingChargeRule;
            set => manuallyFeedingChargeRule = value;
        }

        public LatLngBounds NeLatLng
        {
            get => neLatLng;
            set => neLatLng = value;
        }


        #endregion

        #region ("Employee Edition")

        public List<metricImperailMeasurements> ImperialTransformed
        {
            get => imperialTransformed;
            set => imperialTransformed = value;
        }


        public bool IsMovingBorehole
        {
            get => isMovingBorehole;
            set => isMovingBorehole = value;
        }

        public Cloud_Edition CloudEdition
        {
            get => cloudEdition;
            set => cloudEdition = value;
        }

        public List<Borehole> VisibleHoles
        {
            get => visibleHoles;
            set => visibleHoles = value;
        }

        public EditPath EditPath
        {
            get => editPath;
            set => editPath = value;
        }

        /// <summary>
        /// Persisted on every set as a float in the fourth argument, with 0 and "" in the others.
        /// The database therefore receives the value at single precision, while the field keeps the
        /// full double. TheoreticalSpacing and TheoreticalBenchHigh follow the same pattern.
        /// </summary>
        public double TheoreticalBurden
        {
            get => theoreticalBurden;
            set
            {
                theoreticalBurden = value;
                DatabaseUpdate.updateConfiguration("theoreticalBurden", 0, "", (float) theoreticalBurden);
            }
        }

        public double TheoreticalSpacing
        {
            get => theoreticalSpacing;
            set
            {
                theoreticalSpacing = value;
                DatabaseUpdate.updateConfiguration("theoreticalSpacing", 0, "", (float) theoreticalSpacing);
            }
        }

        public double TheoreticalBenchHigh
        {
            get => theoreticalBenchHigh;
            set
            {
                theoreticalBenchHigh = value;
                DatabaseUpdate.updateConfiguration("theoreticalBenchHigh", 0, "", (float) theoreticalBenchHigh);
            }
        }

        #endregion

        #region ("EMPLOYEE EDITION")

        public List<Controles.Import.ImportTerrainInformation.MyVector3Terrain> MyDoubleToCut
        {
            get => myDoubleToCut;
            set => myDoubleToCut = value;
        }

        #endregion

        #region ("PLANNING FUNCTINOALITIES")

        public centerLift CenterLift
        {
            get => centerLift;
            set => centerLift = value;
        }

        public EliminateTriangles EliminateTriangles
        {
            get => eliminateTriangles;
            set => eliminateTriangles = value;
        }

        public DistributionHolesTerrain DistributionColorTerrain
        {
            get => distributionColorTerrain;
            set => distributionColorTerrain = value;
        }

        #endregion

        #region("HELP")

        public AskForHelp AskForHelp
        {
            get => askForHelp;
            set => askForHelp = value;
        }

        #endregion

        #region("COORDINATES SAVING")

        public bool UseCoordinateSaved
        {
            get => useCoordinateSaved;
            set => useCoordinateSaved = value;
        }

        public double CoordinateSavedEast
        {
            get => coordinateSavedEast;
            set => coordinateSavedEast = value;
        }

        public double CoordinateSavedNorth
        {
            get => coordinateSavedNorth;
            set => coordinateSavedNorth = value;
        }

        public string CoordinateSavedLabel
        {
            get => coordinateSavedLabel;
            set => coordinateSavedLabel = value;
        }

        public double CoordinateSavedAltitude
        {
            get => coordinateSavedAltitude;
            set => coordinateSavedAltitude = value;
        }

        #endregion

        #region("CHARGING HOLES LESS THAN SOME VALUE")

        public List<Borehole> HolesReferenceToCharge
        {
            get => holesReferenceToCharge;
            set => holesReferenceToCharge = value;
        }

        public Borehole HoleToCalculateOffSet
        {
            get => holeToCalculateOffSet;
            set => holeToCalculateOffSet = value;
        }

        #endregion


        #region("MORE TOOLS")

        public MapInformationAndStructures MapInformationAndStructures
        {
            get => mapInformationAndStructures;
            set => mapInformationAndStructures = value;
        }

        public bool StructureFromFileKeep
        {
            get => structureFromFileKeep;
            set => structureFromFileKeep = value;
        }

        public int StructureFromFileOption
        {
            get => structureFromFileOption;
            set => structureFromFileOption = value;
        }

        #endregion

        #region("ELECTRONIC TOOLS")

        /// <summary>
        /// Created on first read if no instance exists. Assigning null is allowed; the next read
        /// then builds a fresh PlanesCalculation, so the getter never returns null.
        /// </summary>
        public PlanesCalculation PlanesCalculation
        {
            get
            {
                if (planesCalculation == null) planesCalculation = new PlanesCalculation();
                return planesCalculation;
            }
            set => planesCalculation = value;
        }

        /// <summary>
        /// The clearance-zone getters below read their input controls on every access; nothing is
        /// cached. They always reflect what is currently in the UI.
        /// </summary>
        public int getClearenceZoneSF
        {
            get => integerInputClearenceZoneSF.Value;
        }

        public bool getClearenceZoneManual
        {
            get => checkBoxClearenceManualUse.Checked;
        }

        public double getClearenceZoneK
        {
            get => doubleInputClearenceZoneK.Value;
        }

        public int getClearenceZoneSFE
        {
            get => integerInputClearenceZoneSFE.Value;
        }

        /// <summary>
        /// The manual value is divided by meter2feet when Configuration.IsMetric is false, and by 1
        /// otherwise. The result is rounded with Math.Round(x, 0), which rounds halves to even: for
        /// example, 30.5 becomes 30 and 31.5 becomes 32. getClearenceZoneSFManual below converts
        /// the same way.
        /// </summary>
        public int getClearenceZoneSFEManual
        {
            get => (int) Math.Round(integerInputClearenceZoneSFEManual.Value / (Configuration.IsMetric ? 1 : meter2feet),
                0);
        }

        public int getClearenceZoneSFManual
        {
            get => (int) Math.Round(integerInputClearenceZoneSFManual.Value / (Configuration.IsMetric ? 1 : meter2feet), 0);
        }

        #endregion

        #region("HOLE PROGRAMMING TOOLS")

        public FromBack FromBack
        {
            get => fromBack;
            set => fromBack = value;
        }

        public EditBurdenSpacing EditBurdenSpacing
        {
            get => editBurdenSpacing;
            set => editBurdenSpacing = value;
        }

        public bool SelectUseCrest
        {
            get => selectUseCrest;
            set => selectUseCrest = value;
        }

        public Translation Translation
        {
            get => translation;
            set => translation = value;
        }

        public ElectronicDragConnectionFlow DragConnection
        {
            get => dragConnection;
            set => dragConnection = value;
        }

        /// <summary>
        /// Setting the list creates an ElectronicDragConnectionFlow only when none exists yet, and
        /// hands it the list. When a drag connection already exists, this setter only stores the
        /// list in the field.
        /// </summary>
        public List<auxDragFlow> ListAuxDragFlow
        {
            get => listAuxDragFlow;
            set
            {
                listAuxDragFlow = value;
                if (dragConnection == null)
                {
                    dragConnection = new ElectronicDragConnectionFlow(this);
                    dragConnection.ListAuxDragFlow = listAuxDragFlow;
                }
            }
        }

        public List<RockProperties> ListRockProperties
        {
            get => listRockProperties;
            set => listRockProperties = value;
        }

        public ElectronicTool2 ElectronicTool2
        {
            get => electronicTool2;
            set => electronicTool2 = value;
        }

        public List<auxDragFlow> ListAuxDragFlow2
        {
            get => listAuxDragFlow2;
            set => listAuxDragFlow2 = value;
        }

        public DuplicateLines DuplicateLines
        {
            get => duplicateLines;
            set => duplicateLines = value;
        }

        public DuplicatePolygon DuplicatePolygon
        {
            get => duplicatePolygon;
            set => duplicatePolygon = value;
        }


        public bool SaveConnection
        {
            get => saveConnection;
            set => saveConnection = value;
        }


        #endregion

        #region("BOREHOLES TOOLS")

        public BoreholeMoveOverLine BoreholeMoveOverLine
        {
            get => boreholeMoveOverLine;
            set => boreholeMoveOverLine = value;
        }

        public Class.Elements_Class.ProximityRings.ProximityRingsClass ProximityRings
        {
            get => proximityRings;
            set => proximityRings = value;
        }


        public HolesAlongLine HolesAlongLine
        {
            get => holesAlongLine;
            set => holesAlongLine = value;
        }

        public HoleToeToLine HoleToeToLine
        {
            get => holeToeToLine;
            set => holeToeToLine = value;
        }

        public HolesBetwennCrestAndLine HolesBetwennCrestAndLine
        {
            get => holesBetwennCrestAndLine;
            set => holesBetwennCrestAndLine = value;
        }

        public HeatMap HeatMap
        {
            get => heatMap;
            set => heatMap = value;
        }

        public HolesBackUsingPolygon HolesBackUsingPolygon
        {
            get => holesBackUsingPolygon;
            set => holesBackUsingPolygon = value;
        }

        #endregion

        #region("ISOLINES")

        public IsolineAuxClass IsolineAuxClass
        {
            get => isolineAuxClass;
            set => isolineAuxClass = value;
        }

        #endregion

        #region("RENDER OPTIONS")

        public bool HighPerformance
        {
            get => highPerformance;
            set => highPerformance = value;
        }

        public bool AggressivePerformance
        {
            get => aggressivePerformance;
            set => aggressivePerformance = value;
        }

        /// <summary>
        /// True only when both HighPerformance and AggressivePerformance are set. For example,
        /// AggressivePerformance on with HighPerformance off yields false.
        /// </summary>
        public bool IsAggressivePerformanceEnabled => HighPerformance && AggressivePerformance;

        public string CompanyLogoAddress
        {
            get => companyLogoAddress;
            set => companyLogoAddress = value;
        }

        #endregion

        #region("DETONATING TIME TOOLS")

        public FindDetonatingTimes FindDetonatingTimes
        {
            get => findDetonatingTimes;
            set => findDetonatingTimes = value;
        }

        #endregion

        #region("REPORTING VARIABLES")

        /// <summary>
        /// The new handler is passed to the page preview before the field is stored. If
        /// SetRenderEvent throws, the field keeps the previous handler.
        /// </summary>
        public PdfSharp.Forms.PagePreview.RenderEvent RenderEvent
        {
            get => renderEvent;
            set
            {
                pagePreview.SetRenderEvent(value);
                renderEvent = value;
            }
        }

        #endregion

        #region("CLOSING BLAST OPTION")

        /// <summary>
        /// Reads and writes through the ControlQuestionAboutSave property, so both names share the
        /// controlQuestionAboutSave field.
        /// </summary>
        public bool ControlQuastionAboutSave
        {
            get => ControlQuestionAboutSave;
            set => ControlQuestionAboutSave = value;
        }

        #endregion

        #region("BLAST INFORMATION")

        public BlastInformation BlastInformation
        {
            get => blastInformation;
            set => blastInformation = value;
        }

        #endregion

        #region("CLOSING BLAST OPTION")

        public bool ControlQuestionAboutSave
        {
            get => controlQuestionAboutSave;
            set => controlQuestionAboutSave = value;
        }

        #endregion

        #region("USER INTERFACE")

        /// <summary>
        /// These user-interface properties give descriptive names to the numbered splitter and tree
        /// controls. Reading or replacing them works directly on those control fields.
        /// </summary>
        public ExpandableSplitter ExpandableSplitter
        {
            get => expandableSplitter1;
            set => expandableSplitter1 = value;
        }

        public ExpandableSplitter ExpandableSplitterBlastProperties
        {
            get => expandableSplitter2;
            set => expandableSplitter2 = value;
        }

        public ExpandableSplitter ExpandableSplitterUserProjects
        {
            get => expandableSplitter3;
            set => expandableSplitter3 = value;
        }

        public AdvTree AdvTree
        {
            get => advTree1;
            set => advTree1 = value;
        }

        #endregion

        #region("SHOW ZUNKER FAR FIELD VELOCITY CURVE")

        public ExpandTerrain ExpandTerrain1
        {
            get => ExpandTerrain;
            set => ExpandTerrain = value;
        }

        #endregion

        #region("OPEN GL VARIABLES")

        public Vector3 PlaneForRegresion
        {
            get => planeForRegresion;
            set => planeForRegresion = value;
        }

        #endregion

        #endregion
    }
}
