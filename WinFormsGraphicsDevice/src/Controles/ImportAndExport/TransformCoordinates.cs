/*
 * Lets the user pick a source and a destination coordinate system, then reprojects a list of x, y,
 * z points with DotSpatial. The choices come from proj4 strings stored in the "etrs" configuration
 * entry, or from two checkbox overrides: WGS84 longitude/latitude as the source, or a WGS84 UTM
 * zone as the destination. The constructor clears the result, keeps the caller's points, builds
 * the controls and fills both combo boxes. Load then labels the UTM checkbox with the current zone
 * and re-anchors the bottom controls. Ok flattens the points, reprojects them, rebuilds the
 * triples, publishes them and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Newtonsoft.Json;
using DotSpatial.Projections;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Reprojects points given as {x, y, z} lists and leaves the result in
    /// Main.PointsChangeCoordinatesSystem.
    /// </summary>
    public class TransformCoordinates : Form
    {
        /// <summary>
        /// Holds the most recent search dialog opened by buttonX1, and is replaced with a new
        /// instance on each click.
        /// </summary>
        getETRS getETRS;
        Main Main;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private Button buttonOk;
        private Button buttonCancelate;
        private CheckBox checkBox1;
        private ToolTip toolTip1;
        private CheckBox checkBox2;
        private LinkLabel linkLabel1;

        /// <summary>
        /// Replaced in the constructor by the caller's own list; each inner list is read by index
        /// as x, y, z.
        /// </summary>
        List<List<double>> points = new List<List<double>>();
        public TransformCoordinates(Main Main, List<List<double>> points)
        {
            // Reset before the dialog shows, so Cancel or closing leaves an empty list rather than
            // an earlier result.
            Main.PointsChangeCoordinatesSystem = new List<List<double>>();
            this.points = points;
            this.Main = Main;
            // Must run before fillCombobox, because the combo boxes are null until created here.
            // Reversed, the resulting exception would be swallowed and both boxes left empty.
            InitializeComponent();
            fillCombobox();

        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks this handler until the search dialog closes; the dialog gets both
            // this form and Main.
            getETRS = new getETRS(this, Main);
            getETRS.TopMost = true;
            getETRS.ShowDialog();
        }

        /// <summary>
        /// Null until buttonX1 has been clicked.
        /// </summary>
        public getETRS GetETRS()
        {
            return getETRS;
        }

        /// <summary>
        /// Both combo boxes list the entries stored under the "etrs" configuration, or nothing if
        /// that entry is absent. Any exception leaves the boxes as they were.
        /// </summary>
        public void fillCombobox()
        {
            try
            {
                // If several rows are named "etrs", only the first one found is used.
                List<DatabaseDefaultConfiguration> DataBaseTable = DatabaseExtraction.getAllJson();
                List<Result> ListResult = new List<Result>();
                if (DataBaseTable.Any(x => x.configName == "etrs"))
                {
                    string result = DataBaseTable.First(x => x.configName == "etrs").stringValue;
                    // The stored string must be a JSON array of Result objects; a parse failure
                    // jumps to the catch before either box is rebound.
                    ListResult.AddRange(JsonConvert.DeserializeObject<List<Result>>(result));
                }

                comboBox1.DataSource = null;
                // Each box gets its own BindingSource so choosing in one does not move the
                // selection in the other.
                comboBox1.DataSource = new BindingSource { DataSource = ListResult };
                comboBox1.DisplayMember = "name";
                // SelectedValue is therefore the entry's proj4 string.
                comboBox1.ValueMember = "proj4";
                // Setting SelectedIndex to 0 on an empty list would throw. Left at -1, Text stays
                // empty, and buttonOk then rejects the choice unless the matching checkbox is
                // ticked.
                if (comboBox1.Items.Count > 0)
                {
                    comboBox1.SelectedIndex = 0;
                }

                comboBox2.DataSource = null;
                comboBox2.DataSource = new BindingSource { DataSource = ListResult };
                comboBox2.DisplayMember = "name";
                comboBox2.ValueMember = "proj4";
                if (comboBox2.Items.Count > 0)
                {
                    comboBox2.SelectedIndex = 0;
                }
            }
            catch { }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // A combo box is only required when its checkbox is not overriding it.
            if ((comboBox1.Text == "" && !checkBox2.Checked) || (comboBox2.Text == "" && !checkBox1.Checked))
            {
                MessageBox.Show("You need to choose an option.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // comboBox1 sits under "From:" and comboBox2 under "To:", so toUTM is the source and
            // fromUTM the destination.
            string toUTM = (string)comboBox1.SelectedValue;
            string fromUTM = (string)comboBox2.SelectedValue;

            ProjectionInfo pStart2 = new ProjectionInfo();
            ProjectionInfo pEnd2 = new ProjectionInfo();
            // When ticked, comboBox2 is ignored entirely, even if it holds a selection.
            if (checkBox1.Checked)
            {
                // "{0:0}" prints the zone as a whole number, e.g. zone 30 gives "+proj=utm
                // +zone=30 +datum=WGS84 +units=m +no_defs".
                pEnd2 = ProjectionInfo.FromProj4String("+proj=utm +zone=" + String.Format("{0:0}",Main.MyVibrationOptions.Zone) + " +datum=WGS84 +units=m +no_defs");

            }
            else
            {
                 pEnd2 = ProjectionInfo.FromProj4String(fromUTM);
            }
            if (checkBox2.Checked)
            {
                // Source x and y are then read as longitude and latitude in degrees.
                pStart2 = ProjectionInfo.FromProj4String("+proj=longlat +datum=WGS84 +no_defs");
            }
            else
            {
                pStart2 = ProjectionInfo.FromProj4String(toUTM);
            }

            // ReprojectPoints takes interleaved x,y pairs plus a separate z array. For example,
            // (a,b,c),(d,e,f) becomes [a,b,d,e] and [c,f]. Every point needs at least three
            // values.
            List<double> values = new List<double>(); 
            List<double> values2 = new List<double>();
            for (int i = 0; i < points.Count; i++)
            {
                values.Add(points[i][0]);
                values.Add(points[i][1]);
                values2.Add(points[i][2]);
            }

            double[] xy = values.ToArray();
            double[] z = values2.ToArray();
            // Both arrays are overwritten in place, and the count is the number of points, not the
            // number of array entries.
            Reproject.ReprojectPoints(xy, z, pStart2, pEnd2, 0, values2.Count);

            // Point i is rebuilt from xy[2i], xy[2i+1] and z[i], with count tracking 2i. For
            // example, i = 1 reads xy[2], xy[3] and z[1].
            List<List<double>> pointsSend = new List<List<double>>();
            int count = 0;
            // With no input points both arrays are empty, the loop never runs, and an empty list
            // is published.
            for (int i = 0; i < values2.Count; i++)
            {
                pointsSend.Add(new List<double>() { xy[count], xy[count + 1], z[i]});
                count = count + 2;
            }

            // Only reached on success.
            Main.PointsChangeCoordinatesSystem = pointsSend;
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel, so ShowDialog callers see
            // Cancel after it closes the form.
            Close();
        }

        /// <summary>
        /// Greys out the destination picker while the UTM override is on, which matches the
        /// validation skipping comboBox2 in that case.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            comboBox2.Enabled = !checkBox1.Checked;
            label3.Enabled = !checkBox1.Checked;
        }

        private void TransformCoordinates_Load(object sender, EventArgs e)
        {
            try
            {
                // Any failure here, such as reading the zone, is swallowed and leaves the designer
                // text and Top anchors in place.
                checkBox1.Text = "General UTM Zone " + Main.MyVibrationOptions.Zone.ToString();
                // Replaces the designer's Top anchors so these controls stay at the bottom when
                // the form resizes.
                buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                buttonCancelate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                checkBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                checkBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            }
            catch { }
        }

        /// <summary>
        /// Greys out the source picker while the WGS84 override is on; buttonOk then skips the
        /// comboBox1 check.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            comboBox1.Enabled = !checkBox2.Checked;
            label2.Enabled = !checkBox2.Checked;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the address with the shell's default handler; any failure to start it is
                // ignored.
                System.Diagnostics.Process.Start("http://epsg.io/");
            }
            catch { }
        }

        /// <summary>
        /// components owns toolTip1, so disposing it here releases the tooltip along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring; the click, check and load handlers are attached only
        /// here. Both combo boxes use DropDownList, so their Text can only come from a bound item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransformCoordinates));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.comboBox1 = new ComboBox();
            this.comboBox2 = new ComboBox();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.checkBox1 = new CheckBox();
            this.toolTip1 = new ToolTip(this.components);
            this.checkBox2 = new CheckBox();
            this.linkLabel1 = new LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 9);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(113, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Transform Coordinates";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(29, 42);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(33, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "From:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(41, 67);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(23, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "To:";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(67, 42);
            this.comboBox1.Margin = new Padding(2);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(292, 21);
            this.comboBox1.TabIndex = 0;
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new Point(67, 67);
            this.comboBox2.Margin = new Padding(2);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(292, 21);
            this.comboBox2.TabIndex = 1;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(370, 42);
            this.buttonX1.Margin = new Padding(2);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(62, 43);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "\uF002";
            this.buttonX1.SymbolColor = Color.FromArgb(178, 58, 0);
            this.buttonX1.TabIndex = 2;
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonOk.ForeColor = Color.FromArgb(64, 64, 64);
            this.buttonOk.Location = new Point(346, 107);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCancelate.DialogResult = DialogResult.Cancel;
            this.buttonCancelate.ForeColor = Color.FromArgb(64, 64, 64);
            this.buttonCancelate.Location = new Point(256, 107);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.TabIndex = 6;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(9, 131);
            this.checkBox1.Margin = new Padding(2);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(121, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "General UTM Zone ";
            this.toolTip1.SetToolTip(this.checkBox1, "Use general UTM as destination\r\nTo change the zone go to tabpage MAP");
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new Point(9, 107);
            this.checkBox2.Margin = new Padding(2);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new Size(164, 17);
            this.checkBox2.TabIndex = 4;
            this.checkBox2.Text = "World Geodetic System 1984";
            this.toolTip1.SetToolTip(this.checkBox2, "Use general LAT LNG as source");
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(390, 9);
            this.linkLabel1.Margin = new Padding(2, 0, 2, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(41, 13);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "epsg.io";
            this.toolTip1.SetToolTip(this.linkLabel1, "Coordinate Systems Worldwide\r\n");
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // TransformCoordinates
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(439, 139);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransformCoordinates";
            this.Text = "Transform";
            this.Load += new EventHandler(this.TransformCoordinates_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
