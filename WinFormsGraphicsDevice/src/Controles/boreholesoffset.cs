/*
 * Builds a set of parallel lines from a reference arrow and assigns each borehole on the terrain
 * to one of them. The reference line comes either from offsets already saved on the terrain or
 * from the arrow, through Line and updateTable. Each add shifts the last line sideways by the
 * burden, along the reference line's horizontal normal. After every change, calculate rebuilds
 * offSetPoints and vStart, pairing each hole's position with its point on its row line or on the
 * nearest line. The grid shows the distance between consecutive line starts in the configured
 * unit. Only Ok stores the result on the terrain, and every close returns the terrain to free
 * camera.
 */
namespace WinFormsGraphicsDevice.Controles
{
    using DevComponents.DotNetBar;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using WinFormsGraphicsDevice;
    using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
    using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
    using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
    using WinFormsGraphicsDevice.Class.General_Class;
    using WinFormsGraphicsDevice.Controles.Boretrack;

    public class boreholesOffSet : Form
    {
        /// <summary>
        /// The arrow picker opened by buttonX1, kept here so that FormClosed can close it.
        /// </summary>
        private boretrackSelectionArrow boretrackSelectionArrow;
        private IContainer components;
        /// <summary>
        /// The chosen arrow. updateTable reads the sphere positions of its two endpoints.
        /// </summary>
        private Line line;
        private Main Main;
        /// <summary>
        /// Feet per metre until Load sees metric mode and sets it to 1. Dividing by it turns a
        /// burden typed in feet into metres, and multiplying by it turns metre distances back into
        /// feet for display.
        /// </summary>
        private decimal meter2feet = 3.281M;
        /// <summary>
        /// One entry per assigned hole, holding the hole's position and the point returned for it
        /// on its line. calculate rebuilds it, and buttonOk reads it.
        /// </summary>
        public List<List<Microsoft.Xna.Framework.Vector3>> offSetPoints = new List<List<Microsoft.Xna.Framework.Vector3>>();
        /// <summary>
        /// Each entry holds two endpoints of one line. Entry 0 is the reference line, and every
        /// later entry is a shifted copy.
        /// </summary>
        private List<List<Microsoft.Xna.Framework.Vector3>> points = new List<List<Microsoft.Xna.Framework.Vector3>>();
        private List<List<Microsoft.Xna.Framework.Vector3>> pointsBackup = new List<List<Microsoft.Xna.Framework.Vector3>>();
        /// <summary>
        /// The first endpoint of the line that the matching offSetPoints entry was projected onto.
        /// </summary>
        private List<Microsoft.Xna.Framework.Vector3> vStart = new List<Microsoft.Xna.Framework.Vector3>();
        private Label label1;
        private NumericUpDown numericUpDown1;
        private Button button2;
        private Button buttonOk;
        private DataGridView dataGridView1;
        private ButtonX buttonX1;
        private ButtonX buttonX2;
        private ButtonX buttonAdd;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;

        public Line Line
        {
            get
            {
                return this.line;
            }
            set
            {
                this.line = value;
            }
        }

        /// <summary>
        /// Wraps the same list as points, so code that uses either name sees the same lines. The
        /// setter replaces the whole list.
        /// </summary>
        public List<List<Microsoft.Xna.Framework.Vector3>> Points
        {
            get
            {
                return this.points;
            }
            set
            {
                this.points = value;
            }
        }

        /// <summary>
        /// Builds the controls first, because the loading code below enables them and fills the
        /// grid.
        /// </summary>
        public boreholesOffSet(Main Main)
        {
            this.Main = Main;
            this.InitializeComponent();
            this.points = new List<List<Microsoft.Xna.Framework.Vector3>>();
            // Lines saved earlier are loaded, and the burden and add controls are enabled only
            // when they exist. Otherwise the user must first select a reference arrow through
            // updateTable.
            if ((Main.getTerrain().LineBoreholesOffSet != null) && (Main.getTerrain().LineBoreholesOffSet.offSets != null) && (Main.getTerrain().LineBoreholesOffSet.offSets.Count > 0))
            {
                for (int j = 0; j < Main.getTerrain().LineBoreholesOffSet.offSets.Count; j++)
                {
                    this.points.Add(Main.getTerrain().LineBoreholesOffSet.offSets[j]);
                }
                this.numericUpDown1.Enabled = true;
                this.buttonAdd.Enabled = true;
                this.calculate();
            }
            // AddRange adds the same inner line lists, not copies. Load later replaces this field
            // with an empty list.
            this.pointsBackup.AddRange(this.Points);
            this.dataGridView1.Rows.Clear();
            for (int i = 0; i < this.Points.Count; i++)
            {
                this.dataGridView1.Rows.Add();
                if (i == 0)
                {
                    this.dataGridView1[0, i].Value = "Line 1";
                    this.dataGridView1[1, i].Value = "0 " + (Main.getConfiguration().IsMetric ? "m" : "ft");
                }
                else
                {
                    // Z is dropped, so the spacing shown is the horizontal distance between the
                    // first points of consecutive lines.
                    Microsoft.Xna.Framework.Vector3 v1 = new Microsoft.Xna.Framework.Vector3(this.Points[i][0].X, this.Points[i][0].Y, 0f);
                    Microsoft.Xna.Framework.Vector3 v2 = new Microsoft.Xna.Framework.Vector3(this.Points[i - 1][0].X, this.Points[i - 1][0].Y, 0f);
                    this.dataGridView1[0, i].Value = "Line " + (i + 1).ToString();
                    // In feet mode this multiplies by 3.281. For example, starts 2 m apart show as
                    // 6.56. Load has not run yet at this point, so the code checks IsMetric
                    // directly instead of relying on meter2feet.
                    this.dataGridView1[1, i].Value = $"{(float)Microsoft.Xna.Framework.Vector3.Distance(v1, v2) * (Main.getConfiguration().IsMetric ? 1f : (float)this.meter2feet):0.00}";
                }
            }
        }

        /// <summary>
        /// Runs after the constructor, when the form is first shown. From then on, meter2feet
        /// reflects the unit setting that buttonAdd uses.
        /// </summary>
        private void boreholesOffSet_Load(object sender, EventArgs e)
        {
            try 
            {
                this.pointsBackup = new List<List<Microsoft.Xna.Framework.Vector3>>();
                if (this.Main.getConfiguration().IsMetric)
                {
                    // A factor of 1 lets the same divide and multiply code serve both unit
                    // systems.
                    this.meter2feet = 1M;
                }
                else
                {
                    this.label1.Text = "Burden (ft):";
                }

                
            } catch { }
        }

        /// <summary>
        /// This handler also runs after Ok and Cancel, because both of them call Close.
        /// </summary>
        private void boreholesOffSet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing always returns the terrain to free camera and closes any open arrow
            // selection window, whether the dialog ends with Ok or Cancel.
            this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
            if (this.boretrackSelectionArrow != null)
            {
                this.boretrackSelectionArrow.Close();
            }
        }

        /// <summary>
        /// The arrow's endpoints become Points[0]. buttonAdd takes both the normal direction and
        /// the first shift from this line.
        /// </summary>
        public void updateTable()
        {
            // Selecting a new reference arrow throws away all added lines and starts again with a
            // single line through the arrow's two endpoints. Line must be set before this call.
            this.Points = new List<List<Microsoft.Xna.Framework.Vector3>>();
            this.Points.Add(new List<Microsoft.Xna.Framework.Vector3>() { this.Line.p1.sphere.Position, this.Line.p2.sphere.Position });
            this.numericUpDown1.Enabled = true;
            this.buttonAdd.Enabled = true;
            this.dataGridView1.Rows.Clear();
            this.dataGridView1.Rows.Add();
            this.dataGridView1[0, 0].Value = "Line 1";
            this.dataGridView1[1, 0].Value = "0 " + (this.Main.getConfiguration().IsMetric ? "m" : "ft");
            this.calculate();
        }

        /// <summary>
        /// Rebuilds both lists from scratch on every call, from the current points and the
        /// terrain's BoreholesList. It is called after every load, add, reset or arrow change.
        /// </summary>
        private void calculate()
        {
            // Any exception is ignored. offSetPoints and vStart then keep whatever was added
            // before the failure.
            try 
            {
                this.offSetPoints = new List<List<Microsoft.Xna.Framework.Vector3>>();
                this.vStart = new List<Microsoft.Xna.Framework.Vector3>();
                for (int i = 0; i < this.Main.getTerrain().BoreholesList.Count; i++)
                {
                    Borehole borehole = this.Main.getTerrain().BoreholesList[i];
                    // LineNumber is 1-based. A hole whose row line exists is projected onto that
                    // line, even if another line is closer.
                    if ((borehole.LineNumber <= this.points.Count) && (borehole.LineNumber >= 1))
                    {
                        List<Microsoft.Xna.Framework.Vector3> rowLine = this.points[borehole.LineNumber - 1];
                        // projectionPointInLine receives the hole position and the row line's two
                        // endpoints. The result becomes the second point of the hole's pair.
                        Microsoft.Xna.Framework.Vector3 projection = Class.MathematicalAndLogicalClass.Mathes.projectionPointInLine(borehole.Position, rowLine[0], rowLine[1]);
                        // offSetPoints and vStart are filled together, so entry i of each belongs
                        // to the same hole.
                        this.offSetPoints.Add(new List<Microsoft.Xna.Framework.Vector3>() { borehole.Position, projection });
                        this.vStart.Add(rowLine[0]);
                    }
                    else
                    {
                        // If the hole has no matching line, it goes to the line with the shortest
                        // perpendicular distance. A hole 100000 or more from every line, or any
                        // hole when there are no lines, gets no entry.
                        float minDistance = 100000f;
                        int nearestLineIndex = -1;
                        for (int j = 0; j < this.points.Count; j++)
                        {
                            List<Microsoft.Xna.Framework.Vector3> candidateLine = this.points[j];
                            Microsoft.Xna.Framework.Vector3 candidateProjection = Class.MathematicalAndLogicalClass.Mathes.projectionPointInLine(borehole.Position, candidateLine[0], candidateLine[1]);
                            // The comparison below is strict, so on a tie the earlier line keeps
                            // the hole. If two lines are both 5 away, index 0 wins.
                            float distance = Microsoft.Xna.Framework.Vector3.Distance(borehole.Position, candidateProjection);
                            if (distance < minDistance)
                            {
                                minDistance = distance;
                                nearestLineIndex = j;
                            }
                        }
                        if (nearestLineIndex >= 0)
                        {
                            List<Microsoft.Xna.Framework.Vector3> nearestLine = this.points[nearestLineIndex];
                            Microsoft.Xna.Framework.Vector3 projection = Class.MathematicalAndLogicalClass.Mathes.projectionPointInLine(borehole.Position, nearestLine[0], nearestLine[1]);
                            this.offSetPoints.Add(new List<Microsoft.Xna.Framework.Vector3>() { borehole.Position, projection });
                            this.vStart.Add(nearestLine[0]);
                        }
                    }
                }
                
            } catch { }
        }

        /// <summary>
        /// With no lines there is nothing to shift. This happens before an arrow is picked when no
        /// saved offsets were loaded.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (this.Points.Count == 0)
            {
                ToastNotification.Show(this, "Select an arrow...", null, 3000, eToastGlowColor.None);
            }
            else
            {
                Microsoft.Xna.Framework.Vector3 unitZ = Microsoft.Xna.Framework.Vector3.UnitZ;
                // This is the reference line's direction, from its first endpoint to its second.
                Microsoft.Xna.Framework.Vector3 vector2 = this.Points[0][1] - this.Points[0][0];
                // Cross(UnitZ, direction) gives the horizontal normal of the reference line,
                // turned 90° counter-clockwise seen from +Z. For a direction of (1,0,0) it is
                // (0,1,0). A zero-length reference line cannot be normalised.
                Microsoft.Xna.Framework.Vector3 normal = Microsoft.Xna.Framework.Vector3.Cross(unitZ, vector2);
                normal.Normalize();
                // Each new line is the last line shifted along the first line's normal, so
                // repeated adds keep stepping further out on the same side.
                unitZ = Enumerable.Last<List<Microsoft.Xna.Framework.Vector3>>(this.Points)[0];
                vector2 = Enumerable.Last<List<Microsoft.Xna.Framework.Vector3>>(this.Points)[1];
                // The burden is divided by meter2feet so that lines are always placed in metres.
                // In feet mode a 10 ft burden gives 10 / 3.281 ≈ 3.05 m. In metric mode the factor
                // is 1. A negative burden moves the new line to the opposite side.
                unitZ += ((float)(this.numericUpDown1.Value / this.meter2feet)) * normal;
                vector2 += ((float)(this.numericUpDown1.Value / this.meter2feet)) * normal;
                bool validPosition = true;
                // This rejects a new line whose start is within 0.1 of an existing line's start.
                // That covers a zero burden, or a negative one that lands back on an earlier line.
                for (int i = 0; i < this.points.Count; i++)
                {
                    // Only start points are compared, and the 0.1 threshold is in the same metre
                    // units as the line points.
                    if (Microsoft.Xna.Framework.Vector3.Distance(this.points[i][0], unitZ) < 0.1f)
                    {
                        ToastNotification.Show(this, "Invalid position...", null, 3000, eToastGlowColor.None);
                        validPosition = false;
                        break;
                    }
                }
                if (validPosition)
                {
                    this.Points.Add(new List<Microsoft.Xna.Framework.Vector3>() { unitZ, vector2 });
                    this.dataGridView1.Rows.Clear();
                    // The whole grid is rebuilt, so row j always matches points[j] after an add.
                    for (int j = 0; j < this.points.Count; j++)
                    {
                        this.dataGridView1.Rows.Add();
                        if (j == 0)
                        {
                            this.dataGridView1[0, 0].Value = "Line 1";
                            this.dataGridView1[1, 0].Value = "0 " + (this.Main.getConfiguration().IsMetric ? "m" : "ft");
                        }
                        else
                        {
                            this.dataGridView1[0, j].Value = "Line " + (j + 1).ToString();
                            // The line starts are in metres. Multiplying by meter2feet shows feet
                            // in feet mode, so 3.05 m shows as 10.00. In metric mode the value is
                            // unchanged.
                            this.dataGridView1[1, j].Value = $"{(float)((Microsoft.Xna.Framework.Vector3.Distance(this.points[j][0], this.points[j - 1][0]) * 1f) * ((float)this.meter2feet)):0.00}";
                        }
                    }
                    // Holes are reassigned now that a new line exists. A hole whose LineNumber now
                    // matches this line moves onto it.
                    this.calculate();
                }
            }
        }

        /// <summary>
        /// This is the Cancel button. It closes without writing anything to the terrain.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Each click opens a new picker window. The field keeps only the most recent one, which is
        /// the one FormClosed closes.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            this.boretrackSelectionArrow = new boretrackSelectionArrow(null, this.Main);
            // TopMost keeps the picker above this form while the user picks.
            this.boretrackSelectionArrow.TopMost = true;
            this.boretrackSelectionArrow.Show();
        }

        /// <summary>
        /// Builds a fresh LineBoreholesOffSet from offSetPoints and vStart. Their entries are
        /// filled together, so index i refers to the same hole in both.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            LineBoreholesOffSet offset = new LineBoreholesOffSet();
            offset.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
            for (int i = 0; i < this.offSetPoints.Count; i++)
            {
                // Offset entry i is paired with BoreholesList[i] by index.
                Borehole borehole = this.Main.getTerrain().BoreholesList[i];
                // Each record carries the hole's LineNumber and Number together with the hole
                // position, its projected point and the start of its line.
                offset.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber { boreholeLineNumber = borehole.LineNumber, v1 = this.offSetPoints[i][0], v2 = this.offSetPoints[i][1], vStart = this.vStart[i], boreholeNumber = borehole.Number });
            }
            offset.offSets = new List<List<Microsoft.Xna.Framework.Vector3>>();
            // Adds the same inner line lists to offSets, and getCopy is then stored on the
            // terrain.
            for (int j = 0; j < this.points.Count; j++)
            {
                offset.offSets.Add(this.points[j]);
            }
            // Only Ok writes the lines and projections back to the terrain. Cancel and the close
            // box leave the saved offset as it was.
            this.Main.getTerrain().LineBoreholesOffSet = offset.getCopy();
            base.Close();
        }

        /// <summary>
        /// This is the Delete button. It drops every added line but keeps the reference line, so
        /// Add can start again from the same arrow.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            // Table row k matches line k, so rows are removed from the end together with their
            // lines, leaving only the reference line.
            while (this.points.Count > 1)
            {
                this.dataGridView1.Rows.RemoveAt(this.points.Count - 1);
                this.points.RemoveAt(this.points.Count - 1);
            }
            // Holes that were on removed lines fall back to the nearest remaining line, which is
            // the reference line.
            this.calculate();
        }

        /// <summary>
        /// Disposes the designer component container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the burden label and input, the grid and the buttons. The burden input and Add
        /// start disabled until a line exists. The input has two decimal places and a negative
        /// Minimum, so a negative burden can be entered. The grid is read-only with rows that
        /// cannot be added or deleted by hand, so only the code changes its rows.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(boreholesOffSet));
            this.label1 = new Label();
            this.numericUpDown1 = new NumericUpDown();
            this.button2 = new Button();
            this.buttonOk = new Button();
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.buttonX1 = new ButtonX();
            this.buttonX2 = new ButtonX();
            this.buttonAdd = new ButtonX();
            this.numericUpDown1.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x3d, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Burden (m):";
            this.numericUpDown1.DecimalPlaces = 2;
            this.numericUpDown1.Enabled = false;
            this.numericUpDown1.Location = new Point(0x4f, 7);
            this.numericUpDown1.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(0x35, 20);
            this.numericUpDown1.TabIndex = 1;
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.button2.Location = new Point(50, 0x7a);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x60, 0x1f);
            this.button2.TabIndex = 5;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.DialogResult = DialogResult.Cancel;
            this.buttonOk.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.buttonOk.Location = new Point(0x98, 0x7a);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(0x60, 0x1f);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2 });
            this.dataGridView1.Location = new Point(12, 0x21);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(0xec, 0x53);
            this.dataGridView1.TabIndex = 6;
            this.Column1.HeaderText = "Line";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column2.HeaderText = "Offset";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(0xc4, 7);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(0x17, 20);
            this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "\uF178";
            this.buttonX1.SymbolColor = Color.FromArgb(0xb2, 0x3a, 0);
            this.buttonX1.SymbolSize = 13f;
            this.buttonX1.TabIndex = 0;
            this.buttonX1.Tooltip = "Select Arrow";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX2.Location = new Point(0xe1, 7);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(0x17, 20);
            this.buttonX2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Symbol = "\uF056";
            this.buttonX2.SymbolColor = Color.FromArgb(0xb2, 0x3a, 0);
            this.buttonX2.SymbolSize = 13f;
            this.buttonX2.TabIndex = 3;
            this.buttonX2.Tooltip = "Delete";
            this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
            this.buttonAdd.AccessibleRole = AccessibleRole.PushButton;
            this.buttonAdd.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonAdd.Enabled = false;
            this.buttonAdd.Location = new Point(0x8a, 7);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(0x17, 20);
            this.buttonAdd.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonAdd.Symbol = "\uF055";
            this.buttonAdd.SymbolColor = Color.FromArgb(0xb2, 0x3a, 0);
            this.buttonAdd.SymbolSize = 13f;
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Tooltip = "Add";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(260, 0x9d);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.buttonX2);
            base.Controls.Add(this.buttonAdd);
            base.Controls.Add(this.dataGridView1);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.buttonOk);
            base.Controls.Add(this.numericUpDown1);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "boreholesOffSet";
            this.Text = "Off-set";
            base.FormClosed += new FormClosedEventHandler(this.boreholesOffSet_FormClosed);
            base.Load += new EventHandler(this.boreholesOffSet_Load);
            this.numericUpDown1.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
