using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements
{
    /// <summary>
    /// Recolours a zone (the "color" item of its radial menu): the chosen colour becomes the
    /// zone's colour and its outline is rebuilt with it.
    /// </summary>
    public class UpdateZoneColor : Form
    {
        private readonly GeometricalZone zone;
        private readonly Panel panelColor = new Panel { BorderStyle = BorderStyle.FixedSingle };
        private readonly Button buttonPick = new Button { Text = "Color..." };
        private readonly Button buttonOk = new Button { Text = "OK" };
        private readonly Button buttonCancel = new Button { Text = "Cancel" };

        public UpdateZoneColor(GeometricalZone zone)
        {
            this.zone = zone;
            Text = "Zone color";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(260, 75);
            panelColor.SetBounds(10, 10, 150, 24);
            panelColor.BackColor = Color.FromArgb(zone.mycolor.R, zone.mycolor.G, zone.mycolor.B);
            buttonPick.SetBounds(175, 9, 75, 26);
            buttonPick.Click += buttonPick_Click;
            buttonOk.SetBounds(95, 42, 75, 26);
            buttonCancel.SetBounds(175, 42, 75, 26);
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Click += (s, e) => Close();
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.Add(panelColor);
            Controls.Add(buttonPick);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
        }

        private void buttonPick_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog { Color = panelColor.BackColor, FullOpen = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    panelColor.BackColor = dialog.Color;
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            zone.mycolor = new Microsoft.Xna.Framework.Color(panelColor.BackColor.R, panelColor.BackColor.G, panelColor.BackColor.B);
            zone.update();
            Close();
        }
    }
}
