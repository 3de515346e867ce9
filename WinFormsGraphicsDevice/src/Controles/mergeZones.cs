/*
 * Shows a dialog listing the terrain's geometric zones with check boxes and merges the checked
 * ones into a single new zone. The constructor fills the list in zone order, and Ok relies on that
 * order to map checked indices back to zones. Ok saves an undo snapshot and gathers all points of
 * the checked zones. It optionally removes those zones and their draw points, then adds one zone
 * built from the convex hull of the gathered points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Controles {
    public class mergeZones : Form {
        Main Main;

        private System.ComponentModel.IContainer components = null;
        private Label label14;
        private Button buttonOk;
        private CheckedListBox checkedListBox1;
        private Button button1;
        private CheckBox checkBox1;

        public mergeZones(Main Main) {
            this.Main = Main;
            // Read once here only for the labels; Ok reads the live list again through
            // getTerrain().
            List<GeometricalZone> zones = Main.getTerrain().GeometricalZone;
            
            InitializeComponent();
            // Items follow the zone list order, so CheckedIndices index straight into
            // GeometricalZone; unlabeled zones show as "Zone" plus their 1-based position.
            for (int i = 0; i < zones.Count; i++)
            {
                if (zones[i].label == "")
                {
                    checkedListBox1.Items.Add("Zone " + (i + 1).ToString());
                }
                else {
                    checkedListBox1.Items.Add(zones[i].label);
                }

            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Closes without changing the terrain.
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            try
            {
                // Fewer than two checked zones shows a three-second toast and keeps the dialog
                // open with nothing changed.
                if (checkedListBox1.CheckedItems.Count < 2)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this,
                        Translation.getTranslation("You must select minimum of two zones",Main),
                        null,
                        3000,
                        DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }

                // Snapshot for undo before any zone is changed.
                Main.UndoRedoClass.save();

                List<Vector3> finalzone = new List<Vector3>();

                // Walks checked zones from the highest index down, so RemoveAt never shifts a zone
                // still to be read.
                for (int i = checkedListBox1.CheckedItems.Count - 1; i >= 0; i--)
                {
                    finalzone.AddRange(Main.getTerrain().GeometricalZone[checkedListBox1.CheckedIndices[i]].points);
                    // Without the check box the source zones stay, and the merged zone is added
                    // alongside them.
                    if (checkBox1.Checked) {
                        // Taken before the zone is removed; its draw points are then dropped from
                        // GeometricalPoints by reference.
                        List<DrawPoint> cpoints = Main.getTerrain().GeometricalZone[checkedListBox1.CheckedIndices[i]].Drawpoints;

                        Main.getTerrain().GeometricalZone.RemoveAt(checkedListBox1.CheckedIndices[i]);

                        Main.getTerrain().GeometricalPoints = Main.getTerrain().GeometricalPoints.Where(x => 
                        !cpoints.Any(p => p == x)).ToList();
                    }
                }

                // The merged outline is the convex hull of every source point; two distant squares
                // become one shape spanning the gap.
                finalzone = ConvexHull.getPoly(finalzone);

                List<DrawPoint> points = new List<DrawPoint>();

                // Each hull vertex becomes a new draw point; the merged zone does not reuse the
                // source zones' draw points.
                points = finalzone.Select(x => new DrawPoint(x, 0.3f, Main.getXNA(), new Color(178, 58, 0))).ToList();

                // Empty label makes the new zone list as "Zone n" when this dialog is next opened.
                GeometricalZone zn = new GeometricalZone(points.Select(x => x.sphere.Position).ToList(),Main,points, "");

                // The zone and its draw points go into both terrain lists, the same pair of lists
                // the removal step prunes.
                Main.getTerrain().GeometricalZone.Add(zn);
                Main.getTerrain().GeometricalPoints.AddRange(points);

                // Reached only on success; any exception is caught below without a message,
                // leaving the dialog open and keeping whatever zones were already removed.
                Close();
            }
            catch (Exception) { }
            
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions come from the form's resources; AcceptButton lets Enter
        /// trigger the merge.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mergeZones));
            this.label14 = new Label();
            this.buttonOk = new Button();
            this.checkedListBox1 = new CheckedListBox();
            this.button1 = new Button();
            this.checkBox1 = new CheckBox();
            this.SuspendLayout();
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // checkedListBox1
            // 
            resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Name = "checkedListBox1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // mergeZones
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mergeZones";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
