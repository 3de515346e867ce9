/*
 * A tool window that proposes a row of holes parallel to the last row and adds them on OK. The
 * constructor finds the last row, seeds burden and spacing from its holes, and wires both boxes to
 * updatePoints. Points, the preview, is therefore recomputed from the current holes on every
 * change. newRow does its geometry in the XY plane only. OK drops each point on the terrain and
 * adds the hits as row lastRow + 1 under one undo step. Closing by any path clears Points and
 * leaves the AddLastRow status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    /// <summary>
    /// Adds a row behind the last row (status AddLastRow): the new holes (Points, drawn as a
    /// preview) lie one burden from the last row, on the side away from the rows before it, from
    /// its first hole to its last every spacing. Burden and spacing start at the last row's
    /// averages.
    /// </summary>
    public class AddRowUsingSpacing : Form
    {
        private Main Main;
        public List<Vector3> Points = new List<Vector3>();
        /// <summary>
        /// The highest positive LineNumber that has at least two holes; single-hole rows are passed
        /// over because newRow needs two points to get a direction.
        /// </summary>
        private int lastRow;
        private NumericUpDown numericBurden;
        private NumericUpDown numericSpacing;
        private Button buttonOk;
        private Button buttonCancel;

        public AddRowUsingSpacing(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            List<Borehole> holes = Main.getTerrain().BoreholesList;
            // Needs at least one such row; with none, Max has nothing to take and throws.
            lastRow = holes.Where(x => x.LineNumber > 0 && holes.Count(p => p.LineNumber == x.LineNumber) > 1).Max(x => x.LineNumber);
            List<Borehole> row = holes.Where(x => x.LineNumber == lastRow).ToList();
            // The row's averages are clamped into the boxes' 0.1 to 1000 range before assignment,
            // since an out-of-range Value throws.
            numericBurden.Value = clamp(numericBurden, row.Average(x => x.Burden));
            numericSpacing.Value = clamp(numericSpacing, row.Average(x => x.Spacing));
            // The handlers are attached after seeding, so setting the initial values does not
            // recompute Points; the explicit call below computes it once.
            numericBurden.ValueChanged += (s, e) => updatePoints();
            numericSpacing.ValueChanged += (s, e) => updatePoints();
            updatePoints();
        }

        private static decimal clamp(NumericUpDown numeric, double value)
        {
            return Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, (decimal)value));
        }

        private void InitializeComponent()
        {
            Label labelBurden = new Label { Left = 12, Top = 15, AutoSize = true, Text = "Burden:" };
            numericBurden = new NumericUpDown { Left = 90, Top = 12, Width = 80, DecimalPlaces = 2, Minimum = 0.1m, Maximum = 1000, Increment = 0.1m };
            Label labelSpacing = new Label { Left = 12, Top = 43, AutoSize = true, Text = "Spacing:" };
            numericSpacing = new NumericUpDown { Left = 90, Top = 40, Width = 80, DecimalPlaces = 2, Minimum = 0.1m, Maximum = 1000, Increment = 0.1m };
            buttonOk = new Button { Left = 40, Top = 72, Width = 60, Text = "OK" };
            buttonCancel = new Button { Left = 110, Top = 72, Width = 60, Text = "Cancel" };
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Click += (s, e) => Close();
            FormClosed += (s, e) =>
            {
                Points = new List<Vector3>();
                Main.setEnableRibbonControl(true);
                if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.AddLastRow)
                    Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
            };
            Controls.AddRange(new Control[] { labelBurden, numericBurden, labelSpacing, numericSpacing, buttonOk, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new System.Drawing.Size(184, 106);
            Text = "Add last row";
        }

        /// <summary>
        /// The row's first and last holes (the two farthest apart) give its direction; the new row
        /// is offset across it, away from the centre of the earlier rows (or of all holes).
        /// </summary>
        public static List<Vector3> newRow(List<Vector3> row, List<Vector3> before, float burden, float spacing)
        {
            // Starts from the first two holes, which requires at least two. The double loop keeps
            // the pair farthest apart by 3D distance, comparing every pair.
            Vector3 first = row[0], last = row[1];
            foreach (Vector3 a in row)
                foreach (Vector3 b in row)
                    if (Vector3.Distance(a, b) > Vector3.Distance(first, last)) { first = a; last = b; }
            // Z is dropped, so direction, length and offset are horizontal; generated points keep
            // the Z of first until the terrain lookup on OK.
            Vector3 dir = new Vector3(last.X - first.X, last.Y - first.Y, 0);
            float length = dir.Length();
            dir.Normalize();
            // The direction turned 90 degrees in the XY plane.
            Vector3 normal = new Vector3(-dir.Y, dir.X, 0);
            Vector3 rowCentre = new Vector3(row.Average(x => x.X), row.Average(x => x.Y), 0);
            Vector3 behind = before.Count > 0 ? new Vector3(before.Average(x => x.X), before.Average(x => x.Y), 0) : rowCentre;
            // Flips the offset away from the earlier rows. Example: a row along X at y = 0 with
            // earlier rows centred at y = 5 gives a dot product greater than 0, so normal becomes
            // (0,-1) and the new row lies at y = -burden. With no earlier rows, behind equals
            // rowCentre, the dot is 0 and normal is kept.
            if (Vector3.Dot(normal, behind - rowCentre) > 0)
                normal = -normal;
            List<Vector3> points = new List<Vector3>();
            // The 0.001 tolerance keeps the last point when the length is a whole multiple of
            // spacing despite float accumulation. Example: length 9 with spacing 3 gives d = 0, 3,
            // 6, 9, which is four points.
            for (float d = 0; d <= length + 0.001f; d += spacing)
                points.Add(first + dir * d + normal * burden);
            return points;
        }

        private void updatePoints()
        {
            List<Borehole> holes = Main.getTerrain().BoreholesList;
            // Earlier rows are those with positive line numbers below lastRow; holes with
            // LineNumber 0 or less are ignored on both sides.
            Points = newRow(holes.Where(x => x.LineNumber == lastRow).Select(x => x.Position).ToList(),
                holes.Where(x => x.LineNumber > 0 && x.LineNumber < lastRow).Select(x => x.Position).ToList(),
                (float)numericBurden.Value, (float)numericSpacing.Value);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            DefaultBoreholeConfig config = DatabaseExtraction.getDefaultBoreholesConfig(Main);
            Main.UndoRedoClass.save();
            foreach (Vector3 point in Points)
            {
                FindAltitud.boolPlusPosition result = FindAltitud.GetXyzPosition(Main, point);
                // Points with no terrain position found are skipped.
                if (result.founded)
                    MouseEventsLeftButtonUp.AddBorehole(Main.getXNA(), result, false, lastRow + 1, config);
            }
            LineBorehole.updateAll(Main);
            Close();
        }
    }
}
