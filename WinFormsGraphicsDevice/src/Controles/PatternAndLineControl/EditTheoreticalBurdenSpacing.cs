/*
 * Edits the theoretical burden, spacing and bench height plus an optional typed-in volume. The
 * constructor loads the values from Main into the inputs, in feet unless the configuration is
 * metric. Ok converts them back and writes them to Main and its configuration, while Cancel closes
 * without writing.
 */
using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    public partial class EditTheoreticalBurdenSpacing : Form
    {
        private Main Main;

        /// <summary>
        /// Set to 1 for metric, so one multiply-and-divide path serves both unit systems; 3 m shows
        /// as 9.84252 ft.
        /// </summary>
        private double meterToFeet = 3.28084;

        public EditTheoreticalBurdenSpacing(Main Main)
        {
            this.Main = Main;
            InitializeComponent();

            if (Main.getConfiguration().IsMetric)
            {
                meterToFeet = 1;
            }
            else
            {
                labelX26.Text = "Burden (ft):";
                labelX27.Text = "Spacing (ft):";
                labelX1.Text = "Bench High (ft):";
            }

            doubleInputBurdenTheoretical.Value = Main.TheoreticalBurden * meterToFeet;
            doubleInputSpacingTheoretical.Value = Main.TheoreticalSpacing * meterToFeet;
            doubleInputTheoreticalBenchHigh.Value = Main.TheoreticalBenchHigh * meterToFeet;
            // Checking the box here raises CheckedChanged, which enables the volume input that
            // otherwise starts disabled.
            checkBox1.Checked = Main.getConfiguration().UseVolumeTheoreticalyInputed;
            doubleInput1.Value = Main.getConfiguration().VolumeTheoreticalyInputed;
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // Dividing by the display factor returns meters; volume is stored unconverted.
            Main.TheoreticalBurden = doubleInputBurdenTheoretical.Value / meterToFeet;
            Main.TheoreticalSpacing = doubleInputSpacingTheoretical.Value / meterToFeet;
            Main.TheoreticalBenchHigh = doubleInputTheoreticalBenchHigh.Value / meterToFeet;
            Main.getConfiguration().UseVolumeTheoreticalyInputed = checkBox1.Checked;
            Main.getConfiguration().VolumeTheoreticalyInputed = doubleInput1.Value;
            Close();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            doubleInput1.Enabled = checkBox1.Checked;
        }
    }
}
