/*
 * Builds a read-only text summary of the readings held by an ImportTerrainLaser. It shows the
 * total count, the count per Type, the sorted distinct faces, and the minimum and maximum of X, Y,
 * Z and Radio, each to three decimals.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Shows what the laser import holds: the number of readings of each type, the faces, and
    /// the extent and distance range of the readings.
    /// </summary>
    public class LaserGeneralInformation : Form
    {
        private TextBox textBoxInformation;
        private Button buttonOk;

        public LaserGeneralInformation(ImportTerrainLaser ImportTerrainLaser)
        {
            InitializeComponent();
            var points = ImportTerrainLaser.points;
            // Returns early because Min and Max have no result on an empty list.
            if (points.Count == 0)
            {
                textBoxInformation.Text = "No readings loaded.";
                return;
            }
            // Types are listed in the order each first appears, and a reading with an empty Type
            // is counted under (no type). The list is walked again for every GroupBy, Distinct,
            // Min and Max.
            textBoxInformation.Text =
                "Readings: " + points.Count + Environment.NewLine +
                string.Join(Environment.NewLine, points.GroupBy(x => x.Type).Select(x => "  " + (x.Key == "" ? "(no type)" : x.Key) + ": " + x.Count())) + Environment.NewLine +
                "Faces: " + string.Join(", ", points.Select(x => x.Face).Distinct().OrderBy(x => x)) + Environment.NewLine +
                String.Format("X: {0:0.000} to {1:0.000}", points.Min(x => x.X), points.Max(x => x.X)) + Environment.NewLine +
                String.Format("Y: {0:0.000} to {1:0.000}", points.Min(x => x.Y), points.Max(x => x.Y)) + Environment.NewLine +
                String.Format("Z: {0:0.000} to {1:0.000}", points.Min(x => x.Z), points.Max(x => x.Z)) + Environment.NewLine +
                String.Format("Distance: {0:0.000} to {1:0.000}", points.Min(x => x.Radio), points.Max(x => x.Radio));
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.textBoxInformation = new TextBox();
            this.buttonOk = new Button();
            this.SuspendLayout();
            this.textBoxInformation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxInformation.Location = new System.Drawing.Point(12, 12);
            this.textBoxInformation.Multiline = true;
            this.textBoxInformation.Name = "textBoxInformation";
            this.textBoxInformation.ReadOnly = true;
            this.textBoxInformation.ScrollBars = ScrollBars.Vertical;
            this.textBoxInformation.Size = new Size(300, 200);
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(227, 220);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new Size(324, 258);
            this.Controls.Add(this.textBoxInformation);
            this.Controls.Add(this.buttonOk);
            this.Name = "LaserGeneralInformation";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Laser information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
