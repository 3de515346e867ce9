/*
 * Builds three rows, each with a check box and a radius box, and fills them from
 * Main.ProximityRings, or from a new ProximityRingsClass when none is set. On OK it writes a new
 * ProximityRingsClass to Main.ProximityRings and stores its JSON under proximityRing through
 * DatabaseUpdate.updateJson. Cancel only closes, so the design and the stored value keep their
 * earlier rings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.ProximityRings;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Edits the three proximity rings drawn around the holes (each on or off, with its radius).
    /// OK keeps them in the design and stores them as the "proximityRing" setting, which the
    /// configuration reads again at the next start.
    /// </summary>
    public class ProximityRings : Form
    {
        private readonly Main Main;

        /// <summary>
        /// Index 0 to 2 pairs each check box with the radius box beside it, matching use1 to use3
        /// and r1 to r3.
        /// </summary>
        private readonly CheckBox[] checkBoxUse = new CheckBox[3];
        private readonly NumericUpDown[] numericRadius = new NumericUpDown[3];
        private Button buttonOk;
        private Button buttonCancel;

        public ProximityRings(Main Main)
        {
            this.Main = Main;
            this.SuspendLayout();
            for (int i = 0; i < 3; i++)
            {
                this.checkBoxUse[i] = new CheckBox { Text = "Ring " + (i + 1), Location = new Point(10, 12 + 30 * i), Size = new Size(100, 22) };
                // One decimal place and a range of 0 to 100000, since the default minimum is 0.
                this.numericRadius[i] = new NumericUpDown { Location = new Point(120, 12 + 30 * i), Size = new Size(100, 22), DecimalPlaces = 1, Maximum = 100000 };
                this.Controls.Add(this.checkBoxUse[i]);
                this.Controls.Add(this.numericRadius[i]);
            }
            this.buttonOk = new Button { Text = "OK", Location = new Point(60, 105) };
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel = new Button { Text = "Cancel", Location = new Point(145, 105) };
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.ClientSize = new Size(235, 140);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Proximity rings";
            this.ResumeLayout(false);

            ProximityRingsClass rings = Main.ProximityRings ?? new ProximityRingsClass();
            checkBoxUse[0].Checked = rings.use1;
            checkBoxUse[1].Checked = rings.use2;
            checkBoxUse[2].Checked = rings.use3;
            // Setting Value outside 0 to 100000 throws, so the stored radii must lie in that range
            // for the form to open. The float is converted to decimal for display at one decimal
            // place.
            numericRadius[0].Value = (decimal)rings.r1;
            numericRadius[1].Value = (decimal)rings.r2;
            numericRadius[2].Value = (decimal)rings.r3;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Each decimal radius is cast back to float, so a value like 12.3 is kept as the
            // nearest float.
            ProximityRingsClass rings = new ProximityRingsClass
            {
                use1 = checkBoxUse[0].Checked,
                use2 = checkBoxUse[1].Checked,
                use3 = checkBoxUse[2].Checked,
                r1 = (float)numericRadius[0].Value,
                r2 = (float)numericRadius[1].Value,
                r3 = (float)numericRadius[2].Value,
            };
            // A new object replaces Main.ProximityRings; the earlier instance is not changed.
            Main.ProximityRings = rings;
            DatabaseUpdate.updateJson("proximityRing", JsonConvert.SerializeObject(rings));
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
