/*
 * Edits the two step sizes that BoreholeInfo uses for burden and spacing. The constructor reads
 * the current pair and clamps it into the spinners before wiring the change handler, so loading
 * the values never writes them back.
 */
using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// The steps by which BoreholeInfo's burden and spacing fields go up and down. Changes apply
    /// at once; BoreholeInfo closes this window when it closes.
    /// </summary>
    public class BoreholeInfoIncrement : Form
    {
        private BoreholeInfo boreholeInfo;
        private NumericUpDown numericBurden;
        private NumericUpDown numericSpacing;

        public BoreholeInfoIncrement(BoreholeInfo boreholeInfo)
        {
            this.boreholeInfo = boreholeInfo;
            InitializeComponent();
            var increments = boreholeInfo.getIncrementBurdenSpacing();
            // NumericUpDown throws on a Value outside Minimum..Maximum, so the value is clamped
            // first: an increment of 0 shows as 0.001 and 250 shows as 100.
            numericBurden.Value = Math.Max(numericBurden.Minimum, Math.Min(numericBurden.Maximum, increments[0]));
            numericSpacing.Value = Math.Max(numericSpacing.Minimum, Math.Min(numericSpacing.Maximum, increments[1]));
            numericBurden.ValueChanged += increment_ValueChanged;
            numericSpacing.ValueChanged += increment_ValueChanged;
        }

        private void InitializeComponent()
        {
            Label labelBurden = new Label { Left = 12, Top = 15, AutoSize = true, Text = "Burden increment:" };
            numericBurden = new NumericUpDown { Left = 130, Top = 12, Width = 80, DecimalPlaces = 3, Minimum = 0.001m, Maximum = 100, Increment = 0.01m };
            Label labelSpacing = new Label { Left = 12, Top = 43, AutoSize = true, Text = "Spacing increment:" };
            numericSpacing = new NumericUpDown { Left = 130, Top = 40, Width = 80, DecimalPlaces = 3, Minimum = 0.001m, Maximum = 100, Increment = 0.01m };
            Controls.AddRange(new Control[] { labelBurden, numericBurden, labelSpacing, numericSpacing });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(224, 72);
            Text = "Increments";
        }

        private void increment_ValueChanged(object sender, EventArgs e)
        {
            // Either spinner sends both current values, so the owner always gets the pair
            // together.
            boreholeInfo.setIncrementBurdenSpacing(numericBurden.Value, numericSpacing.Value);
        }
    }
}
