/*
 * Prefills the geometry inputs from the mean of the given holes. On Calculate, it builds a fresh
 * fragmentation model from the current input values and asks it for a granulometry at each of the
 * two stemming lengths for every listed explosive. The resulting rows are bound to the grid, and
 * any exception raised along the way is shown as a message instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Controles.Garvobex.StemmingControlClass;
using Borehole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    /// <summary>
    /// Stemming analysis: with the blast geometry (taken as the mean of the given holes, or
    /// typed) and a fragmentation model (Kuz-Ram or KCO), gives for each explosive the fragment
    /// size passing the chosen percentage with two stemming lengths, one row per explosive
    /// (FragmentationStemmingAnalysis).
    /// </summary>
    public class StemmingControl : Form
    {
        private List<Borehole> holes;
        private ComboBox comboBoxModel;
        private DevComponents.Editors.DoubleInput benchHeight, rockFactor, drillingError, burden, spacing, subdrilling,
            drillingDiameter, numberOfHoles, passing, stemming1, stemming2;
        private DataGridView dataGridView;
        private Button buttonCalculate;
        private Button buttonClose;

        public StemmingControl(List<Borehole> holes)
        {
            this.holes = holes;
            InitializeComponent();
            // A null or empty list keeps the defaults given in InitializeComponent.
            if (holes != null && holes.Count > 0)
            {
                subdrilling.Value = holes.Average(x => x.Subdrilling);
                // Bench height is the mean of length minus subdrilling. Like burden and spacing,
                // it is raised to at least 0.1, the inputs' lowest allowed value. For example,
                // lengths 12 and 11 with subdrilling 1 give 10.5.
                benchHeight.Value = Math.Max(0.1, holes.Average(x => x.Length - x.Subdrilling));
                burden.Value = Math.Max(0.1, holes.Average(x => x.Burden));
                spacing.Value = Math.Max(0.1, holes.Average(x => x.Spacing));
                // Hole diameters are multiplied by 1000 for the millimetre input, so 0.089 becomes
                // 89, and the result is kept at 1 or more.
                drillingDiameter.Value = Math.Max(1, holes.Average(x => x.Diameter) * 1000);
                numberOfHoles.Value = holes.Count;
                stemming1.Value = holes.Average(x => x.Stemming);
                // The second stemming is the first plus 0.5, so a mean stemming of 2 gives 2.5.
                stemming2.Value = stemming1.Value + 0.5;
            }
        }

        /// <summary>
        /// Index 1 selects KCO, and any other index selects Kuz-Ram. The setters are chained on the
        /// returned model, and Audit is called last, after every value is set.
        /// </summary>
        private FramentationModel getModel()
        {
            FramentationModel model = comboBoxModel.SelectedIndex == 1 ? new FragmentationModelKCO() : new FragmentationModelKuzRam();
            return model.SetBenchHeight(benchHeight.Value).SetRockFactor(rockFactor.Value).SetDrillingError(drillingError.Value)
                .SetBurden(burden.Value).SetSpacing(spacing.Value).SetSubdrilling(subdrilling.Value)
                .SetDrillingDiameter(drillingDiameter.Value).SetNumberOfHoles(numberOfHoles.Value).SetPassing(passing.Value).Audit();
        }

        /// <summary>One row per explosive (boosters and the deck left out).</summary>
        public List<FragmentationStemmingAnalysis> Calculate()
        {
            // A new model is built on each call, so input edits made since the last calculation
            // take effect.
            FramentationModel model = getModel();
            List<FragmentationStemmingAnalysis> rows = new List<FragmentationStemmingAnalysis>();
            foreach (Explosives e in Main.GetInstance().AllExplosives.Where(x => x.ExplosiveName != "DECK" && x.TypeExplosive != Explosives.typeOfExplosive.booster))
            {
                // Both results use the same model and explosive and differ only in the stemming
                // passed. Each is rounded to two decimals.
                rows.Add(new FragmentationStemmingAnalysis
                {
                    Name = e.ExplosiveName,
                    Rws = e.Rws,
                    Density = e.Density,
                    Stemming1 = stemming1.Value,
                    Granulometry1 = Math.Round(model.GetGranulometry(e, stemming1.Value), 2),
                    Stemming2 = stemming2.Value,
                    Granulometry2 = Math.Round(model.GetGranulometry(e, stemming2.Value), 2),
                });
            }
            return rows;
        }

        private void buttonCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid generates its columns from the list's element type. A failed
                // calculation leaves the previous result on screen.
                dataGridView.DataSource = Calculate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Places a label at x 12 and an input at x 150, 26 pixels lower per row, so row 10 puts
        /// the input at y 302. The range is set before the value. The input is returned so the
        /// caller can keep it in a field.
        /// </summary>
        private DevComponents.Editors.DoubleInput addInput(string text, int row, double value, double min, double max)
        {
            Label label = new Label { AutoSize = true, Location = new System.Drawing.Point(12, 45 + row * 26), Text = text };
            DevComponents.Editors.DoubleInput input = new DevComponents.Editors.DoubleInput
            {
                Location = new System.Drawing.Point(150, 42 + row * 26), Size = new Size(90, 20), MinValue = min, MaxValue = max
            };
            input.Value = value;
            this.Controls.Add(label);
            this.Controls.Add(input);
            return input;
        }

        /// <summary>
        /// The model list starts on Kuz-Ram. Enter runs Calculate through AcceptButton, and Escape
        /// closes the form through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxModel = new ComboBox();
            this.dataGridView = new DataGridView();
            this.buttonCalculate = new Button();
            this.buttonClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.Controls.Add(new Label { AutoSize = true, Location = new System.Drawing.Point(12, 15), Text = "Model:" });
            this.comboBoxModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxModel.Items.AddRange(new object[] { "Kuz-Ram", "KCO" });
            this.comboBoxModel.Location = new System.Drawing.Point(150, 12);
            this.comboBoxModel.Name = "comboBoxModel";
            this.comboBoxModel.Size = new Size(90, 21);
            this.comboBoxModel.SelectedIndex = 0;
            this.Controls.Add(this.comboBoxModel);
            this.benchHeight = addInput("Bench height (m):", 0, 10, 0.1, 1000);
            this.subdrilling = addInput("Subdrilling (m):", 1, 1, 0, 100);
            this.burden = addInput("Burden (m):", 2, 3, 0.1, 100);
            this.spacing = addInput("Spacing (m):", 3, 3.5, 0.1, 100);
            this.drillingDiameter = addInput("Hole diameter (mm):", 4, 89, 1, 2000);
            this.drillingError = addInput("Drilling error (m):", 5, 0.1, 0, 10);
            this.rockFactor = addInput("Rock factor:", 6, 7, 0.1, 100);
            this.numberOfHoles = addInput("Number of holes:", 7, 10, 1, 100000);
            this.passing = addInput("Passing (%):", 8, 50, 1, 100);
            this.stemming1 = addInput("Stemming 1 (m):", 9, 2.5, 0, 100);
            this.stemming2 = addInput("Stemming 2 (m):", 10, 3, 0, 100);
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Location = new System.Drawing.Point(255, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(520, 330);
            this.buttonCalculate.Location = new System.Drawing.Point(12, 340);
            this.buttonCalculate.Name = "buttonCalculate";
            this.buttonCalculate.Size = new Size(228, 26);
            this.buttonCalculate.Text = "Calculate";
            this.buttonCalculate.Click += new EventHandler(this.buttonCalculate_Click);
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.Location = new System.Drawing.Point(690, 350);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(85, 26);
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.AcceptButton = this.buttonCalculate;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(787, 388);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonCalculate);
            this.Controls.Add(this.buttonClose);
            this.Name = "StemmingControl";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Stemming analysis";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
