/*
 * Holds the state and setup of a form that edits one or several boreholes: toggles for what a 3D
 * view shows, unit conversion factors, cached numeric values and the designer controls. The
 * constructor stops early in high-performance mode. Otherwise it picks unit factors and a thread
 * culture from the configuration, normalizes each borehole's drilling, stemming and subdrilling,
 * loads drilling types into a combo box, and starts an XNA view on the first borehole. With one
 * borehole it fills the controls from that hole; with several it switches the controls to a
 * multi-hole layout. Selecting a different borehole snaps the one left behind onto the terrain
 * and, if it moved, recalculates its line and all borehole lines.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Borehole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using MessageBox = System.Windows.Forms.MessageBox;

namespace WinFormsGraphicsDevice.Controles
{

    public partial class BoreholeInfo : Form
    {
        #region intern modules
        /// <summary>
        /// Host window. The BoreholeSelected setter reaches the terrain and its borehole list
        /// through this field, so it must be set before a selection is made; the constructor sets
        /// it, but only after the high-performance check.
        /// </summary>
        public Main Main;
        #endregion


        #region properties

        /// <summary>
        /// Backing field for BoreholeSelected; null until the first assignment, which the setter
        /// treats as having no previous hole.
        /// </summary>
        Borehole.Borehole boreholeSelected;

        public Borehole.Borehole BoreholeSelected
        {
            get { return boreholeSelected; }
            // Leaving a hole re-levels it. For example, a previous hole at Z 100.00 over terrain
            // at 100.50 gets Z 100.50; that 0.5 move is above 0.01, so its line is recomputed,
            // while a 0.005 move would be ignored. The new value is stored first, and any
            // exception after that is swallowed silently, so the new selection always sticks.
            set {


                // -1 means nothing was selected before. A hole whose Number is itself -1 is
                // treated the same way and is never re-levelled when left.
                var previousNumber = boreholeSelected == null ? -1 : boreholeSelected.Number;
                boreholeSelected = value;
                try
                {
                    // Selecting the same hole again does nothing. A null value throws here and is
                    // caught, leaving the field null.
                    if (boreholeSelected.Number != previousNumber && previousNumber != -1)
                    {
                        // The hole is looked up by Number in the terrain's list, and that instance
                        // is the one moved. First throws when no hole matches, which ends the
                        // setter through the catch.
                        var previousHole = Main.getTerrain().BoreholesList.First(x => x.Number == previousNumber);
                       // Only Z is taken from the terrain hit; X and Y of the hole stay as they
                       // were.
                       var terrainPoint= FindAltitud.GetXyzPosition(Main, previousHole.Position);
                        // The position is copied before any change so the size of the move can be
                        // measured below.
                        Vector3 oldposition = new Vector3(previousHole.Position.X, previousHole.Position.Y, previousHole.Position.Z);

                        // When no terrain point is found the position is left unchanged, and the
                        // distance test below then sees no move.
                        if (terrainPoint.founded == true)
                        {
                            previousHole.Position = new Vector3(previousHole.Position.X, previousHole.Position.Y, terrainPoint.position.Z);
                        }
                        
                        // The 0.01 threshold keeps tiny floating differences between the stored Z
                        // and the terrain from triggering a full recalculation.
                        if (Vector3.Distance(oldposition,previousHole.Position)>0.01f)
                        {
                            previousHole.update();
                            // The line number is read from the moved hole, so its neighbours are
                            // recalculated.
                            Borehole.Borehole.calculateAllBurdenSpacing(previousHole.LineNumber);
                            // Line objects are refreshed last, after the hole and the burden and
                            // spacing of its line have been recalculated.
                            LineBorehole.updateAll(Main);
                        }

                        

                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Exposes the backing list itself, so callers can change its contents directly. Assigning
        /// a new list replaces the reference, and anyone still holding the old list no longer sees
        /// the form's changes.
        /// </summary>
        public List<Line> SelectedLines
        {
            get
            {
                return selectedLines;
            }

            set
            {
                selectedLines = value;
            }
        }

        #endregion

        #region private variables
        /// <summary>
        /// The boreholes being edited. The constructor stores the caller's list reference and edits
        /// its elements in place. One element selects single-hole mode; more than one selects
        /// multi-hole mode.
        /// </summary>
        public List<Borehole.Borehole> boreholes = new List<Borehole.Borehole>();
        /// <summary>
        /// if are changing the user interface
        /// </summary>
        bool controlDataGridChanges = true;

        /// <summary>
        /// show or hide boreholes in Xna
        /// </summary>
        public bool showBoreholes = true;

        /// <summary>
        /// show or hide terrain in Xna
        /// </summary>
        public bool showTerrain = true;

        /// <summary>
        /// show or hide crest in Xna
        /// </summary>
        public bool showCrest = true;

        /// <summary>
        /// show or hide critical burden in Xna
        /// </summary>
        public bool showCriticalBurden = true;

        /// <summary>
        /// show or hide offset in Xna
        /// </summary>
        public bool showOffset = true;

        /// <summary>
        /// show or hide bench bottom in Xna
        /// </summary>
        public bool showBenchBottom = true;

        /// <summary>
        /// show or hide hole bottom in Xna
        /// </summary>
        public bool showHoleBottom = true;

        /// <summary>
        /// show or hide hole in Xna
        /// </summary>
        public bool showHole = true;

        /// <summary>
        /// show or hide boretrack in Xna
        /// </summary>
        public bool showBoretrack = true;

        /// <summary>
        /// show or hide water column in Xna
        /// </summary>
        public bool showWaterColumn = true;
        /// <summary>
        /// show or hide multi layers
        /// </summary>
        public bool showLayers = true;

        /// <summary>
        /// show or hide graph in Xna
        /// </summary>
        public bool showGraph;

        /// <summary>
        /// show or hide row and colum numbers in Xna
        /// </summary>
        public bool showRows;

        /// <summary>
        /// show or hide critical Zone in Xna
        /// </summary>
        public bool showCriticalZone;

        bool avoidChangeStemmingType = true;

        /// <summary>
        /// to close form or hide form?
        /// </summary>
        private bool blnClose = true;

        /// <summary>
        /// show or hide critical strait
        /// </summary>
        public bool showCriticalStrait;
        private bool controlSplit;
        private List<Line> selectedLines = new List<Line>();
        bool canChange = false;

        /// <summary>
        /// if changing crest
        /// </summary>
        public bool changingCrest = true;

        /// <summary>
        /// same as property with number
        /// </summary>
        float numericSubdrillingFloat;

        /// <summary>
        /// same as property with number
        /// </summary>
        float numericInclinationFloat;

        /// <summary>
        /// same as property with number
        /// </summary>
        float numericAzimuthFloat;

        /// <summary>
        /// same as property with number
        /// </summary>
        float numericDiameterFloat;

        /// <summary>
        /// same as property with number
        /// </summary>
        float numericBenchBottomFloat;

        /// <summary>
        /// same as property with number
        /// </summary>
        float numericLengthFloat;

        /// <summary>
        /// same as property with number
        /// </summary>
        float numericStemmingFloat;
        /// <summary>
        /// Cached value for the water column, kept in the same way as the other numeric*Float
        /// fields.
        /// </summary>
        float numericWaterColumnFloat;

        float numericStemmingPorcentagem;


        /// <summary>
        /// Boolean that checks if the unit is in metric 
        /// </summary>
        private bool isMetric = true;

        private string textLabel = "";
        private string textLabel2 = "";
        private string textComment = "";


        List<ChargeRule> tempChargeRule = new List<ChargeRule>();
        List<ExtraDetonator> extraDetonators = new List<ExtraDetonator>();

        #endregion

        #region fabric
        private BackgroundWorker BackgroundWorkerApply;
        #endregion

        #region file types
        /// <summary>
        /// Drilling types read from the database. The constructor adds their names to comboBoxDrill
        /// in list order, so item i in the combo box names allDrillings[i] as long as nothing
        /// reorders the items.
        /// </summary>
        List<Drilling> allDrillings = new List<Drilling>();
        #endregion

        #region attributes


        /// <summary>
        /// Display factors: 1 m is about 3.281 ft, 1 kg about 2.205 lb, and 1 m³ about 1.308 yd³.
        /// The constructor sets all three to 1 when the configuration is metric, so multiplying by
        /// them leaves metric values unchanged. For example, 10 m shows as 32.81 in imperial mode
        /// and as 10 in metric mode.
        /// </summary>
        public decimal meter2feet = (decimal)3.281;
        public decimal kilo2pound = (decimal)2.205;
        public double metroCubico2Yd3 = 1.308;


        /// <summary>
        /// A separate, more precise factor used for coordinates. It is reset to 1 unless
        /// ShowCoordinatesInFeet is on, and it does not depend on IsMetric, so coordinates and
        /// other values can be in different units.
        /// </summary>
        private decimal transformToFeet =(decimal)3.28084;

        public List<InputedChargeAuxiliar> InputedChargeList = new List<InputedChargeAuxiliar>();

        #endregion


        /// <summary>
        /// All work runs inside one try whose catch is empty. A failure part way through leaves the
        /// form partly built with no message. For example, an empty borehole list throws at
        /// boreholes[0].
        /// </summary>
        public BoreholeInfo(Main Main, List<Borehole.Borehole> boreholes)
        {
            try
            {
                // In high-performance mode a warning is shown and the form is closed and disposed,
                // and the constructor stops there.
                if (Main.HighPerformance)
                {
                    // A new TopMost form is passed as the owner so the warning appears above other
                    // windows.
                    MessageBox.Show(new Form { TopMost = true }, "Not available on high-performance mode!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                    Dispose();
                    return;
                }

                // In metric mode the factors become 1 and isMetric keeps its default of true. In
                // imperial mode the factors keep their conversion values and isMetric is cleared.
                if (Main.getConfiguration().IsMetric)
                {
                    meter2feet = 1;
                    kilo2pound = 1;
                    metroCubico2Yd3 = 1;
                }
                else
                {
                    isMetric = false;
                }

                if (!Main.getConfiguration().ShowCoordinatesInFeet)
                {
                    transformToFeet = 1;
                }

                #region construct

                // The fields are assigned only after the high-performance check, so a form closed
                // by that check has Main and boreholes unset.
                this.Main = Main;
                this.boreholes = boreholes;
                // Default culture. It is replaced by the stored actualLanguage value when that
                // entry exists and is not empty; a database failure leaves the default in place.
                var culture = "en-US";

                try
                {
                    var allConfigs = Class.Database.DatabaseExtraction.getAllConfigurations();
                    if (allConfigs.Any(x => x.configName == "actualLanguage"))
                    {
                        var actualLanguage = allConfigs.First(x => x.configName == "actualLanguage").stringValue;
                        if (actualLanguage != "")
                            culture = actualLanguage;
                    }
                }
                catch
                {
                }


                // The decimal separator is forced to '.' whatever the language, so a value prints
                // as 0.115 rather than 0,115 under a comma culture. Both cultures are set on the
                // current thread, which affects every form on that thread, and they are set before
                // InitializeComponent so the designer code runs under them.
                var ci = System.Globalization.CultureInfo.CreateSpecificCulture(culture);
                ci.NumberFormat.NumberDecimalSeparator = ".";
                System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                InitializeComponent();
                
                // The handler is attached after InitializeComponent because the grid exists only
                // from that point on.
                dataGridViewExplosives.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);

                for (var i = 0; i < this.boreholes.Count; i++)
                {
                    // A hole with an unnamed drilling gets one built from its diameter times 1000,
                    // rounded. For example, a diameter of 0.115 gives 115 for Diameter and "115"
                    // for Name, with a price of 0.
                    if (this.boreholes[i].Drilling.Name == "")
                        this.boreholes[i].Drilling = new Drilling
                        {
                            Diameter = (int)(Math.Round(this.boreholes[i].Diameter * 1000, 0)),
                            Name = Math.Round(this.boreholes[i].Diameter * 1000, 0).ToString(),
                            Price = 0
                        };

                    // Negative stemming and subdrilling are clamped to 0 on the shared borehole
                    // objects, so the clamped values stay after this form closes.
                    if (this.boreholes[i].Stemming < 0)
                        this.boreholes[i].Stemming = 0;

                    if (this.boreholes[i].Subdrilling < 0)
                        this.boreholes[i].Subdrilling = 0;
                }


                allDrillings = Class.Database.DatabaseExtraction.getDrillingFromDB(Main);

                for (var i = 0; i < allDrillings.Count; i++)
                {
                    // The combo box is filled in the same order as allDrillings, which keeps item
                    // indices and list indices aligned.
                    comboBoxDrill.Items.Add(allDrillings[i].Name);
                }

                //agregar o XNA ao painel
                xnaBoreholeInfo1 = new XNABoreholeInfo();
                panel6.Controls.Add(xnaBoreholeInfo1);
                xnaBoreholeInfo1.Dock = DockStyle.Fill;
                // The 3D view is started with the first borehole as its focus and the terrain's
                // complete borehole list.
                xnaBoreholeInfo1.start(this, Main, boreholes[0], Main.getTerrain().BoreholesList);

                // Single-hole mode loads the controls from that hole and then computes its
                // critical burden. Multi-hole mode rearranges the controls instead.
                if (boreholes.Count == 1)
                {
                    //definir controles
                    mount(boreholes[0]);


                    boreholes[0].calculateCriticalBurden();
                }
                else
                {
                    //remover controles
                    for (var i = 0; i < tabPage1.Controls.Count; i++)
                    {
                        if (tabPage1.Controls[i].Tag != null)
                        {
                            try
                            {
                                // Controls tagged "onlyMulti" are made visible. The cast assumes
                                // each one is a Label; any other control type throws here, and the
                                // inner catch skips that control.
                                if (Convert.ToString(tabPage1.Controls[i].Tag) == "onlyMulti")
                                {
                                    ((Label)tabPage1.Controls[i]).Visible = true;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }


                    // These per-hole value fields are hidden in multi-hole mode, and the
                    // checkboxes cbPorcentagem2 and cbStemmingType are shown instead.
                    numerictoeburden.Visible = false;
                    numerictoeSpacing.Visible = false;
                    numericCriticalBurden.Visible = false;
                    numericcriticalspacing.Visible = false;
                    numericaverageburden.Visible = false;
                    numericaveragespacing.Visible = false;
                    numericbenchheight.Visible = false;
                    cbPorcentagem2.Visible = true;
                    // In multi-hole mode the stemming type is fixed to the first entry and cannot
                    // be edited.
                    comboBoxStemmingType.SelectedIndex = 0;
                    comboBoxStemmingType.Enabled = false;
                    cbStemmingType.Visible = true;
                }
                #endregion
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// A form closed and disposed by the constructor (high-performance mode) ignores Show, so
        /// callers that go on to show it do not throw.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (!IsDisposed)
                base.SetVisibleCore(value);
        }

        #region designer controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButtonCritical;
        private System.Windows.Forms.RadioButton radioButtonStrait;
        private System.Windows.Forms.Button buttonBoreholeNumberRight;
        private System.Windows.Forms.Button buttonboreholenumberleft;
        private System.Windows.Forms.Button buttonRowRight;
        private System.Windows.Forms.Button buttonRowLeft;
        private System.Windows.Forms.TextBox rownumber;
        private System.Windows.Forms.TextBox boreholenumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        /// <summary>
        /// In multi-hole mode the constructor makes this page's "onlyMulti" controls visible.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPageCharge;
        private System.Windows.Forms.TabPage tabPageTiming;
        private System.Windows.Forms.NumericUpDown numericaveragespacing;
        private System.Windows.Forms.NumericUpDown numericaverageburden;
        private System.Windows.Forms.NumericUpDown numericazimuth;
        private System.Windows.Forms.NumericUpDown numericcriticalspacing;
        private System.Windows.Forms.NumericUpDown numericInclination;
        private System.Windows.Forms.NumericUpDown numericCriticalBurden;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericSubdrilling;
        private System.Windows.Forms.NumericUpDown numerictoeSpacing;
        private System.Windows.Forms.NumericUpDown numericStemming;
        private System.Windows.Forms.NumericUpDown numerictoeburden;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericLength;
        private System.Windows.Forms.NumericUpDown numericCrestSpacing;
        private System.Windows.Forms.NumericUpDown numericbenchheight;
        private System.Windows.Forms.NumericUpDown numericCrestBurden;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericDiameter;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox cbView;
        private System.Windows.Forms.NumericUpDown numericview;
        private System.Windows.Forms.NumericUpDown numericBenchBottom;
        private System.Windows.Forms.NumericUpDown numericz1;
        private System.Windows.Forms.NumericUpDown numerictollerance;
        private System.Windows.Forms.NumericUpDown numericUtmY;
        private System.Windows.Forms.NumericUpDown numericidealburden;
        private System.Windows.Forms.NumericUpDown numericUtmX;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox cbStemming;
        private System.Windows.Forms.CheckBox cbAzimuth;
        private System.Windows.Forms.CheckBox cbSubdrilling;
        private System.Windows.Forms.CheckBox cbLength;
        private System.Windows.Forms.CheckBox cbInclination;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Hosts the XNA view. The constructor creates that view in code and docks it to fill this
        /// panel.
        /// </summary>
        private System.Windows.Forms.Panel panel6;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.Node nodeBorehole;
        private DevComponents.AdvTree.Node nodeTerrain;
        private DevComponents.AdvTree.Node nodeCrest;
        private DevComponents.AdvTree.Node nodeCylinder;
        private DevComponents.AdvTree.Node nodeCriticalBurden;
        private DevComponents.AdvTree.Node nodeShhowOffset;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Timer timer2;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private DevComponents.DotNetBar.ButtonItem buttonItem4;
        private DevComponents.AdvTree.Node nodeBenchBottom;
        private System.Windows.Forms.Timer timer3;
        private DevComponents.AdvTree.Node nodeRows;
        private System.Windows.Forms.Button buttonClose;
        private DevComponents.AdvTree.Node nodeBenchLevel;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.CheckBox cbBenchBottom;
        private DevComponents.DotNetBar.ButtonX buttonAdjustAzimuth;
        private DevComponents.DotNetBar.ButtonX buttonAdjustButtom;
        private System.Windows.Forms.Panel panelBorehole;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.NumericUpDown numericUpDownQtyCharge;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        /// <summary>
        /// The constructor subscribes dataGridView1_EditingControlShowing to this grid's
        /// EditingControlShowing event.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewExplosives;
        private DevComponents.DotNetBar.ButtonX buttonSaveChargeRule;
        private System.Windows.Forms.Label labelPowderFactor;
        private System.Windows.Forms.Label labelHoleVolume;
        private System.Windows.Forms.Label labelTotalCharge;
        private DevComponents.DotNetBar.ButtonX buttonApplySelectedBorehole;
        private DevComponents.DotNetBar.ButtonItem buttonItemApplyChargeAllHoles;
        private DevComponents.DotNetBar.ButtonItem buttonItemApplyChargeProduction;
        private DevComponents.DotNetBar.ButtonItem buttonItemApplyChargeBuffer;
        private DevComponents.DotNetBar.ButtonItem buttonItemApplyChargeContour;
        private DevComponents.DotNetBar.ButtonItem buttonItemApplyChargeGhost;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.DataGridView dataGridViewTiming;
        private System.Windows.Forms.Panel panelTiming;
        private System.Windows.Forms.Button buttonApplyTiming;
        private DevComponents.DotNetBar.Controls.WarningBox warningBox1;
        private DevComponents.DotNetBar.Controls.WarningBox warningBox2;
        private System.Windows.Forms.Panel panelWarning;
        private System.Windows.Forms.Timer timerWheelUpdateDatabase;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button buttonApplyLabel;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox textBoxLabel;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label5;
        private DevComponents.AdvTree.Node nodeShowHole;
        private DevComponents.AdvTree.Node nodeShowBoretrack;
        private System.Windows.Forms.Panel panelRuler;
        private System.Windows.Forms.NumericUpDown numericWaterColumn;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.CheckBox cbWaterColumn;
        private DevComponents.AdvTree.Node nodeWaterColumn;
        private System.Windows.Forms.CheckBox cbHoleDiameter;
        private System.Windows.Forms.CheckBox cbPorcentagem;
        private System.Windows.Forms.NumericUpDown numericPorcentagem;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.NumericUpDown numericUpDownPackingFactor;
        private System.Windows.Forms.CheckBox CBIdealBurden;
        private System.Windows.Forms.CheckBox CBInterval;
        private System.Windows.Forms.CheckBox CBTolerance;
        private System.Windows.Forms.Timer timerUpdateDataGrid;
        private System.Windows.Forms.CheckBox checkBoxGraph;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DevComponents.DotNetBar.ButtonX buttonDeleteExtraDetonators;
        private DevComponents.DotNetBar.ButtonX buttonAddExtraDetonators;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Filled by the constructor with the names of allDrillings, in list order.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxDrill;
        private System.Windows.Forms.Label labelDiameter;
        private DevComponents.DotNetBar.ButtonX buttonAutoPacking;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label36;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private System.Windows.Forms.ComboBox comboBoxConfiguration;
        private System.Windows.Forms.CheckBox checkBoxPacking;
        private System.Windows.Forms.Label labelInputedCharge;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.CheckBox checkBoxInputedCharge;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.CheckBox cbTypeOfHole;
        private System.Windows.Forms.ComboBox comboBoxTypeOfHole;
        private DevComponents.AdvTree.Node node1;
        private System.Windows.Forms.ComboBox comboBoxLayers;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.CheckBox cBoxLabel;
        private DevComponents.DotNetBar.ButtonX buttonEditTimes;
        private System.Windows.Forms.CheckBox checkBoxCalculateBurden;
        private System.Windows.Forms.CheckBox cbComments;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripExplosiveOptions;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPlus1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMinus1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPlus01;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMinus01;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Timer timerAfterBurden;
        private DevComponents.DotNetBar.ButtonX buttonX4;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.ComboBox comboBoxSetOfLayers;
        private System.Windows.Forms.CheckBox checkBoxLayerFrom;
        private System.Windows.Forms.ComboBox comboBoxSetOfLayers2;
        private System.Windows.Forms.CheckBox checkBoxLayerTo;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.NumericUpDown numericUpDownOffSetLayers;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.CheckBox checkBoxQuantityElements;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, then started with this
        /// form, Main, the first borehole and the terrain's borehole list.
        /// </summary>
        private XNABoreholeInfo xnaBoreholeInfo1;
        private DevComponents.Editors.DoubleInput doubleInputStemmingPercente;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.CheckBox cbPorcentagem2;
        /// <summary>
        /// Multi-hole mode sets this combo box to index 0 and disables it.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxStemmingType;
        private System.Windows.Forms.CheckBox cbStemmingType;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox textBoxGeometryLabel;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox textBoxLabel2;
        private System.Windows.Forms.CheckBox cBoxLabel2;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Button buttonInputedChargeDetails;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nr;
        private System.Windows.Forms.DataGridViewTextBoxColumn Explosive;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUnidade;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Metric;
        #endregion
    }
}
