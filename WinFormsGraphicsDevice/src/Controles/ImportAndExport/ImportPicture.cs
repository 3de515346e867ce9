/*
 * Turns holes clicked on a picture into boreholes on the terrain. XNAFromPicture holds the clicked
 * holes and the two ends of the scale line in picture units. This form loads the picture into it,
 * switches it between marking holes and marking the scale, and on Import maps each hole to terrain
 * coordinates and adds it. Import needs at least one hole and two scale points.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Holes from a picture: the picture is shown in XNAFromPicture, where clicks mark the holes
    /// and, with "Set scale" pressed, a drag marks a line of known length. "Import" scales the
    /// marked holes by that line, centres them on the terrain and adds a hole at each place the
    /// terrain is found.
    /// </summary>
    public class ImportPicture : Form
    {
        private Main Main;
        private XNAFromPicture xnaFromPicture;
        private Button buttonLoad;
        private CheckBox checkBoxSetScale;
        private Label labelLength;
        private DevComponents.Editors.DoubleInput doubleInputLength;
        private Button buttonImport;
        private Button buttonCancelate;

        public ImportPicture(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            xnaFromPicture.setMain(Main, this);
        }

        /// <summary>Width over height of the picture view.</summary>
        public float getAspect()
        {
            // A zero height gives 1 instead of dividing by zero; a 660 by 440 view gives 1.5.
            return xnaFromPicture.Height == 0 ? 1 : xnaFromPicture.Width / (float)xnaFromPicture.Height;
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog { Filter = "Pictures|*.png;*.jpg;*.jpeg;*.bmp" };
            if (open.ShowDialog() == DialogResult.OK)
            {
                // Points of the previous picture are cleared, since they are in that picture's
                // units.
                xnaFromPicture.holes.Clear();
                xnaFromPicture.pointsSetScale.Clear();
                xnaFromPicture.StartVariableConditions(Main, open.FileName);
            }
        }

        private void checkBoxSetScale_CheckedChanged(object sender, EventArgs e)
        {
            xnaFromPicture.setScalse = checkBoxSetScale.Checked;
            if (checkBoxSetScale.Checked)
            {
                // Checking the box starts a fresh scale line; unchecking keeps the one drawn.
                xnaFromPicture.pointsSetScale.Clear();
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (xnaFromPicture.holes.Count == 0)
            {
                MessageBox.Show("Click the holes on the picture first.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (xnaFromPicture.pointsSetScale.Count < 2)
            {
                MessageBox.Show("Set the scale: press Set scale and drag a line of known length on the picture.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // metres per picture unit
            float scale = (float)(doubleInputLength.Value / Vector3.Distance(xnaFromPicture.pointsSetScale[0], xnaFromPicture.pointsSetScale[1]));
            // Holes are placed relative to their own average point, and a 10 m length over scale
            // ends 200 units apart gives 0.05 m per unit.
            Vector3 pictureCenter = new Vector3(xnaFromPicture.holes.Average(x => x.X), xnaFromPicture.holes.Average(x => x.Y), 0);
            var vertexs = Main.getTriangulation().getVertexs();
            // The target is the middle of the terrain vertices in X and Y at their highest Z, or
            // the origin when the terrain has no vertices.
            Vector3 terrainCenter = vertexs.Count == 0 ? Vector3.Zero
                : new Vector3(vertexs.Average(x => x.getPosition().X), vertexs.Average(x => x.getPosition().Y), vertexs.Max(x => x.getPosition().Z));
            int added = 0;
            foreach (Vector3 hole in xnaFromPicture.holes)
            {
                // A hole at (120, 80) with the picture centre at (100, 100) and scale 0.05 lands 1
                // unit in X and -1 in Y from the terrain centre.
                Vector3 position = terrainCenter + (hole - pictureCenter) * scale;
                // The Z from the offset is replaced with the highest vertex height before the
                // terrain lookup.
                position.Z = terrainCenter.Z;
                FindAltitud.boolPlusPosition place = FindAltitud.GetXyzPosition(Main, position);
                // Holes where the lookup finds no terrain are not added, and the toast counts only
                // the added ones.
                if (place.founded)
                {
                    MouseEventsLeftButtonUp.AddBorehole(Main.getXNA(), place, false);
                    added++;
                }
            }
            DevComponents.DotNetBar.ToastNotification.Show(Main, added + " of " + xnaFromPicture.holes.Count + " holes placed on the terrain.");
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.xnaFromPicture = new XNAFromPicture();
            this.buttonLoad = new Button();
            this.checkBoxSetScale = new CheckBox();
            this.labelLength = new Label();
            this.doubleInputLength = new DevComponents.Editors.DoubleInput();
            this.buttonImport = new Button();
            this.buttonCancelate = new Button();
            this.SuspendLayout();
            this.buttonLoad.Location = new System.Drawing.Point(12, 8);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new Size(110, 26);
            this.buttonLoad.Text = "Load picture";
            this.buttonLoad.Click += new EventHandler(this.buttonLoad_Click);
            this.checkBoxSetScale.Appearance = Appearance.Button;
            this.checkBoxSetScale.Location = new System.Drawing.Point(128, 8);
            this.checkBoxSetScale.Name = "checkBoxSetScale";
            this.checkBoxSetScale.Size = new Size(90, 26);
            this.checkBoxSetScale.Text = "Set scale";
            this.checkBoxSetScale.TextAlign = ContentAlignment.MiddleCenter;
            this.checkBoxSetScale.CheckedChanged += new EventHandler(this.checkBoxSetScale_CheckedChanged);
            this.labelLength.AutoSize = true;
            this.labelLength.Location = new System.Drawing.Point(228, 14);
            this.labelLength.Name = "labelLength";
            this.labelLength.Text = "Line length (m):";
            this.doubleInputLength.Location = new System.Drawing.Point(320, 11);
            this.doubleInputLength.MinValue = 0.01D;
            this.doubleInputLength.MaxValue = 100000D;
            this.doubleInputLength.Name = "doubleInputLength";
            this.doubleInputLength.Size = new Size(90, 20);
            this.doubleInputLength.Value = 10D;
            this.xnaFromPicture.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.xnaFromPicture.Location = new System.Drawing.Point(12, 40);
            this.xnaFromPicture.Name = "xnaFromPicture";
            this.xnaFromPicture.Size = new Size(660, 440);
            this.buttonImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonImport.Location = new System.Drawing.Point(587, 488);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new Size(85, 26);
            this.buttonImport.Text = "Import";
            this.buttonImport.Click += new EventHandler(this.buttonImport_Click);
            this.buttonCancelate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancelate.Location = new System.Drawing.Point(496, 488);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(684, 526);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.checkBoxSetScale);
            this.Controls.Add(this.labelLength);
            this.Controls.Add(this.doubleInputLength);
            this.Controls.Add(this.xnaFromPicture);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonCancelate);
            this.Name = "ImportPicture";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Holes from a picture";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
