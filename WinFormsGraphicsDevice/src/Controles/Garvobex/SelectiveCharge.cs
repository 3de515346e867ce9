/*
 * Lets the user pick an MWD parameter found on the given holes, shows the span of the hole means
 * for it, and reads From/To/rule rows from a grid. The constructor fills both lists only after
 * InitializeComponent has created the controls. On Charge, every row is parsed and checked before
 * any hole is touched, so one bad row leaves all holes unchanged. Then each hole's MeanValue picks
 * its row, and the hole is recharged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    /// <summary>
    /// Charges the holes with MWD data by the mean value of one MWD parameter along each hole:
    /// each row gives a range of that value and the charge rule of the holes whose mean falls in
    /// it (both bounds included; a hole in two ranges takes the first). Holes outside every range
    /// keep their charge.
    /// </summary>
    public class SelectiveCharge : Form
    {
        private List<Borehole> holes;
        private Label label1;
        private ComboBox comboBoxParameter;
        private Label labelRange;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn columnFrom;
        private DataGridViewTextBoxColumn columnTo;
        private DataGridViewComboBoxColumn columnRule;
        private Button buttonOk;
        private Button buttonCancelate;

        public SelectiveCharge(List<Borehole> holes)
        {
            this.holes = holes;
            InitializeComponent();
            comboBoxParameter.Items.AddRange(holes.SelectMany(x => x.ListGarvobexParameters.Select(p => p.Name)).Distinct().OrderBy(x => x).Select(x => (object)x).ToArray());
            columnRule.Items.AddRange(Main.GetInstance().AllChargeRules.Select(x => x.RuleName).Distinct().Select(x => (object)x).ToArray());
            if (comboBoxParameter.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which InitializeComponent has
                // already wired, so the range label is filled when the form opens. With no
                // parameters, the label stays empty.
                comboBoxParameter.SelectedIndex = 0;
            }
        }

        /// <summary>Mean of the hole's readings of the parameter, or null when it has none.</summary>
        public static double? MeanValue(Borehole hole, string parameter)
        {
            // Readings from every entry with this name are pooled before averaging, so readings 2,
            // 4 and 9 give 5.
            var values = hole.ListGarvobexParameters.Where(x => x.Name == parameter).SelectMany(x => x.DetailedParameterAndValues).Select(x => x.Value).ToList();
            return values.Count == 0 ? null : values.Average();
        }

        private void comboBoxParameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            var means = holes.Select(x => MeanValue(x, comboBoxParameter.Text)).Where(x => x.HasValue).Select(x => x.Value).ToList();
            // Holes without readings are left out of the min and max, so the span can come from
            // fewer holes than were passed.
            labelRange.Text = means.Count == 0 ? "" : String.Format("Hole means from {0:0.###} to {1:0.###}", means.Min(), means.Max());
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            var rows = new List<Tuple<double, double, ChargeRule>>();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                // Cells 0, 1 and 2 are From, To and Charge rule, in the column order set in
                // InitializeComponent.
                string ruleName = row.Cells[2].Value as string;
                // A comma is turned into a point before an invariant parse, so "1,5" and "1.5"
                // both read as 1.5, and an empty cell fails to parse. From equal to To is accepted
                // and matches only that mean.
                if (!double.TryParse(Convert.ToString(row.Cells[0].Value)?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double from) ||
                    !double.TryParse(Convert.ToString(row.Cells[1].Value)?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double to) ||
                    ruleName == null || from > to)
                {
                    MessageBox.Show("Each row needs a range (from not above to) and a charge rule.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Rule names were listed without duplicates, so when names repeat, the first rule
                // with that name is used.
                rows.Add(new Tuple<double, double, ChargeRule>(from, to, Main.GetInstance().AllChargeRules.First(x => x.RuleName == ruleName)));
            }
            int charged = 0;
            foreach (Borehole hole in holes)
            {
                double? mean = MeanValue(hole, comboBoxParameter.Text);
                // Rows are tried in grid order. With rows 0 to 5 and 5 to 10, a mean of 5 takes
                // the first row. A hole with no readings matches nothing.
                var range = mean.HasValue ? rows.FirstOrDefault(x => mean.Value >= x.Item1 && mean.Value <= x.Item2) : null;
                if (range == null)
                {
                    continue;
                }
                // The new code is stored on the hole first, and that stored code is what gets
                // passed to calculateChargeCylinder.
                hole.ChargeRuleCode = range.Item3.Code;
                ChargeRule.calculateChargeCylinder(hole.ChargeRuleCode, hole, Main.GetInstance().AllChargeRules);
                hole.update();
                charged++;
            }
            DevComponents.DotNetBar.ToastNotification.Show(Main.GetInstance(), charged + " holes charged.");
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.comboBoxParameter = new ComboBox();
            this.labelRange = new Label();
            this.dataGridView = new DataGridView();
            this.columnFrom = new DataGridViewTextBoxColumn();
            this.columnTo = new DataGridViewTextBoxColumn();
            this.columnRule = new DataGridViewComboBoxColumn();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "MWD parameter:";
            this.comboBoxParameter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxParameter.Location = new System.Drawing.Point(110, 12);
            this.comboBoxParameter.Name = "comboBoxParameter";
            this.comboBoxParameter.Size = new Size(200, 21);
            this.comboBoxParameter.SelectedIndexChanged += new EventHandler(this.comboBoxParameter_SelectedIndexChanged);
            this.labelRange.AutoSize = true;
            this.labelRange.Location = new System.Drawing.Point(12, 40);
            this.labelRange.Name = "labelRange";
            this.columnFrom.HeaderText = "From";
            this.columnFrom.Name = "columnFrom";
            this.columnTo.HeaderText = "To";
            this.columnTo.Name = "columnTo";
            this.columnRule.HeaderText = "Charge rule";
            this.columnRule.Name = "columnRule";
            this.columnRule.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnFrom, this.columnTo, this.columnRule });
            this.dataGridView.Location = new System.Drawing.Point(12, 62);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(400, 200);
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(327, 270);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Charge";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancelate.Location = new System.Drawing.Point(236, 270);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(424, 308);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxParameter);
            this.Controls.Add(this.labelRange);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Name = "SelectiveCharge";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Selective charge by MWD";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
