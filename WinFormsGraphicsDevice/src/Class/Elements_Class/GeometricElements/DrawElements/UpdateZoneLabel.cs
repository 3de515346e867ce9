using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements
{
    /// <summary>
    /// Renames a zone (the "label" item of its radial menu). OK keeps the typed text as the zone's
    /// label; Cancel leaves it.
    /// </summary>
    public class UpdateZoneLabel : Form
    {
        private readonly GeometricalZone zone;
        private readonly TextBox textBoxLabel = new TextBox();
        private readonly Button buttonOk = new Button { Text = "OK" };
        private readonly Button buttonCancel = new Button { Text = "Cancel" };

        public UpdateZoneLabel(GeometricalZone zone)
        {
            this.zone = zone;
            Text = "Zone label";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(260, 75);
            textBoxLabel.SetBounds(10, 10, 240, 22);
            textBoxLabel.Text = zone.label;
            buttonOk.SetBounds(95, 42, 75, 26);
            buttonCancel.SetBounds(175, 42, 75, 26);
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Click += (s, e) => Close();
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.Add(textBoxLabel);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            zone.label = textBoxLabel.Text;
            Close();
        }
    }
}
