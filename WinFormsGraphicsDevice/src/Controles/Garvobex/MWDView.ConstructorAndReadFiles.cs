/*
 * Imports MWD log files and keeps the form's hole selection in step with them. Paths picked in a
 * file dialog go into allFiles, a BackgroundWorker reads them in order into resultImport, and the
 * completion handler links each parsed RootMWD log to a quality hole and writes one grid row per
 * file. allFiles, resultImport and the grid rows share the same index i, so rows must exist before
 * the worker finishes. The constructor and HoleSelected both clear and then set MwdSelected flags,
 * so only holes with Garvobex data stay marked. Two small workers look up the detailed MWD point
 * that matches selectionPointCross.
 */
using DevComponents.DotNetBar.Charts;
using System.Windows.Forms;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles.ToolBox;
using WinFormsGraphicsDevice.MWD_api.Data.Import;
using WinFormsGraphicsDevice.MWD_api.Model;
using WinFormsGraphicsDevice.Properties;
using ScottPlot;
using System.Drawing.Imaging;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    public partial class MWDView : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dataGridViewData;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Address;
        private System.Windows.Forms.DataGridViewImageColumn Image;
        private System.Windows.Forms.DataGridViewTextBoxColumn message;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelAverage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxParameters;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelLength;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button3;
        private DevComponents.DotNetBar.Charts.ChartControl chartControl1;
        private System.Windows.Forms.ComboBox comboBoxScale;
        private System.Windows.Forms.Label label7;
        private DevComponents.Editors.DoubleInput doubleInputLower;
        private DevComponents.Editors.DoubleInput doubleInputUpper;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button7;
        private DevComponents.DotNetBar.ButtonX buttonInfo;
        private System.Windows.Forms.Button buttonRemoveOutliers;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.TabPage tabPage4;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton1;
        private DevComponents.Editors.DoubleInput lowestValue;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private DevComponents.Editors.DoubleInput highestValue;
        private DevComponents.Editors.DoubleInput value3;
        private DevComponents.Editors.DoubleInput value2;
        private DevComponents.Editors.DoubleInput value1;
        private System.Windows.Forms.Label unit5;
        private System.Windows.Forms.Label unit4;
        private System.Windows.Forms.Label unit3;
        private System.Windows.Forms.Label unit2;
        private System.Windows.Forms.Label unit1;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton5;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton4;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton3;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton2;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.ComboBox comboBoxParameters2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button buttonGradientOfColors;
        private System.Windows.Forms.Button buttonApplyDefaultColors;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.ComboBox comboBoxPlanes;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress2;
        private System.Windows.Forms.CheckBox checkBoxVerticalPlane1;
        private System.Windows.Forms.CheckBox checkBoxHorizontal;
        private System.Windows.Forms.Label label17;
        public DevComponents.DotNetBar.ButtonX buttonSelectLinePlane;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private System.Windows.Forms.Label label18;
        private DevComponents.Editors.DoubleInput doubleInputPlaneOpacity;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button buttonNextHole;
        private System.Windows.Forms.Button buttonPreviousHole;
        private DevComponents.Editors.IntegerInput integerInputSelectHoles;
        private System.Windows.Forms.Panel panelHidden;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button button10;
        private ScottPlot.FormsPlot chartHist;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxParameters3;
        private System.Windows.Forms.Label label16;
        private DevComponents.Editors.DoubleInput doubleInputNegativeExcess;
        private System.Windows.Forms.CheckBox checkBoxNegativeExcess;
        private DevComponents.Editors.DoubleInput doubleInputExcess;
        private System.Windows.Forms.CheckBox checkBoxExcess;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel5;
        private DevComponents.Editors.DoubleInput seriesWidth;
        private DevComponents.Editors.IntegerInput numberOfBins;
        private System.Windows.Forms.RadioButton histogramSeriesWidth;
        private System.Windows.Forms.RadioButton histogramAutomatic;
        private System.Windows.Forms.RadioButton histogramNumberOfBins;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress3;
        private DevComponents.DotNetBar.ButtonX outliers_info_button;
        private System.Windows.Forms.Label label19;

        /// <summary>
        /// Exposes tabControl1 so outside code can read or switch the form's pages.
        /// </summary>
        public TabControl TabControl { get { return tabControl1; } }
        /// <summary>
        /// Keeps no reference of its own: every access fetches the PlanesCalculation held by the
        /// Main instance.
        /// </summary>
        public PlanesCalculation PlanesCalculation { get { return Main.GetInstance().PlanesCalculation; } }

        /// <summary>
        /// PerformClick runs buttonX1's Click handlers, so this behaves exactly like a user
        /// clicking that button.
        /// </summary>
        public void CreateVerticals()
        {
            buttonX1.PerformClick();
        }

        /// <summary>
        /// One dialog is reused for every import; buttonOk_Click sets its filter and multi-select
        /// on each click.
        /// </summary>
        private OpenFileDialog openFileDialog1 = new OpenFileDialog();

        /// <summary>
        /// Paths of the current import. Entry i matches resultImport[i] and grid row i, and
        /// buttonOk_Click replaces the list with a new one.
        /// </summary>
        private List<string> allFiles = new List<string>();

        /// <summary>
        /// Its DoWork and RunWorkerCompleted handlers are attached in the constructor, before any
        /// import can start.
        /// </summary>
        private BackgroundWorker backgroundReadFiles = new BackgroundWorker();

        /// <summary>
        /// One entry per file in allFiles order: Item1 is the success flag, Item2 the message and
        /// Item3 the parsed object, which should be a RootMWD. Filled on the worker thread.
        /// </summary>
        private List<Tuple<bool, string, object>> resultImport = new List<Tuple<bool, string, object>>();

        /// <summary>
        /// Holes the view works on. The constructor sets it, and HoleSelected replaces or edits it.
        /// </summary>
        private List<Borehole> holes = new List<Borehole>();

        private int lastIndex;

        private List<DetailedParameterAndValues> DetailedParameterAndValues = new List<DetailedParameterAndValues>();
        public List<ParameterAndValues> ParameterAndValuesGeral = new List<ParameterAndValues>();
        /// <summary>
        /// Set by Bgw2_DoWork to the detailed value whose Length and Value both lie within 0.00001
        /// of selectionPointCross, or null when none does.
        /// </summary>
        private DetailedParameterAndValues selectedPointMWD;
        private List<DetailedParameterAndValues> DetailedValuesGeral = new List<DetailedParameterAndValues>();
        private Font fontArial10 = new Font("Arial", 10);
        private Font fontArial8 = new Font("Arial", 8);

        private Pen penBlack1 = new Pen(Color.Black, 1);
        private Pen penBlack2 = new Pen(Color.Black, 2);
        private Pen penRed2 = new Pen(Color.Red, 2);
        private Pen penLightGray2 = new Pen(Color.LightGray, 2);
        private Pen penRedIxlelix1 = new Pen(Color.FromArgb(221, 5, 43), 1);
        private SolidBrush solidColorRedIxlelix = new SolidBrush(Color.FromArgb(100, 221, 5, 43));
        private Graphics g;
        private Color colorRed = Color.Red;
        private Color colorGreen = Color.Green;
        private Color colorRedIxlelix = Color.FromArgb(221, 5, 43);

        private string measureString = "";
        private SizeF stringSize;
        private NGenerics.DataStructures.Mathematical.Matrix m = new NGenerics.DataStructures.Mathematical.Matrix(3, 3);
        private NGenerics.DataStructures.Mathematical.Matrix b = new NGenerics.DataStructures.Mathematical.Matrix(3, 1);
        private NGenerics.DataStructures.Mathematical.Matrix screenPosition1 = new NGenerics.DataStructures.Mathematical.Matrix(3, 1);
        private NGenerics.DataStructures.Mathematical.Matrix screenPosition2 = new NGenerics.DataStructures.Mathematical.Matrix(3, 1);

        private double infLimit, supLimit;

        private double minX, minY, maxX, maxY;
        private double maxLength;
        private double deltaX;
        private double deltaY;

        private PointF realCenter;

        private BackgroundWorker bgw1 = new BackgroundWorker();
        private BackgroundWorker bgw2 = new BackgroundWorker();

        /// <summary>
        /// Item1 is compared with a point's Length and Item2 with its Value when Bgw2_DoWork looks
        /// for the selected point.
        /// </summary>
        private Tuple<double, double> selectionPointCross = new Tuple<double, double>(0, 0);

        /// <summary>
        /// The constructor sets this to the first key of the texture data for the chosen parameter.
        /// </summary>
        public double keyPlane;
        public bool visibleHorizontal;
        public bool visibleVertical1;
        private List<double> yValues = new List<double>();

        public MWDView(List<Borehole> holes)
        {
            // Must come first, because the steps below read tabControl1, comboBoxParameters and
            // comboBoxScale.
            this.InitializeComponent();
            this.holes = holes;

            backgroundReadFiles.RunWorkerCompleted += BackgroundReadFiles_RunWorkerCompleted;
            backgroundReadFiles.DoWork += BackgroundReadFiles_DoWork;

            // Every hole passed in starts unselected. Only the ones with Garvobex data are flagged
            // again further down.
            foreach (var item in holes)
            {
                item.MwdSelected = false;
            }

            // Holes without Garvobex data stay unselected. The tab and plane setup below runs only
            // when at least one of the selected holes also has MWD data.
            if (holes.Any(x => x.GarvobexHoleData != null))
            {
                var currentHoles = holes.Where(x => x.GarvobexHoleData != null).ToList();

                if (currentHoles.Any(x => x.GarvobexHoleData.MWDData != null))
                {
                    tabControl1.SelectedIndex = 1;
                    // Called directly because setting SelectedIndex raises the change event only
                    // when the index really changes. The direct call makes the handler run even if
                    // page 1 was already shown.
                    tabControl1_SelectedIndexChanged(null, null);

                    // The checks run in order and stop at the first false one. ContainsKey runs
                    // before the indexer, so no KeyNotFoundException. Keys.Count > 0 runs before
                    // First(), so no InvalidOperationException on an empty key set.
                    if (PlanesCalculation.GetTextureParameter() != null && comboBoxParameters.Text != "" && PlanesCalculation.texturesData.ContainsKey(comboBoxParameters.Text) && PlanesCalculation.texturesData[comboBoxParameters.Text].Keys.Count > 0)
                    {
                        PlanesCalculation.parameter = comboBoxParameters.Text;
                        keyPlane = PlanesCalculation.texturesData[comboBoxParameters.Text].Keys.First();
                        PlanesCalculation.Status = PlanesCalculation.statusPlanesCalculation.none;
                    }
                }

                // Holes are flagged whenever they have Garvobex data, even when none of them has
                // MWD data.
                foreach (var item in currentHoles)
                {
                    item.MwdSelected = true;
                }
            }

            // Shows the first scale option. This needs comboBoxScale to hold at least one item.
            comboBoxScale.SelectedIndex = 0;

            bgw1.RunWorkerCompleted += Bgw1_RunWorkerCompleted;
            bgw1.DoWork += Bgw1_DoWork;
            bgw2.RunWorkerCompleted += Bgw2_RunWorkerCompleted;
            bgw2.DoWork += Bgw2_DoWork;

            // Puts the terrain configuration into its MWD display state while this form is in use.
            Main.GetInstance().getConfiguration().setStatusTerrain(Configuration.StatusTerrain.MWDDataShow);

            bool undo = false;

            // Walks the XNA control's children from last to first and stops at the first one whose
            // exact type is IRedesControl. A subclass would not match, because GetType is compared
            // with ==.
            for (int i = Main.GetInstance().getXNA().Controls.Count - 1; i >= 0; i--)
            {
                if (Main.GetInstance().getXNA().Controls[i].GetType() == typeof(IRedesControl))
                {
                    (Main.GetInstance().getXNA().Controls[i] as IRedesControl).setSwitchButtonFalse();
                    undo = true;
                    break;
                }
            }

            // Only when no IRedesControl was found are holes selected by the Qual type. The
            // null-conditional call does nothing when the view model is null.
            if (!undo)
            {
                Main.GetInstance().IRedesControlViewModel?.SelectHoleByType(MWD_api.Model.PlanOrQual.Qual);
            }

            tryCalculateSpecificEnergy();
            organizeTextBox();
        }

        /// <summary>
        /// With adding false the selection becomes just this hole. With adding true the hole is
        /// toggled: a listed hole is removed unless it is the only one, and an unlisted hole is
        /// appended. Example: holes {A,B}, HoleSelected(A,true) leaves {B}; HoleSelected(B,true)
        /// then returns with nothing changed; HoleSelected(C) gives {C}.
        /// </summary>
        public void HoleSelected(Borehole hole, bool adding = false)
        {
            bool geral = false;

            // The membership test uses reference equality. The removal below filters by Number, so
            // every listed hole sharing that number is dropped.
            if (holes.Any(x => x == hole) && adding)
            {
                if (holes.Count == 1)
                    return;

                holes = holes.Where(x => x.Number != hole.Number).ToList();
                geral = true;
            }

            // All terrain holes lose their flag first, so only the new selection's Garvobex holes
            // are flagged again below.
            foreach (var item in Main.GetInstance().getTerrain().BoreholesList)
            {
                item.MwdSelected = false;
            }

            // geral is true only after a removal, and then nothing is added back.
            if (!geral)
            {
                if (adding)
                    holes.Add(hole);
                else
                    holes = new List<Borehole> { hole };
            }

            // If no listed hole has Garvobex data, the panel and the combo boxes are left in their
            // previous state.
            if (holes.Any(x => x.GarvobexHoleData != null))
            {
                var currentHoles = holes.Where(x => x.GarvobexHoleData != null).ToList();

                foreach (var item in currentHoles)
                {
                    item.MwdSelected = true;
                }

                tryCalculateSpecificEnergy();

                if (currentHoles.Any(x => x.GarvobexHoleData.MWDData != null))
                {

                    // The panel is shown before the tab and parameter handlers run again for the
                    // new selection.
                    TogglePanel(true);
                    tabControl1_SelectedIndexChanged(null, null);
                    comboBoxParameters_SelectedIndexChanged(null, null);
                }
                else
                {
                    TogglePanel(false);
                }
            }

            organizeTextBox();
        }

        /// <summary>
        /// The eight labels and buttons follow the flag, and label19 shows the opposite state: it
        /// is visible only while panel1 is hidden.
        /// </summary>
        private void TogglePanel(bool visibility)
        {
            this.label3.Visible = visibility;
            this.button1.Visible = visibility;
            this.labelLength.Visible = visibility;
            this.button2.Visible = visibility;
            this.label5.Visible = visibility;
            this.labelValue.Visible = visibility;
            this.label6.Visible = visibility;
            this.labelTime.Visible = visibility;

            if (visibility)
            {
                panel1.Show();
                label19.Visible = false;
            }
            else
            {
                panel1.Hide();
                label19.Visible = true;
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads DetailedValuesGeral there. The 0.00001 tolerance
        /// matches points despite small floating-point differences.
        /// </summary>
        private void Bgw2_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // FirstOrDefault returns the first match or null. If an exception is thrown, the
                // catch keeps selectedPointMWD at its previous value.
                selectedPointMWD = DetailedValuesGeral.FirstOrDefault(x => Math.Abs(x.Length - selectionPointCross.Item1) < 0.00001 && Math.Abs(x.Value - selectionPointCross.Item2) < 0.00001);
            }
            catch
            {

            }
        }

        private void Bgw2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Loops until bgw2 is idle, so this worker finishes only after any running point lookup is
        /// done.
        /// </summary>
        private void Bgw1_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            {

            } while (bgw2.IsBusy);
        }

        private void Bgw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the thread that started bgw1, and starts a new point lookup only if bgw2 is
            // still idle.
            if (!bgw2.IsBusy) bgw2.RunWorkerAsync();
        }

        /// <summary>
        /// While the PlanesCalculation semaphore status is true, the spinner is forced on whatever
        /// the caller passes. Only when it is false does active=false hide it.
        /// </summary>
        public void CircularProgress(bool active)
        {
            if (Main.GetInstance().PlanesCalculation.getSemaphoreStatus())
            {
                active = true;
            }

            circularProgress2.Visible = active;
            circularProgress2.IsRunning = active;
        }
        #region GridDataView

        private void buttonOk_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "MWD Files (*.xml)|*.xml";
            openFileDialog1.Multiselect = true;
            // A running import makes the click do nothing. The current grid and lists are kept,
            // because the worker is still filling resultImport.
            if (backgroundReadFiles.IsBusy) return;
            // The grid and both lists are reset before the dialog opens. A cancelled dialog
            // therefore leaves an empty grid and no pending files.
            dataGridViewData.Rows.Clear();
            allFiles = new List<string>();
            resultImport = new List<Tuple<bool, string, object>>();
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (var item in openFileDialog1.FileNames)
                {
                    try
                    {
                        allFiles.Add(item);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
                // Runs only after OK, so allFiles holds every selected path in dialog order.
                readFiles();
            }
        }

        private void readFiles()
        {
            // With no paths there is nothing to read, and no prompt or worker start happens.
            if (allFiles.Count == 0)
            {
                return;
            }
            if (!backgroundReadFiles.IsBusy)
            {
                // Existing MWD data on any quality hole triggers a prompt. Cancel aborts the
                // import, Yes clears MWDData on every quality hole, and No keeps it, so only holes
                // matched by the new files are overwritten.
                if (Main.GetInstance().IRedesControlViewModel.HolesQuality.Any(x => x.GarvobexHoleData.MWDData != null))
                {
                    // The new TopMost form is the owner, which keeps the message box above other
                    // windows.
                    DialogResult form5 = MessageBox.Show(new System.Windows.Forms.Form { TopMost = true }, "Delete previous information in actual boreholes?", "Message", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                    if (form5 == DialogResult.Cancel)
                    {
                        return;
                    }
                    if (form5 == DialogResult.Yes)
                    {
                        for (int i = 0; i < Main.GetInstance().IRedesControlViewModel.HolesQuality.Count; i++)
                        {
                            Main.GetInstance().IRedesControlViewModel.HolesQuality[i].GarvobexHoleData.MWDData = null;
                        }
                    }
                }

                // Creates one empty row per file. The completion handler writes into these rows by
                // index, so they must exist before the worker starts.
                dataGridViewData.Rows.Add(allFiles.Count);
                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;
                // The grid is disabled while reading and enabled again at the end of the
                // completion handler.
                dataGridViewData.Enabled = false;
                backgroundReadFiles.RunWorkerAsync();
            }
        }

        private void BackgroundReadFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            // Files are read one after another, so resultImport keeps allFiles order. The three
            // items of the reader's tuple are copied into a new tuple.
            allFiles.ForEach(x =>
            {
                var importResult = AReadData.ReadDataFromFile(x);
                resultImport.Add(new Tuple<bool, string, object>(importResult.Item1, importResult.Item2, importResult.Item3));
            });
        }

        /// <summary>
        /// Runs after DoWork ends. It turns each read result into a hole link and a grid row, then
        /// refreshes the selection flags.
        /// </summary>
        private void BackgroundReadFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            for (int i = 0; i < resultImport.Count; i++)
            {
                // A failed read keeps the reader's own message in text. Only successful reads are
                // checked further and may be turned into failures.
                bool success = resultImport[i].Item1;

                string text = resultImport[i].Item2;

                if (success)
                {
                    if (resultImport[i].Item3.GetType() == typeof(RootMWD))
                    {
                        RootMWD RootMWD = (RootMWD)resultImport[i].Item3;

                        // A log is linked to the first quality hole whose Garvobex hole id equals
                        // the log's MWD hole id. The comparison reads GarvobexHoleData on every
                        // quality hole, so each of them is expected to carry one. When two holes
                        // share an id, only the first one gets the data.
                        var hole = Main.GetInstance().IRedesControlViewModel.HolesQuality.FirstOrDefault(x => x.GarvobexHoleData.HoleId == RootMWD.DRMWD.MWDholeId);

                        if (hole == null)
                        {
                            success = false;
                            text = "No hole associated";
                        }
                        else
                        {
                            // The log replaces any MWD data the matched hole held before.
                            hole.GarvobexHoleData.MWDData = RootMWD;

                            var tuple = RootMWD.GetAllParametersAndValues();

                            // Example: hole 12 with label "A3" gives "Number: 12 / A3". With an
                            // empty label it gives "Number: 12".
                            text = "Number: " + hole.Number + (hole.Label != "" ? " / " + hole.Label : "");

                            // When GetAllParametersAndValues reports failure, the hole keeps its
                            // previous parameter list.
                            if (tuple.Item1)
                            {
                                hole.ListGarvobexParameters = tuple.Item3;

                                for (int k = 0; k < hole.ListGarvobexParameters.Count; k++)
                                {
                                    // The value returned by SetHoleGlobalId is written back into
                                    // slot k, so the list holds entries tagged with this hole's
                                    // GlobalId.
                                    hole.ListGarvobexParameters[k] = hole.ListGarvobexParameters[k].SetHoleGlobalId(hole.GlobalId);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when the read succeeded but returned an object that is not a
                        // RootMWD.
                        success = false;
                        text = "File not valid";
                    }
                }

                // Reduces holes to distinct entries by Borehole's equality. It runs once per
                // result, inside the loop.
                holes = holes.Distinct().ToList();

                // Fills row i: path in column 0, ok or delete icon in column 1, message in column
                // 2. This depends on the rows readFiles added.
                dataGridViewData[0, i].Value = allFiles[i];
                dataGridViewData[1, i].Value = success ? Resources.ok : Resources.RadialDelete;
                dataGridViewData[2, i].Value = text;
                dataGridViewData.Rows[i].Height = 30;
            }

            // Called once, after every result has been placed.
            tryCalculateSpecificEnergy();

            circularProgress1.Visible = false;
            circularProgress1.IsRunning = false;
            dataGridViewData.Enabled = true;

            // Selection flags are cleared on every terrain hole first and then set only on the
            // current holes that have Garvobex data. Without the reset, holes from a previous
            // selection would stay highlighted.
            foreach (var item in Main.GetInstance().getTerrain().BoreholesList)
            {
                item.MwdSelected = false;
            }

            foreach (var item in holes.Where(x => x.GarvobexHoleData != null).ToList())
            {
                item.MwdSelected = true;
            }
        }
        #endregion
    }
}
