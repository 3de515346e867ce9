using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    /// <summary>
    /// Options of the vibration map's blast centre: the X and Y corrections that move the centre
    /// from the holes' own centre (given in, applied through Main.updateTextCorrection), with the
    /// resulting centre shown for the holes of the time window.
    /// </summary>
    public class BlastCenterForm : Form
    {
        private Attenuation attenuation;
        private Main Main;
        private double timeWindow;
        private NumericUpDown numericCorrectionX;
        private NumericUpDown numericCorrectionY;
        private Label labelCenter;
        private Button buttonOk;

        public BlastCenterForm(Attenuation attenuation, List<double> corrections, Main Main, double timeWindow)
        {
            this.attenuation = attenuation;
            this.Main = Main;
            this.timeWindow = timeWindow;
            InitializeComponent();
            numericCorrectionX.Value = (decimal)corrections[0];
            numericCorrectionY.Value = (decimal)corrections[1];
            showCenter();
        }

        private void InitializeComponent()
        {
            Label labelX = new Label { Left = 12, Top = 15, AutoSize = true, Text = "Correction X:" };
            numericCorrectionX = new NumericUpDown { Left = 110, Top = 12, Width = 120, DecimalPlaces = 3, Minimum = -10000000, Maximum = 10000000 };
            Label labelY = new Label { Left = 12, Top = 43, AutoSize = true, Text = "Correction Y:" };
            numericCorrectionY = new NumericUpDown { Left = 110, Top = 40, Width = 120, DecimalPlaces = 3, Minimum = -10000000, Maximum = 10000000 };
            labelCenter = new Label { Left = 12, Top = 72, AutoSize = true };
            buttonOk = new Button { Left = 170, Top = 96, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { labelX, numericCorrectionX, labelY, numericCorrectionY, labelCenter, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(242, 130);
            Text = "Blast centre";
        }

        private void showCenter()
        {
            List<double> center = attenuation.getCenterOfBlast(Histogram.getMic(Main, timeWindow));
            labelCenter.Text = center.Count < 2 ? "" : string.Format("Centre: X {0:0.00}  Y {1:0.00}", center[0], center[1]);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Main.updateTextCorrection((double)numericCorrectionX.Value, (double)numericCorrectionY.Value);
            Close();
        }
    }
}
