using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// Asks the coordinate order of an IREDES drill plan and answers in Main.resultIredes: 2 for
    /// X, Y, Z, 3 for Y, X, Z (northing first), 0 when closed without OK.
    /// </summary>
    public class IredesOptions : Form
    {
        private readonly Main Main;
        private readonly RadioButton radioButtonXYZ = new RadioButton { Text = "X, Y, Z", Checked = true };
        private readonly RadioButton radioButtonYXZ = new RadioButton { Text = "Y, X, Z" };
        private readonly Button buttonOk = new Button { Text = "OK" };

        /// <param name="import">True when the plan is read, false when it is written.</param>
        public IredesOptions(bool import, Main Main)
        {
            this.Main = Main;
            Main.resultIredes = 0;
            Text = import ? "Import IREDES" : "Export IREDES";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(220, 110);
            Controls.Add(new Label { Text = "Coordinate order:", Location = new Point(10, 10), AutoSize = true });
            radioButtonXYZ.SetBounds(20, 32, 180, 20);
            radioButtonYXZ.SetBounds(20, 54, 180, 20);
            buttonOk.SetBounds(135, 78, 75, 26);
            buttonOk.Click += buttonOk_Click;
            AcceptButton = buttonOk;
            Controls.Add(radioButtonXYZ);
            Controls.Add(radioButtonYXZ);
            Controls.Add(buttonOk);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Main.resultIredes = radioButtonXYZ.Checked ? 2 : 3;
            Close();
        }
    }
}
