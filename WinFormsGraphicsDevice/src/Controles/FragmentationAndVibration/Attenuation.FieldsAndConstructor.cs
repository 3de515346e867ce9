/*
 * Holds the state and setup of the attenuation user control: regression coefficients, imported
 * vibration records, map layers for isolines, zones, structures and blasts, and display settings
 * for the charts and map. The constructor stores the owning Main, builds the controls, shows the
 * wait panel and wires events. The Zone, StepIsolines and TimeWindowString setters push real
 * changes to the Mapa held in Map, so Map must be assigned before any of them gets a new value.
 * setButtonsEnabled turns the four component charts on or off from a list of flags.
 */
using Calvobex.GoogleMap.Events;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Topograph;
using WinFormsGraphicsDevice.Controles.Import.Vibration;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    public partial class Attenuation : UserControl
    {
        #region Variaveis_internas

        public MapMouseEventArgs positionToUpdateBlast;
        public Main Main;
        public WinFormsGraphicsDevice.Class.Topograph.ConvertBetweenUTMandLatLong.Hemisphere hemi; //flags for have point in northern or southern hemisphere
        public bool isLog;
        public Microsoft.Xna.Framework.Vector3 tReg; //Regression coefficients
        public Microsoft.Xna.Framework.Vector3 lReg;
        public Microsoft.Xna.Framework.Vector3 vReg;
        public Microsoft.Xna.Framework.Vector3 sReg;
        public bool selectedMarker;
        public Point myClickPosition;
        private bool avoidStartAll;
        private BackgroundWorker BackgroundStartAll;
        private bool setZoomAux;
        private bool setCenterAux;
        #endregion Variaveis_internas

        private System.ComponentModel.IContainer components;
        public DataGridView dataGridViewMain;
        private DataGridViewCheckBoxColumn Column1;
        private DataGridViewTextBoxColumn PPV;
        private DataGridViewTextBoxColumn Distance;
        private DataGridViewTextBoxColumn Charge;
        public Panel panel1;
        private Chart chartSum;
        private Chart chartLong;
        private Chart chartVert;
        private Chart chartTran;
        private Chart chartMain;
        private Timer timerRefresh;
        public Label labelToolTip;
        public Label labelCenter;
        private ContextMenuStrip contextMenuStripMap;
        private ToolStripMenuItem moveToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        public PanelEx panelWait;
        public ContextMenuStrip contextMenuStripStructure;
        private ToolStripMenuItem deleteToolStripMenuItem;
        public ToolStripMenuItem editToolStripMenuItem;
        private ButtonX buttonX4;
        private ButtonX buttonX3;
        private ButtonX buttonX2;
        private ButtonX buttonX1;
        public ContextMenuStrip contextMenuStripMoveBlast;
        private ToolStripMenuItem moveBlastToolStripMenuItem;
        public ToolTip toolTipMap;

        public PpvClass myPpvMouseMove = new PpvClass();

        public bool isEditingStructures = false;
        public List<VibrationInfo> listVibrationInfo = new List<VibrationInfo>();
        /// <summary>
        /// The text and numeric forms of three settings start out matching: 90% with 0.9, 8 ms with
        /// 8 and 100 m with 100.
        /// </summary>
        public string confidenceLevelString = "90%";
        public double confidenceLevel = 0.9;
        public Attenuation(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            // The wait panel is shown above the other controls as soon as the control is built.
            panelWait.Visible = true;
            panelWait.BringToFront();
            // Events are attached only after InitializeComponent, because the handlers need the
            // controls it creates.
            associateEvents();
        }

        public List<WinFormsGraphicsDevice.Controles.Import.Vibration.VibrationInfo> ListVibrationInfo { get => listVibrationInfo; set => listVibrationInfo = value; }

        public List<int> indexOutlaiers = new List<int>();
        private int zone=29;
        public bool calculateCenter = true;
        public double timeWindow = 8;
        private string timeWindowString = "8 ms";

        /// <summary>
        /// Starts with mic 0 and an empty borehole list rather than null, so code reading boreholes
        /// can iterate at once.
        /// </summary>
        public MicOptions ppv = new MicOptions() { mic = 0, boreholes = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole>() };
        public int selectedChart = 1;
        private double stepIsolines = 100;
        public string StepIsolinesString = "100 m";

        public List<Structure> structureToBeAdd = new List<Structure>();
        public List<Structure> allStructures = new List<Structure>();

        private WinFormsGraphicsDevice.Class.Topograph.ConvertBetweenUTMandLatLong convert = new WinFormsGraphicsDevice.Class.Topograph.ConvertBetweenUTMandLatLong();
        public List<polylineAndId> isolineLayer = new List<polylineAndId>();
        public List<polylineAndId> chargeLimitLayer = new List<polylineAndId>();

        public List<polylineAndId> allowedBlastZoneLayer = new List<polylineAndId>();
        public List<polylineAndId> clearenceZoneLayer = new List<polylineAndId>();
        public List<polylineAndId> clearenceZoneLayerEquipment = new List<polylineAndId>();
        public List<polylineAndId> clearenceZoneLayer2 = new List<polylineAndId>();
        public List<polylineAndId> clearenceZoneLayerEquipment2 = new List<polylineAndId>();
        public List<markerAndId> structureLayer = new List<markerAndId>();
        public List<markerAndId> blastLayer = new List<markerAndId>();
        public List<markerAndId> tempStructureLayer = new List<markerAndId>();
        public bool isChargingAttenuationComboBox = false;
        private string StrutureSelected = "";

        public int Zone
        {
            get
            {
                return zone;
            }
            set
            {
                // The map is reloaded only for a real change with a terrain loaded; for example 29
                // to 30 clears the terrain's CenterOfBlast and sets calculateCenter so the center
                // is worked out again, while 29 to 29 or a missing terrain just stores the value.
                if (zone != value && Main.getTerrain() != null)
                {
                    zone = value;
                    Main.getTerrain().CenterOfBlast = new List<double>();
                    calculateCenter = true;
                    Map.UpdateData(true, true);
                }
                // Set before the reload as well, so Map.UpdateData sees the new zone through
                // this property.
                zone = value;
            }
        }
        public WinFormsGraphicsDevice.Class.Topograph.ConvertBetweenUTMandLatLong Convert { get => convert; set => convert = value; }
        public Mapa Map { get => map; set => map = value; }

        public double StepIsolines
        {
            get
            {
                return stepIsolines;
            }
            set
            {
                // Changes under 0.001 are treated as equal: 100 to 100.0005 is stored without
                // recalculating isolines, while 100 to 50 recalculates them at the new step.
                if (Math.Abs(stepIsolines - value) >= .001)
                {
                    stepIsolines = value;
                    Map.calculatePPVIsolines();
                }
                else
                    stepIsolines = value;

            }
        }
        public string TimeWindowString
        {
            get
            {
                return timeWindowString;
            }
            set
            {
                // The comparison is taken before the assignment so the reload only runs when the
                // text really changes. This setter stores only the string; the numeric timeWindow
                // field is not touched here.
                bool changed = timeWindowString != value;
                timeWindowString = value;
                if (changed)
                    Map.UpdateData(true, false);
            }
        }
        /// <summary>
        /// Backing field for Map; it stays null until a Mapa is assigned through the property.
        /// </summary>
        private Mapa map;

        /// <summary>
        /// Flags map by position: index 0 to the transverse chart, 1 to vertical, 2 to longitudinal
        /// and 3 to the sum chart.
        /// </summary>
        public void setButtonsEnabled(List<bool> isEnabled)
        {
            try
            {
                chartTran.Enabled = isEnabled[0];
                chartVert.Enabled = isEnabled[1];
                chartLong.Enabled = isEnabled[2];
                chartSum.Enabled = isEnabled[3];
            }
            catch { }

        }
    }
}
