/*
 * Holds the shared state of the main ribbon window of a blasting-design program, and its
 * constructor wires that window together. The state covers boreholes, detonators, explosives,
 * charge rules, render buffers, layer settings, unit factors and default tool values. The
 * constructor first docks the XNA render control and a covering panel, then creates helper objects
 * that each receive this form. Next it runs InitializeComponent, loads defaults and catalogs from
 * the database, fills the attenuation-law combo box and finally hooks the render control's
 * EnabledChanged event. Other classes reach the shared state through the properties and get/set
 * pairs, and enabledAll locks or unlocks the ribbon and render control together while a spinner
 * shows.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.WinForms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NGenerics.DataStructures.Mathematical;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RFID_dll;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Media;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.DynamicPressure;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.GalrevelAccessories;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.Utilities;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;
using WinFormsGraphicsDevice.Controles.ToolBox;
using WinFormsGraphicsDevice.Properties;
using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.ListViewItem;
using static WinFormsGraphicsDevice.Class.GalrevelAccessories.GalrevelAccessories;
using Application = System.Windows.Forms.Application;
using Button = System.Windows.Forms.Button;
using Color = Microsoft.Xna.Framework.Color;
using ComboBox = System.Windows.Forms.ComboBox;
using ContentAlignment = System.Drawing.ContentAlignment;
using Control = System.Windows.Forms.Control;
using Double = System.Double;
using Font = System.Drawing.Font;
using Graphics = System.Drawing.Graphics;
using Image = System.Drawing.Image;
using Label = System.Windows.Forms.Label;
using Line = WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line;
using MessageBox = System.Windows.Forms.MessageBox;
using Orientation = DevComponents.DotNetBar.Orientation;
using Path = System.IO.Path;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Environment = System.Environment;
using Timer = System.Windows.Forms.Timer;
using Triangulation = WinFormsGraphicsDevice.Class.Triangulation.Triangulation;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Detonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Filled once by the parameterised constructor with the drawing, editing and
        /// electronic-detonator tool buttons, so they can be handled as one group rather than one
        /// by one.
        /// </summary>
        private List<ButtonItem> listButtonsToDesable = new List<ButtonItem>();
        string resultSendCredentials = "";




        #region VARIAVEIS
        /// <summary>
        /// Editer Boretrack Index
        /// </summary>
        public int selectedIndexBoretrakJob = -1;
        public bool SwapBoreholesHorizontalySide = true;
        public bool SwapBoreholesVerticalySide = true;

        /// <summary>
        /// These properties are plain pass-throughs to private backing fields declared further
        /// down, so assigning through them replaces the field object itself and every later reader
        /// of either name sees the new object.
        /// </summary>
        public TransformCoordinates TransformCoordinates { get => transformCoordinates; set => transformCoordinates = value; }
        public List<List<double>> PointsChangeCoordinatesSystem { get => pointsChangeCoordinatesSystem; set => pointsChangeCoordinatesSystem = value; }
        public Controles.PatternAndLineControl.EditLabels EditLabels { get => editLabels; set => editLabels = value; }

        public ElectronicToolByClick ElectronicToolByClick { get => electronicToolByClick; set => electronicToolByClick = value; }
        public ElectronicDragConnect ElectronicDragConnect { get => electronicDragConnect; set => electronicDragConnect = value; }
        public List<auxELectronicDragConnect> ListAuxELectronicDragConnect { get => listAuxELectronicDragConnect; set => listAuxELectronicDragConnect = value; }


        /// <summary>
        /// Prova visibles
        /// </summary>
        List<Class.Elements_Class.Borehole.Borehole> visibleHoles = new List<Class.Elements_Class.Borehole.Borehole>();
        List<Class.Elements_Class.Borehole.Borehole> backupBoreholes = new List<Class.Elements_Class.Borehole.Borehole>();
        List<Connection> backupConnections = new List<Connection>();


        List<Main.BoreholeToRotateAndProjection> boreholesToRotate = new List<Main.BoreholeToRotateAndProjection>();
        Detonator selectedSurfaceDetonator = new Detonator();
        List<Detonator> listDetonatorsSeletected = new List<Detonator>();
        /// <summary>
        /// Created in the stopped state; it measures nothing until Start is called on it.
        /// </summary>
        Stopwatch stopwatch = new Stopwatch();
        bool clearUndoInfo = true;
        bool calculateIsolinesOnChangeFirstBorehole = true;
        bool backupShowBench = true;

        List<ChargeRule> allChargeRules = new List<ChargeRule>();
        List<ChargeRule> manuallyFeedingChargeRule = new List<ChargeRule>();
        List<Detonator> allDetonators = new List<Detonator>();
        List<Explosives> allExplosives = new List<Explosives>();
        /// <summary>
        /// Exposes the list of accessories that the constructor fills from
        /// GalrevelAccessoriesClass; setting it swaps the whole list rather than copying entries
        /// into it.
        /// </summary>
        public List<GalrevelAccessories> AllGalrevelAccessories { get => allGalrevelAccessories; set => allGalrevelAccessories = value; }
        List<GalrevelAccessories> allGalrevelAccessories = new List<GalrevelAccessories>();
        Isolines isolineGenericToTerrain = new Isolines();
        string addressFileToOpen = "";
        public bool canIBeDrawed = true;
        string titleFile = "";
        /// <summary>
        /// Default spacing values: 100 for the blast isolines and 10 for the terrain isolines, kept
        /// in separate fields so each can change on its own.
        /// </summary>
        double isolineInterval = 100;
        double isolineTerrainInterval = 10;
        bool cumulativeExplosion = true;
        List<RockProperties> listRockProperties = new List<RockProperties>();
        bool controlQuestionAboutSave = true;
        string companyLogoAddress = "";
        BlastInformation blastInformation = new BlastInformation();
        public bool startingInitializationComponentes = true;
        List<Line> linesFromDXF = new List<Line>();
        List<Fragmentation> listFragmentation = new List<Fragmentation>();
        public bool eliminateListFragmentation = true;
        List<int> outliersForVerification = new List<int>();
        LineBoreholesOffSet lineBoreholesOffSetBackup = new LineBoreholesOffSet();
        /// <summary>
        /// Default burden, angle and azimuth values, starting at 3, 90 and 180.
        /// </summary>
        double brBurden = 3;
        double brAngle = 90;
        double brAzimuth = 180;
        string controlAcademicVersion = "";
        bool comboboxDetonatorsChange = true;
        /// <summary>
        /// These three start as decimal rather than double; any arithmetic with the double fields
        /// around them needs an explicit conversion.
        /// </summary>
        decimal boreholesOffsetInterval = 3;
        decimal idealBurden = 3;
        decimal burdenTolerance = 20;
        List<Detonator> decksDetonators = new List<Detonator>();
        List<Detonator> decksConnectors = new List<Detonator>();
        /// <summary>
        /// Starts at 5; it is a plain integer, so any fractional interval would have to be stored
        /// elsewhere.
        /// </summary>
        int deckElectronicInterval = 5;

        List<Class.Elements_Class.Borehole.Borehole> boreholesToSimulateExplosion = new List<Class.Elements_Class.Borehole.Borehole>();

        List<Vector3> sphereRadio1Points = new List<Vector3>();
        List<Vector3> sphereRadio1NormalPoints = new List<Vector3>();
        List<int> sphereIndex = new List<int>();

        PrintPreviewWindow printPreviewWindow = new PrintPreviewWindow();
        List<Vector3> rulerPosition = new List<Vector3>();

        int renumberStart = 1;
        List<renumberClass> renumberList = new List<renumberClass>();

        Drilling drillingToBeUsed = new Drilling();
        bool avoidUpdateCheckBoxVisibleConfiguration = true;
        double scandinaviaKValue = 50;
        currencyFixer currencyFixer = new currencyFixer();
        /// <summary>
        /// Default currency symbol, kept as text so it can be placed directly into displayed
        /// amounts.
        /// </summary>
        string currencySymbol = "€";
        List<Vector3> pointsExportZone = new List<Vector3>();

        /// <summary>
        /// Lat max, lat min, lon max, lon min
        /// </summary>
        LatLngBounds neLatLng = new LatLngBounds(0, 0, 0, 0);
        List<Vector3> arrowBoretrackBar = new List<Vector3>();
        /// <summary>
        /// Mover as x y z do azimute e inclinação do boretrackbar
        /// </summary>
        bool boretrackBarUseNorth = true;
        List<metricImperailMeasurements> imperialTransformed = new List<metricImperailMeasurements>();
        bool forbidenUseSwitchMetricOrImperial = true;
        /// <summary>
        /// Fixed imperial conversion factors in feet per meter, inches per millimeter, ounces per
        /// gram and pounds per kilogram; for example 10 meters times 3.281 gives 32.81 feet, and 2
        /// kilograms times 2.205 gives 4.41 pounds.
        /// </summary>
        double meter2feet = 3.281;
        double mm2in = 0.03937;
        double grama2onza = 0.03527;
        double kiloToLibra = 2.205;
        /// <summary>
        /// Default burden, spacing and bench height, starting at 3, 3 and 10.
        /// </summary>
        double theoreticalBurden = 3;
        double theoreticalSpacing = 3;
        double theoreticalBenchHigh = 10;
        List<ImportTerrainInformation.MyVector3Terrain> myDoubleToCut = new List<ImportTerrainInformation.MyVector3Terrain>();
        EliminateTriangles eliminateTriangles = new EliminateTriangles();

        /// <summary>
        /// Externalidade para facilitar desenvolvimento
        /// </summary>
        private string coordinateSavedLabel = "";
        private List<Class.Elements_Class.Borehole.Borehole> holesReferenceToCharge = new List<Class.Elements_Class.Borehole.Borehole>();

        MapInformationAndStructures mapInformationAndStructures = new MapInformationAndStructures();
        List<List<double>> pointsChangeCoordinatesSystem = new List<List<double>>();



        List<auxELectronicDragConnect> listAuxELectronicDragConnect = new List<auxELectronicDragConnect>();
        List<auxDragFlow> listAuxDragFlow = new List<auxDragFlow>();
        List<auxDragFlow> listAuxDragFlow2 = new List<auxDragFlow>();

        /// <summary>
        /// Para utilizar com o GPS
        /// </summary>
        public string LayerName = "";
        private bool saveConnection = true;

        /// <summary>
        /// Donde se guardan todos los VertexPositionColor
        /// </summary>
        public List<VertexBuffer> VertexBufferLayer = new List<VertexBuffer>();
        /// <summary>
        /// Kept beside VertexBufferLayer as parallel lists of vertex and index buffers; code that
        /// adds or removes a layer's buffers in one list has to do the same in the others to keep
        /// positions matching.
        /// </summary>
        public List<VertexBuffer> VertexBufferLayerTriangles = new List<VertexBuffer>();
        public List<IndexBuffer> IndexBufferLayer = new List<IndexBuffer>();
        /// <summary>
        /// NomeLayer, isDXF?, isMap?, isBitmap?, isImg?, isBacground?, BackgroundStatus, TerrainVisibility, AveragePoint, HolesVisibility
        /// </summary>
        public List<LayerConfiguration> LayerConfiguration = new List<LayerConfiguration>();

        /// <summary>
        /// Created once with the form and shared for its whole life, so the same rings object is
        /// used every time rather than a new one per operation.
        /// </summary>
        Class.Elements_Class.ProximityRings.ProximityRingsClass proximityRings = new Class.Elements_Class.ProximityRings.ProximityRingsClass();

        /// <summary>
        /// Controle temporário para guardar o panel thread
        /// </summary>
        Panel tempPanel = new Panel();

        /// <summary>
        /// Public list of dynamic pressure entries, open to any code holding the form; it starts
        /// empty.
        /// </summary>
        public List<DynamicPressure> AllDynamicPressure = new List<DynamicPressure>();
        /// <summary>
        /// Starts at 100, matching the default of isolineInterval.
        /// </summary>
        public double AuxiliarIntervalIsoline = 100;
        #endregion VARIAVEIS
        #region Classes
        /// <summary>
        /// Created as a field initializer, so it exists before either constructor body runs.
        /// </summary>
        public Controles.ToolBox.IRedesControlViewModel IRedesControlViewModel = new Controles.ToolBox.IRedesControlViewModel();
        /// <summary>
        /// Alarm class
        /// </summary>
        private StopLight StopLightUpdateSelectedHoles = new StopLight(null, null);
        #endregion Classes

        #region Enums
        /// <summary>
        /// The form starts in Surface mode.
        /// </summary>
        DualOrSurface dualOrSurface = DualOrSurface.Surface;

        #endregion Enums

        #region Main()
        /// <summary>
        /// Parameterless constructor that runs no body code: InitializeComponent is not called and
        /// neither the render control nor the helper objects are created, so only the field
        /// initializers above take effect.
        /// </summary>
        public Main()
        {

        }

        /// <summary>
        /// Full constructor. Usuario must not be null, because its University and Company members
        /// are read further on; a null reference there is caught below and only shown to the user.
        /// The address is stored for a file to open later.
        /// </summary>
        public Main(Usuario Usuario, string address)
        {
            // Every step below shares one catch, so the first failure skips all later steps,
            // including the EnabledChanged subscription at the end.
            try
            {
                #region Initialize XNA Class
                // The render control is created and added by hand before InitializeComponent, so
                // it already exists when the designer code and the helper objects run.
                xnaControl1 = new XNAControl();
                Controls.Add(xnaControl1);
                xnaControl1.Dock = DockStyle.Fill;
                // The panel is added after the render control, brought to the front and docked to
                // fill, so it covers the render surface until something hides or removes it.
                Controls.Add(tempPanel);
                tempPanel.BringToFront();
                tempPanel.Dock = DockStyle.Fill;

                #endregion Initialize XNA Class

                this.AddressFileToOpen = address;
                this.Usuario = Usuario;

                // Each helper receives this form so it can reach the shared state. They are built
                // before InitializeComponent, so at this point the form's designer controls have
                // not been created yet.
                EditLabels = new Controles.PatternAndLineControl.EditLabels(GetInstance(this));
                Configuration = new Configuration(this);
                TransformCoordinates = new TransformCoordinates(this, new List<List<double>>());
                distributionColorTerrain = new Class.TerrainClass.DistributionHolesTerrain(this);
                webServices = new Class.WebServices.WebServices(this);
                Triangulation = new Class.Triangulation.Triangulation(this);
                ControlLayers1 = new ControlLayers(this);
                undoRedoClass = new UndoRedoClass(this);
                Ffc = new Class.TerrainClass.freeFaceCalculation(this);
                RockProperties = new Class.TerrainClass.RockProperties(this);
                findDetonatingTimes = new Class.Elements_Class.DetonatorAndConnections.FindDetonatingTimes(this);
                calculateSurfaceAreaVolume = new Class.MathematicalAndLogicalClass.CalculateSurfaceAreaVolume(this);
                waterColumns = new Class.TerrainClass.WaterColums(this);
                grid = new Class.TerrainClass.Grid(this);
                webMessages = new Class.WebServices.WebMessages(this);
                cloudEdition = new Cloud_Edition(this);
                EditPath = new EditPath(this);
                centerLift = new centerLift(this);
                // The vibration options control is hidden as soon as it is made, and is hidden
                // again once it is placed inside the render control below.
                MyVibrationOptions = new Controles.FragmentationAndVibration.Attenuation(this);
                FromBack = new FromBack(this);
                Translation = new Translation(this);
                IsolineAuxClass = new IsolineAuxClass(this);
                MyVibrationOptions.Visible = false;

                // Designer controls such as the splitters, combo box and ribbon buttons only exist
                // from here on, so every use of them has to come after this call.
                InitializeComponent();


                expandableSplitter2.Expanded = false;

                // Runs before any DatabaseExtraction call below, so the defaults, catalogs and
                // configurations read afterwards come from the database after this check.
                DatabaseUpdate.checkMainConfigs();

                // Passes this form to the print preview window.
                PrintPreviewWindow.setMain(this);


                // Needs both the designer controls and Usuario, so it must come after
                // InitializeComponent and after Usuario is assigned.
                setCompany();
                // Puts the vibration options inside the render control, docked to fill it but
                // hidden, so showing it later covers the 3D view.
                xnaControl1.Controls.Add(MyVibrationOptions);
                MyVibrationOptions.Visible = false;
                MyVibrationOptions.Dock = DockStyle.Fill;



                // Loads the default borehole configuration for this form from the database.
                ConfigBoreholes = DatabaseExtraction.getDefaultBoreholesConfig(this);

                #region Botões desabilitar
                // Registration order follows the tool groups: terrain, borehole, connection,
                // geometry and pattern tools first, then the electronic-detonator tools.
                listButtonsToDesable.Add(buttonItemElevate);
                listButtonsToDesable.Add(buttonItemCutTerrain);
                listButtonsToDesable.Add(buttonItemExpandTerrain);
                listButtonsToDesable.Add(buttonItemAddBorehole);
                listButtonsToDesable.Add(buttonItemDeleteHole);
                listButtonsToDesable.Add(buttonItemMoveBorehole);
                listButtonsToDesable.Add(buttonItemMoveHoleFixedToe);
                listButtonsToDesable.Add(buttonItemSelectBorehole);
                listButtonsToDesable.Add(buttonItemPattern);
                listButtonsToDesable.Add(buttonItemEditToe);
                listButtonsToDesable.Add(buttonItemAddConnector);
                listButtonsToDesable.Add(buttonItemLineConnection);
                listButtonsToDesable.Add(buttonItemInitiationHole);
                listButtonsToDesable.Add(buttonItemSelectConnections);
                listButtonsToDesable.Add(buttonItemEditCrest);
                listButtonsToDesable.Add(buttonItemEditToeTerrain);
                listButtonsToDesable.Add(buttonItemRowByLineTool);
                listButtonsToDesable.Add(buttonItemRowByLine);
                listButtonsToDesable.Add(buttonItemAddRowOneByOne);
                listButtonsToDesable.Add(buttonItemEditHole);
                listButtonsToDesable.Add(buttonItemSelectCharge);
                listButtonsToDesable.Add(buttonItemEditTiming);
                listButtonsToDesable.Add(buttonItemCharge);
                listButtonsToDesable.Add(buttonItemAddPoint);
                listButtonsToDesable.Add(buttonItemMovePoint);
                listButtonsToDesable.Add(buttonItemAddGeometricLine);
                listButtonsToDesable.Add(buttonItemAddGeometricalArrow);
                listButtonsToDesable.Add(buttonItemAddGeometricCircle);
                listButtonsToDesable.Add(buttonItemEditBoretrackHoles);
                listButtonsToDesable.Add(buttonItemSelectBoretrack);
                listButtonsToDesable.Add(buttonItemEditSpacing);
                listButtonsToDesable.Add(buttonItemEditBurden);
                listButtonsToDesable.Add(buttonItemAddRow);
                listButtonsToDesable.Add(buttonItemAddStructure);
                listButtonsToDesable.Add(buttonItemOffset);
                listButtonsToDesable.Add(buttonItemAddZone);
                #region Electronic detonator
                // Electronic detonator and boretrack tool buttons join the same list, so they are
                // grouped with the tools above.
                listButtonsToDesable.Add(buttonItemElectronicVector);
                listButtonsToDesable.Add(buttonItemElectronicCenter);
                listButtonsToDesable.Add(buttonItemShowAzimuthBoretrack);
                listButtonsToDesable.Add(buttonItemConnectDecks);
                listButtonsToDesable.Add(buttonItemRenumber);
                listButtonsToDesable.Add(buttonItemInvisible);
                listButtonsToDesable.Add(buttonItemAzimuthReference);
                listButtonsToDesable.Add(buttonItemSelectElectronic);
                listButtonsToDesable.Add(buttonItemVerticalLine);
                listButtonsToDesable.Add(buttonItemELectronicPolyLine);
                listButtonsToDesable.Add(buttonItemMoveHoleOverLine);
                listButtonsToDesable.Add(buttonItemHoleToeoLine);
                listButtonsToDesable.Add(buttonItemGarvobexSelectHole);
                #endregion Electronic detonator
                #endregion Botões desabilitar




                // All three side splitters start collapsed; splitter 2 was already collapsed
                // earlier and is collapsed again here.
                expandableSplitter1.Expanded = false;
                expandableSplitter2.Expanded = false;
                expandableSplitter3.Expanded = false;

                // Loads the detonator, explosive and accessory catalogs once at start-up; later
                // changes in the database are not reflected until these lists are reloaded.
                AllDetonators = DatabaseExtraction.getDetonators();
                allExplosives = DatabaseExtraction.getExplosives();
                AllGalrevelAccessories = GalrevelAccessoriesClass.GetAllGalrevelAccessories();


                #region Check if it is a university version
                // A University value of 1 turns on the university-only preparation; the academic
                // timer also stops itself when University is 0.
                if (Usuario.University == 1)
                    prepareUniversityVersion();
                #endregion Check if it is a university version

                #region listar os attenuation
                // The flag stays true for all of the clearing, filling and selecting below; if
                // anything in between throws, the outer catch is reached and the flag is never set
                // back to false.
                MyVibrationOptions.isChargingAttenuationComboBox = true;
                comboBoxItemAttenuationLaw.Items.Clear();
                // Each law's Name becomes one combo entry in the order the database returns them,
                // so the combo index matches the index in ppvList.
                List<PpvClass> ppvList = DatabaseExtraction.getAttenuationLaws(this);
                for (int i = 0; i < ppvList.Count; i++)
                {
                    comboBoxItemAttenuationLaw.Items.Add(ppvList[i].Name);
                }
                List<DatabaseDefaultConfiguration> allconfigs = DatabaseExtraction.getAllConfigurations();
                // A stored configuration named attenuationLaw picks the entry whose text equals
                // its string value; with items A and X and a stored value of X, index 1 is
                // selected. When no entry matches, the selection is left as it is.
                if (allconfigs.Any(x => x.configName == "attenuationLaw"))
                {
                    // First is safe here because Any has just confirmed at least one configuration
                    // with that name; if there are duplicates, only the first is used.
                    string aux = allconfigs.First(x => x.configName == "attenuationLaw").stringValue;
                    for (int i = 0; i < comboBoxItemAttenuationLaw.Items.Count; i++)
                    {
                        if (comboBoxItemAttenuationLaw.Items[i].ToString() == aux)
                        {
                            comboBoxItemAttenuationLaw.SelectedItem = comboBoxItemAttenuationLaw.Items[i];
                            break;
                        }

                    }
                }
                else
                { comboBoxItemAttenuationLaw.SelectedItem = comboBoxItemAttenuationLaw.Items[0]; }
                MyVibrationOptions.isChargingAttenuationComboBox = false;
                #endregion listar os attenuation

                // Subscribed last, so it only runs when every earlier step has succeeded.
                xnaControl1.EnabledChanged += XnaControl1_EnabledChanged;
            }
            catch (Exception e)
            {
                // Only the message is shown; the form is still created, with whatever parts were
                // set up before the failure.
                MessageBox.Show(e.Message);
            }
        }

        #endregion Main()

        /// <summary>
        /// Makes the electronic spinner mirror the render control's state: when the control is
        /// disabled the spinner is enabled and running, and when the control is enabled again the
        /// spinner stops.
        /// </summary>
        private void XnaControl1_EnabledChanged(object sender, EventArgs e)
        {
            circularProgressItemElectronic.Enabled = !xnaControl1.Enabled;
            circularProgressItemElectronic.IsRunning = !xnaControl1.Enabled;
        }
        #region Company Logo
        /// <summary>
        /// Shows the branding for a partner company chosen by Usuario.Company.
        /// </summary>
        public void setCompany()
        {
            try
            {
                // An empty company name leaves the branding hidden; a null name makes ToLower
                // throw, and the empty catch below swallows it, so nothing is shown either.
                if (Usuario.Company == "") return;
                // The name is lower-cased before matching, so the two keys match however the
                // stored name is capitalized.
                switch (Usuario.Company.ToLower())
                {
                    case "telsaren":
                        {
                            // Each case sets the logo image and three HTML-formatted captions: the
                            // name, the website line and the contact line.
                            pictureBoxCompanyLogo.Image = Resources.telsarenCompany2;
                            buttonItemCompanyName.Text = "<font color='Dimgray'><h5>Northfield Explosives</h5></font>";
                            buttonItemCompanyWeb.Text = "www.partner-one.example <br/><font color = 'Gray'>Visit our website for the latest news.</font><br/>";
                            buttonItemCompanyContact.Text = "Contact Northfield Explosives<br/><font color='Gray'>Let us know if you need help.</font>";
                            break;
                        }
                    case "welnefen":
                        {
                            pictureBoxCompanyLogo.Image = Resources.WELNEFEN_white_small;
                            buttonItemCompanyName.Text = "<font color='Dimgray'><h5>Seismo Partner</h5></font>";
                            buttonItemCompanyWeb.Text = "www.partner-two.example/ <br/><font color = 'Gray'>Visit our website for the latest news.</font><br/>";
                            buttonItemCompanyContact.Text = "Contact Seismo Partner<br/><font color='Gray'>Let us know if you need help.</font>";
                            break;
                        }
                }
                // Runs after the switch whatever the match, so for a company name that matches
                // neither case the four items are made visible with whatever image and text they
                // already had.
                pictureBoxCompanyLogo.Visible = true;
                buttonItemCompanyContact.Visible = true;
                buttonItemCompanyName.Visible = true;
                buttonItemCompanyWeb.Visible = true;
                // Brought to the front so the logo is not hidden behind other controls docked in
                // the same place.
                pictureBoxCompanyLogo.BringToFront();
            }
            catch { }
        }

        private void buttonItemNewInThisVersion_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the news dialog modally with this form as owner; any exception is
                // swallowed, so a failure simply shows nothing.
                NewsInThisVersion n = new NewsInThisVersion();
                n.ShowDialog(this);
            }
            catch { }
        }
        #endregion Company Logo

        #region Verificar Academico
        /// <summary>
        /// Runs academic checks only for university users: the first tick for a user whose
        /// University value is 0 switches the timer off for good.
        /// </summary>
        private void timerVerifyAcademic_Tick(object sender, EventArgs e)
        {
            if (Usuario.University == 0)
            {
                timerVerifyAcademic.Enabled = false;
                return;
            }

            // Each tick creates a fresh BackgroundWorker, so the check itself runs off the UI
            // thread and its completion handler runs once per tick.
            BackgroundWorker backVerifyAcademic = new BackgroundWorker();
            backVerifyAcademic.RunWorkerCompleted += BackVerifyAcademic_RunWorkerCompleted;
            backVerifyAcademic.DoWork += BackVerifyAcademic_DoWork;
            backVerifyAcademic.RunWorkerAsync();
        }
        #endregion Verificar Academico

        #region Enable/Disable


        /// <summary>
        /// Método que desabilita todo e mostra circular
        /// </summary>
        /// <param name="value"></param>
        public void enabledAll(bool value)
        {
            // Passing false disables the ribbon and the render control and shows
            // circularProgressItem1 spinning; passing true reverses all three. Any exception is
            // swallowed, so a partial change can remain.
            try
            {
                setEnableRibbonControl(value);
                xnaControl1.Enabled = value;
                circularProgressItem1.Visible = !value;
                circularProgressItem1.IsRunning = !value;
            }
            catch { }
        }

        /// <summary>
        /// Shows or hides the same spinner that enabledAll uses, without enabling or disabling any
        /// control. Here true means show it, the opposite of enabledAll's value.
        /// </summary>
        public void SetCircularToeBar(bool value)
        {
            circularProgressItem1.Visible = value;
            circularProgressItem1.IsRunning = value;

        }
        #endregion Enable/Disable

        public BenchBottom getBenchBottom()
        {
            return this.BenchBottom;
        }
        /// <summary>
        /// Replaces the stored bench bottom object directly; no copy is made.
        /// </summary>
        public void setBenchBottom(BenchBottom BenchBottom)
        {
            this.BenchBottom = BenchBottom;
        }
        /// <summary>
        /// Lazily creates the triangulation operations object on first request and returns the same
        /// instance after that; setting it to null makes the next call build a new one.
        /// </summary>
        public TriangulationOperations getTriangulationOperations()
        {
            if (TriangulationOperations == null)
                TriangulationOperations = new TriangulationOperations(this);
            return TriangulationOperations;
        }

        public void setTriangulationOperations(TriangulationOperations TriangulationOperations)
        {
            this.TriangulationOperations = TriangulationOperations;
        }

        /// <summary>
        /// Returns the Triangulation object that the constructor creates, unless setTriangulation
        /// has replaced it.
        /// </summary>
        public Class.Triangulation.Triangulation getTriangulation()
        {
            return this.Triangulation;
        }

        public void setTriangulation(Class.Triangulation.Triangulation Triangulation)
        {
            this.Triangulation = Triangulation;
        }

        /// <summary>
        /// Usuario is assigned only by the parameterised constructor; with the parameterless one it
        /// is never assigned here.
        /// </summary>
        public Usuario getUsuario()
        {
            return this.Usuario;
        }
        public Terrain getTerrain()
        {
            return this.Terrain;
        }
        public void setTerrain(Terrain Terrain)
        {
            this.Terrain = Terrain;
        }
        public Configuration getConfiguration()
        {
            return this.Configuration;
        }
        public void setConfiguration(Configuration Configuration)
        {
            this.Configuration = Configuration;
        }
        /// <summary>
        /// Exposes the form's progress bar so other classes can report progress on it.
        /// </summary>
        public ProgressBarItem getProgressBarItem()
        {
            return this.progressBarItem;
        }

        /// <summary>
        /// Returns the render control created at the start of the parameterised constructor; the
        /// parameterless constructor never creates it.
        /// </summary>
        public XNAControl getXNA()
        {
            return xnaControl1;
        }
    }
}
