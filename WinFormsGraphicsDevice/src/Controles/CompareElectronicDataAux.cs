/*
 * Shows a detonator's order and ID and edits its skip flag and delay, starting from the row's
 * current values. Only the OK handler writes to the owner. The delay spinner is disabled while
 * Skip is checked, and its value is kept while it is disabled.
 */
using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Edits one detonator row of CompareElectronicData: a new delay, or skip. On OK the result is
    /// left in the owner's edited, editSkiped and editDelay; closing otherwise leaves edited false.
    /// </summary>
    public class CompareElectronicDataAux : Form
    {
        private CompareElectronicData compareElectronicData;
        private Label labelDetonator;
        private CheckBox checkBoxSkip;
        private NumericUpDown numericDelay;
        private Button buttonOk;

        public CompareElectronicDataAux(CompareElectronicData compareElectronicData, bool skiped, int delay, string order, string detId)
        {
            this.compareElectronicData = compareElectronicData;
            InitializeComponent();
            labelDetonator.Text = "# " + order + "   ID: " + detId;
            checkBoxSkip.Checked = skiped;
            // NumericUpDown throws on out-of-range values, so the delay is clamped to
            // 0..int.MaxValue; a negative delay shows as 0.
            numericDelay.Value = Math.Max(numericDelay.Minimum, Math.Min(numericDelay.Maximum, delay));
            numericDelay.Enabled = !skiped;
        }

        private void InitializeComponent()
        {
            labelDetonator = new Label { Left = 12, Top = 12, AutoSize = true };
            checkBoxSkip = new CheckBox { Left = 12, Top = 40, Text = "Skip", AutoSize = true };
            numericDelay = new NumericUpDown { Left = 90, Top = 38, Width = 90, Minimum = 0, Maximum = int.MaxValue };
            buttonOk = new Button { Left = 190, Top = 37, Width = 60, Text = "OK" };
            checkBoxSkip.CheckedChanged += (s, e) => numericDelay.Enabled = !checkBoxSkip.Checked;
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { labelDetonator, checkBoxSkip, numericDelay, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(262, 72);
            Text = "Detonator";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            compareElectronicData.edited = true;
            compareElectronicData.editSkiped = checkBoxSkip.Checked;
            // The cast cannot overflow because the spinner's Maximum is int.MaxValue. A skipped
            // row still sends the delay that is shown.
            compareElectronicData.editDelay = (int)numericDelay.Value;
            Close();
        }
    }
}
