/*
 * Collects the holes of Main.EditPath in connection order and lists them in a grid where only the
 * branch column can be edited, starting at 1 for every hole. Export checks that every branch cell
 * is an integer of at least 1, asks for a file, and writes a semicolon-separated file grouped by
 * ascending branch. Positions are numbered from 1 within each branch in path order. Grid row i is
 * read as boreholes[i], and collar coordinates are shifted by the configuration's initial
 * coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Associates the holes of the single electronic path with branches (the wires of an Austin
    /// blasting machine) and exports them: one line per hole with branch, its place on the
    /// branch, hole, collar coordinates, firing time and the detonator IDs read from the logger
    /// (Borehole.AustinDetonators, filled by ZenneVia.AustinLoadFromLogger).
    /// </summary>
    public class AssociateBranch : Form
    {
        private readonly Main Main;
        private readonly List<Borehole> boreholes = new List<Borehole>();
        private DataGridView dataGridViewHoles;
        private Button buttonExport;

        public AssociateBranch(Main Main)
        {
            this.Main = Main;
            // Holes in path order: each connection's first hole, then the last connection's end.
            foreach (connectionPath cp in Main.EditPath.Connections.OrderBy(x => x.order))
            {
                // Contains keeps a hole that ends one connection and starts the next from being
                // listed twice.
                if (!boreholes.Contains(cp.b1)) boreholes.Add(cp.b1);
                if (!boreholes.Contains(cp.b2)) boreholes.Add(cp.b2);
            }

            this.SuspendLayout();
            this.dataGridViewHoles = new DataGridView
            {
                Location = new Point(10, 10),
                Size = new Size(420, 330),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            this.dataGridViewHoles.Columns.Add("hole", "Hole");
            this.dataGridViewHoles.Columns.Add("time", "Time (ms)");
            this.dataGridViewHoles.Columns.Add("branch", "Branch");
            this.dataGridViewHoles.Columns.Add("detonators", "Detonators");
            // Hole, time and detonators are read-only, so only the branch column (index 2) can be
            // changed.
            this.dataGridViewHoles.Columns[0].ReadOnly = true;
            this.dataGridViewHoles.Columns[1].ReadOnly = true;
            this.dataGridViewHoles.Columns[3].ReadOnly = true;
            foreach (Borehole b in boreholes)
                this.dataGridViewHoles.Rows.Add(b.Number, b.DetonatingTime, 1, b.AustinDetonators);
            this.buttonExport = new Button { Text = "Export", Location = new Point(355, 350), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            this.Controls.Add(this.dataGridViewHoles);
            this.Controls.Add(this.buttonExport);
            this.ClientSize = new Size(440, 385);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Associate branches";
            this.ResumeLayout(false);
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            List<int> branches = new List<int>();
            for (int i = 0; i < boreholes.Count; i++)
            {
                int branch;
                // An emptied cell converts to "" and fails TryParse. A zero or negative number is
                // also rejected.
                if (!int.TryParse(Convert.ToString(dataGridViewHoles.Rows[i].Cells[2].Value), out branch) || branch < 1)
                {
                    MessageBox.Show("Invalid branch for hole " + boreholes[i].Number + ".", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The first invalid row stops the export before the save dialog opens.
                    return;
                }
                branches.Add(branch);
            }

            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV files (*.csv)|*.csv", FileName = "Austin.csv" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                // Indices 0, 1 and 2 are added as the X, Y and Z offsets.
                List<double> initialCoordinates = Main.getConfiguration().getInitialCoordinates();
                StringBuilder text = new StringBuilder("Branch;Position;Hole;X;Y;Z;Time (ms);Detonators\r\n");
                // For example, branches [1, 2, 1, 2] write holes 0 and 2 as branch 1 at positions
                // 1 and 2, then holes 1 and 3 as branch 2 at positions 1 and 2.
                foreach (int branch in branches.Distinct().OrderBy(x => x))
                {
                    int position = 1;
                    for (int i = 0; i < boreholes.Count; i++)
                    {
                        if (branches[i] != branch)
                            continue;
                        Borehole b = boreholes[i];
                        // Each coordinate is offset, rounded to three decimals and written in the
                        // invariant culture, so a decimal point never becomes a comma. For
                        // example, 12.34567 + 1000 gives "1012.346".
                        string coordinates = string.Join(";", new[] { b.Position.X + initialCoordinates[0], b.Position.Y + initialCoordinates[1], b.Position.Z + initialCoordinates[2] }.Select(x => Math.Round(x, 3).ToString(CultureInfo.InvariantCulture)));
                        text.Append(branch + ";" + position++ + ";" + b.Number + ";" + coordinates + ";" + b.DetonatingTime.ToString(CultureInfo.InvariantCulture) + ";" + b.AustinDetonators + "\r\n");
                    }
                }
                // An existing file at that path is overwritten.
                File.WriteAllText(dialog.FileName, text.ToString());
            }
        }
    }
}
