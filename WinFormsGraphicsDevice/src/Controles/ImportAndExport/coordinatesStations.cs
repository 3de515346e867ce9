/*
 * Lists the readings whose Type is "reference", in any letter case, one grid row each and in the
 * same order as references, so row i always belongs to references[i]. On Ok it collects the typed
 * coordinates per reference. Every face with at least two such references then has all its
 * readings recomputed from the first two. The shared points list is changed in place, then the
 * caller's grid is rebound and both dialogs close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles.Import;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Asks the real coordinates of the reference readings (the stations) and moves every face
    /// that has two references with coordinates into the real frame, through the same
    /// two-reference change of base that MergeLasers uses. The readings are changed in place,
    /// the import grid is refreshed, and the merge dialog closes.
    /// </summary>
    public class coordinatesStations : Form
    {
        private List<LaserInformation> points;
        private List<LaserInformation> references;
        private DataGridView importGrid;
        private MergeLasers MergeLasers;
        private DataGridView dataGridView;
        private Button buttonOk;
        private Button buttonCancelate;

        public coordinatesStations(List<LaserInformation> points, DataGridView importGrid, MergeLasers MergeLasers)
        {
            this.points = points;
            this.importGrid = importGrid;
            this.MergeLasers = MergeLasers;
            InitializeComponent();
            references = points.Where(x => x.Type.ToLower() == "reference").ToList();
            foreach (LaserInformation reference in references)
            {
                dataGridView.Rows.Add(reference.Face, reference.Code, "", "", "");
            }
        }

        /// <summary>
        /// The cell is turned into text and any comma becomes a dot, so "12,5" and "12.5" both read
        /// as 12.5. A blank or non-numeric cell returns false.
        /// </summary>
        private static bool read(object cell, out double value)
        {
            return double.TryParse(Convert.ToString(cell, CultureInfo.InvariantCulture)?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Dictionary<LaserInformation, double[]> real = new Dictionary<LaserInformation, double[]>();
            for (int i = 0; i < references.Count; i++)
            {
                var cells = dataGridView.Rows[i].Cells;
                // A reference counts only when all three cells parse; a row with X and Y but no Z
                // is left out entirely.
                if (read(cells[2].Value, out double x) && read(cells[3].Value, out double y) && read(cells[4].Value, out double z))
                {
                    real[references[i]] = new[] { x, y, z };
                }
            }
            List<int> faces = points.Select(x => x.Face).Distinct().ToList();
            // Example: face 1 with references A and B filled and face 2 with only C filled gives
            // movable = [1], and the readings of face 2 keep their measured values.
            List<int> movable = faces.Where(f => real.Keys.Count(r => r.Face == f) >= 2).ToList();
            if (movable.Count == 0)
            {
                MessageBox.Show("Give the coordinates of two references of a face.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (int face in movable)
            {
                // When more than two references of a face have coordinates, only the first two
                // found are used.
                var pair = real.Keys.Where(r => r.Face == face).Take(2).ToList();
                double[] first = real[pair[0]], second = real[pair[1]];
                List<LaserInformation> facePoints = points.Where(x => x.Face == face).ToList();
                List<List<double>> xyz = Mathes.getPointNewBaseFrom2References(
                    pair[0].X, pair[0].Y, pair[0].Z, pair[1].X, pair[1].Y, pair[1].Z,
                    first[0], first[1], first[2], second[0], second[1], second[2],
                    facePoints.Select(x => x.X).ToList(), facePoints.Select(x => x.Y).ToList(), facePoints.Select(x => x.Z).ToList());
                // Results are written back by position, so they must come in the same order as
                // facePoints; the face's own references are among these and move too.
                for (int k = 0; k < xyz.Count; k++)
                {
                    facePoints[k].X = xyz[k][0];
                    facePoints[k].Y = xyz[k][1];
                    facePoints[k].Z = xyz[k][2];
                }
            }
            // Clearing the source first makes the grid rebuild its rows from the same, now
            // changed, list.
            importGrid.DataSource = null;
            importGrid.DataSource = points;
            Close();
            MergeLasers.Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.ColumnCount = 5;
            this.dataGridView.Columns[0].HeaderText = "Face";
            this.dataGridView.Columns[0].ReadOnly = true;
            this.dataGridView.Columns[1].HeaderText = "Code";
            this.dataGridView.Columns[1].ReadOnly = true;
            this.dataGridView.Columns[2].HeaderText = "X";
            this.dataGridView.Columns[3].HeaderText = "Y";
            this.dataGridView.Columns[4].HeaderText = "Z";
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(420, 200);
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(347, 220);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancelate.Location = new System.Drawing.Point(256, 220);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(444, 258);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Name = "coordinatesStations";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Coordinates of the stations";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
