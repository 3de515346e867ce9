/*
 * Matches each gateway record to a design hole by number and lets the user choose which holes take
 * the reported kilos. The constructor fills two parallel lists, with index i in each being the
 * same record and also grid row i; records that match no hole are only counted. OK reads the tick
 * in column 0 of each row, and for ticked holes it clears the rule, sets the chosen bulk explosive
 * and the kilos, and updates the hole.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles.WebControls
{
    /// <summary>
    /// Shows the emulsion really charged in each hole, as the Jalberen gateway reports it
    /// (holeNumber, emulsionKg), next to the design's bulk charge of the hole with the same number.
    /// The checked holes take the reported kilos as their charge: like a charge typed in
    /// BoreholeInfo, it replaces the charge rule and is kept as the hole's inputed charge of the
    /// chosen bulk explosive.
    /// </summary>
    public class UpdateHolesFromJalberen : Form
    {
        private Main Main;
        /// <summary>
        /// holes and emulsionKg always grow together, so holes[i], emulsionKg[i] and grid row i
        /// describe the same record.
        /// </summary>
        private List<Borehole> holes = new List<Borehole>();
        private List<double> emulsionKg = new List<double>();
        /// <summary>
        /// Holds only bulk explosives, in the same order as the combo box items, so SelectedIndex
        /// indexes this list directly.
        /// </summary>
        private List<Explosives> explosives;

        private DataGridView dataGridView;
        private ComboBox comboBoxExplosive;
        private Label labelNotFound;
        private Button buttonOk;
        private Button buttonCancelate;

        public UpdateHolesFromJalberen(List<dynamic> holesJalberen, Main Main)
        {
            this.Main = Main;
            int notFound = 0;
            foreach (dynamic jalberen in holesJalberen)
            {
                int number = (int)jalberen.holeNumber;
                // If several design holes share a number, the first one is taken; two records with
                // the same number add the same hole twice.
                Borehole hole = Main.getTerrain().BoreholesList.FirstOrDefault(x => x.Number == number);
                if (hole == null)
                {
                    notFound++;
                    continue;
                }
                holes.Add(hole);
                emulsionKg.Add((double)jalberen.emulsionKg);
            }
            explosives = Main.AllExplosives.Where(x => x.TypeExplosive == Explosives.typeOfExplosive.bulk).ToList();
            InitializeComponent();

            for (int i = 0; i < holes.Count; i++)
            {
                // Example: a design of 40.00 against a report of 40.004 differs by 0.004 and comes
                // unticked, while 40.00 against 40.5 comes ticked.
                double design = Math.Round(holes[i].getChargeBulk, 2);
                // Holes whose charge already matches (to 0.01 kg) come unchecked.
                dataGridView.Rows.Add(Math.Abs(design - emulsionKg[i]) >= 0.01, holes[i].Number, design, emulsionKg[i]);
            }
            comboBoxExplosive.Items.AddRange(explosives.Select(x => (object)x.ExplosiveName).ToArray());
            if (comboBoxExplosive.Items.Count > 0)
            {
                // With no bulk explosive the combo box stays empty and SelectedIndex stays -1,
                // which OK checks for.
                comboBoxExplosive.SelectedIndex = 0;
            }
            // Example: 3 unmatched records show "3 Jalberen hole(s) have no hole with the same
            // number in the design."; with none the label is empty.
            labelNotFound.Text = notFound == 0 ? "" : notFound + " Jalberen hole(s) have no hole with the same number in the design.";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (comboBoxExplosive.SelectedIndex < 0)
            {
                MessageBox.Show("You need a bulk explosive in your products.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Explosives explosive = explosives[comboBoxExplosive.SelectedIndex];
            // EndEdit commits a tick the user is still editing, so the loop reads its final state.
            dataGridView.EndEdit();
            for (int i = 0; i < holes.Count; i++)
            {
                // Column 0 was filled from a bool at Rows.Add and only ticking can change it, so
                // the cast holds.
                if (!(bool)dataGridView[0, i].Value)
                {
                    continue;
                }
                Borehole hole = holes[i];
                // The rule code is set to 0 and the hole is recalculated with rule 0 before the
                // explosive and kilos are stored, and update runs last so it sees both.
                hole.ChargeRuleCode = 0;
                ChargeRule.calculateChargeCylinder(0, hole, Main.AllChargeRules);
                hole.InputedChargeExplosive = explosive;
                hole.InputedCharge = emulsionKg[i];
                hole.update();
            }
            // OK reports DialogResult.OK, while the Cancel button closes with DialogResult.Cancel
            // and leaves every hole unchanged.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Must run before the constructor adds rows and explosive names, since it creates the grid
        /// and the combo box; columns 1 to 3 are read-only, so the tick is the only editable cell.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            dataGridView = new DataGridView
            {
                Location = new Point(12, 12),
                Size = new Size(440, 300),
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            dataGridView.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Update" });
            dataGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Hole", ReadOnly = true });
            dataGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Design emulsion (kg)", ReadOnly = true });
            dataGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Jalberen emulsion (kg)", ReadOnly = true });
            labelNotFound = new Label { Location = new Point(12, 318), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            Label label1 = new Label { Text = "Explosive:", Location = new Point(12, 346), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            comboBoxExplosive = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 342), Size = new Size(180, 21), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            buttonOk = new Button { Text = "Update", Location = new Point(367, 340), Size = new Size(85, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            buttonOk.Click += buttonOk_Click;
            buttonCancelate = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(276, 340), Size = new Size(85, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.Add(dataGridView);
            Controls.Add(labelNotFound);
            Controls.Add(label1);
            Controls.Add(comboBoxExplosive);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancelate);
            AcceptButton = buttonOk;
            CancelButton = buttonCancelate;
            ClientSize = new Size(464, 378);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Update holes from Jalberen";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
