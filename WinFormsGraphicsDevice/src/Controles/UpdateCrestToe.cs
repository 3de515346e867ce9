/*
 * Flattens the crest line and the toe line to one typed altitude each. The stored points hold Z
 * relative to a base altitude, so the constructor adds that base to each line's mean Z for
 * display. The OK handler subtracts the base again, rebuilds both point lists with the new Z while
 * keeping X and Y, and then asks the crest-and-toe object to refresh itself and its spheres. Both
 * handlers read the base from the configuration, so they agree only while it stays unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Sets the altitude of the crest line and of the toe line (every point of each), given as
    /// real altitudes (the general altitude included). They start at the lines' mean altitudes.
    /// </summary>
    public class UpdateCrestToe : Form
    {
        private Main Main;
        private NumericUpDown numericCrest;
        private NumericUpDown numericToe;
        private Button buttonOk;

        public UpdateCrestToe(Main Main)
        {
            this.Main = Main;
            // Index 2 of the initial coordinates is the base altitude that every stored Z is
            // measured from.
            double baseZ = Main.getConfiguration().getInitialCoordinates()[2];
            var crestAndToe = Main.getTerrain().CrestAndToe;
            Label labelCrest = new Label { Left = 12, Top = 15, AutoSize = true, Text = "Crest altitude:" };
            numericCrest = new NumericUpDown { Left = 110, Top = 12, Width = 110, DecimalPlaces = 3, Minimum = -100000, Maximum = 100000 };
            Label labelToe = new Label { Left = 12, Top = 43, AutoSize = true, Text = "Toe altitude:" };
            numericToe = new NumericUpDown { Left = 110, Top = 40, Width = 110, DecimalPlaces = 3, Minimum = -100000, Maximum = 100000 };
            // An empty line gets a disabled box left at 0, and the guards below keep Average from
            // running on an empty list, where it would throw.
            numericCrest.Enabled = crestAndToe.Crest.Count > 0;
            numericToe.Enabled = crestAndToe.Toe.Count > 0;
            if (crestAndToe.Crest.Count > 0)
                numericCrest.Value = (decimal)(crestAndToe.Crest.Average(x => x.Z) + baseZ);
            if (crestAndToe.Toe.Count > 0)
                numericToe.Value = (decimal)(crestAndToe.Toe.Average(x => x.Z) + baseZ);
            buttonOk = new Button { Left = 160, Top = 70, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { labelCrest, numericCrest, labelToe, numericToe, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(232, 104);
            Text = "Crest and toe altitude";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            double baseZ = Main.getConfiguration().getInitialCoordinates()[2];
            var crestAndToe = Main.getTerrain().CrestAndToe;
            // Example: 103.000 typed with a base of 100 stores 3 for every crest point; for an
            // empty line Select yields an empty list, so the 0 shown has no effect.
            float crestZ = (float)((double)numericCrest.Value - baseZ);
            float toeZ = (float)((double)numericToe.Value - baseZ);
            crestAndToe.Crest = crestAndToe.Crest.Select(x => new Vector3(x.X, x.Y, crestZ)).ToList();
            crestAndToe.Toe = crestAndToe.Toe.Select(x => new Vector3(x.X, x.Y, toeZ)).ToList();
            // The three refresh calls run only after both lists are replaced, so they see the new
            // points.
            crestAndToe.update();
            crestAndToe.updateSphereCrest();
            crestAndToe.updateSphereToe();
            Close();
        }
    }
}
