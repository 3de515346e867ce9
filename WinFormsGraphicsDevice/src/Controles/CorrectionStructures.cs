/*
 * Shows the database's structures in a grid, in one of two modes chosen by the constructor. With a
 * blast centre, the Cx and Cy cells are saved to the database on OK. Without a centre, the button
 * reads Export and the corrected positions are written to a semicolon-separated file. The caller
 * builds the form and then calls InitAsync or InitAsync2 to load the rows. Grid row i always
 * matches structures[i], and the OK handler relies on that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// The vibration-map structures of the database. Opened with the blast centre (ribbon
    /// "Correction"), it edits each structure's X/Y correction (Cx, Cy, saved at OK) and shows its
    /// distance to the centre. Opened without it (ribbon "Export"), it writes the structures, at
    /// their corrected positions, to a CSV file.
    /// </summary>
    public class CorrectionStructures : Form
    {
        private Main Main;
        /// <summary>
        /// Null in export mode. It decides whether the distance column is filled and whether OK
        /// saves or exports.
        /// </summary>
        private Vector3? center;
        private List<Structure> structures = new List<Structure>();
        private DataGridView dataGridView;
        private Button buttonOk;

        public CorrectionStructures(Main Main)
        {
            this.Main = Main;
            InitializeComponent("Export");
        }

        public CorrectionStructures(Main Main, Vector3 center)
        {
            this.Main = Main;
            this.center = center;
            InitializeComponent("OK");
        }

        private void InitializeComponent(string okText)
        {
            dataGridView = new DataGridView { Left = 12, Top = 12, Width = 560, Height = 260, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            foreach (string column in new[] { "Name", "X", "Y", "Cx", "Cy", "Distance" })
                dataGridView.Columns.Add(column, column);
            for (int i = 0; i < dataGridView.Columns.Count; i++)
                dataGridView.Columns[i].ReadOnly = i != 3 && i != 4;
            buttonOk = new Button { Left = 492, Top = 280, Width = 80, Text = okText };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { dataGridView, buttonOk });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(584, 314);
            Text = "Structures";
        }

        /// <summary>
        /// Loads the structures for correction.
        /// </summary>
        public Task InitAsync()
        {
            fill();
            // The grid is filled synchronously, and Task.FromResult returns a task that has
            // already completed.
            return Task.FromResult(0);
        }

        /// <summary>
        /// Loads the structures for export.
        /// </summary>
        public Task InitAsync2()
        {
            fill();
            return Task.FromResult(0);
        }

        private void fill()
        {
            structures = DatabaseExtraction.getAllStructures(Main);
            dataGridView.Rows.Clear();
            foreach (Structure structure in structures)
            {
                // Planar distance in X and Y from the corrected position to the centre, with one
                // decimal. For example, a structure at (0,0) with Cx 3 and Cy 4 and a centre at
                // (0,0) gives 5.0.
                string distance = center.HasValue ? string.Format("{0:0.0}", Vector2.Distance(new Vector2((float)(structure.X + structure.Cx), (float)(structure.Y + structure.Cy)), new Vector2(center.Value.X, center.Value.Y))) : "";
                dataGridView.Rows.Add(structure.Name, structure.X, structure.Y, structure.Cx, structure.Cy, distance);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited, so its typed value is read below rather
            // than the old one.
            dataGridView.EndEdit();
            for (int i = 0; i < structures.Count; i++)
            {
                // Converting the cell to a string first handles both the numbers loaded by fill
                // and text the user typed. Convert.ToString turns an empty (null) cell into an
                // empty string.
                structures[i].Cx = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(Convert.ToString(dataGridView[3, i].Value));
                structures[i].Cy = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(Convert.ToString(dataGridView[4, i].Value));
            }
            if (center.HasValue)
            {
                // Corrections are stored in the database only in correction mode. In export mode
                // they change only the exported coordinates.
                structures.ForEach(DatabaseUpdate.updateStructureCorrection);
                Close();
                return;
            }
            using (SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = "structures.csv" })
            {
                // Cancelling the file dialog returns without closing, so the user can export
                // again.
                if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                List<string> lines = new List<string> { "Name;X;Y;Latitude;Longitude;PPV" };
                // Invariant culture always writes a dot as the decimal separator, whatever the
                // system culture is.
                lines.AddRange(structures.Select(x => string.Join(";", x.Name, (x.X + x.Cx).ToString(System.Globalization.CultureInfo.InvariantCulture), (x.Y + x.Cy).ToString(System.Globalization.CultureInfo.InvariantCulture),
                    x.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture), x.Logitude.ToString(System.Globalization.CultureInfo.InvariantCulture), x.Ppv.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                // WriteAllLines replaces any existing file. SaveFileDialog asks before overwriting
                // by default.
                File.WriteAllLines(saveFileDialog.FileName, lines);
            }
            Close();
        }
    }
}
