using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// The general altitude of the design: the third initial coordinate, added to every local
    /// height when altitudes are shown or exported. Changing it moves the whole design up or down
    /// without touching its local geometry.
    /// </summary>
    public class ChangeGeneralAltitude : Form
    {
        private Main Main;
        private NumericUpDown numericAltitude;
        private Button buttonOk;

        public ChangeGeneralAltitude(Main Main)
        {
            this.Main = Main;
            Label label1 = new Label { Left = 12, Top = 15, AutoSize = true, Text = "General altitude:" };
            numericAltitude = new NumericUpDown { Left = 120, Top = 12, Width = 110, DecimalPlaces = 3, Minimum = -100000, Maximum = 100000 };
            numericAltitude.Value = (decimal)Main.getConfiguration().getInitialCoordinates()[2];
            buttonOk = new Button { Left = 170, Top = 42, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { label1, numericAltitude, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(242, 76);
            Text = "General altitude";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            List<double> initial = Main.getConfiguration().getInitialCoordinates();
            Main.getConfiguration().setInitialCoordinates(new List<double> { initial[0], initial[1], (double)numericAltitude.Value });
            Close();
        }
    }
}
