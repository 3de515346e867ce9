/*
 * A tool window for placing a new row of holes along a clicked polyline. Spheres holds the clicked
 * points, and Spacing reads the numeric box live. On OK, positionsAlong turns the sphere positions
 * into evenly spaced points. Each point is dropped onto the terrain with FindAltitud, and every
 * hit becomes a hole on the next free row number, under one undo step. Closing by any path clears
 * Spheres, re-enables the ribbon and returns the view to FreeCam if it is still in AddRow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    /// <summary>
    /// Adds a row of holes along a line clicked in the 3D view (status AddRow): the points
    /// clicked are the Spheres, and holes are placed along them every Spacing metres from the
    /// first point, the spacing measured along the line (the preview the view draws). OK adds
    /// them as a new row after the last one.
    /// </summary>
    public class AddRow : Form
    {
        private Main Main;
        public List<arrow> Spheres = new List<arrow>();
        private NumericUpDown numericSpacing;
        private Button buttonOk;
        private Button buttonCancel;

        public float Spacing
        {
            get { return (float)numericSpacing.Value; }
        }

        public AddRow(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            float spacing = DatabaseExtraction.getDefaultBoreholesConfig(Main).Spacing;
            // The stored default is clamped into the box's 0.1 to 1000 range, because assigning
            // NumericUpDown.Value outside Minimum and Maximum throws.
            numericSpacing.Value = Math.Max(numericSpacing.Minimum, Math.Min(numericSpacing.Maximum, (decimal)spacing));
        }

        private void InitializeComponent()
        {
            Label labelSpacing = new Label { Left = 12, Top = 15, AutoSize = true, Text = "Spacing:" };
            numericSpacing = new NumericUpDown { Left = 90, Top = 12, Width = 80, DecimalPlaces = 2, Minimum = 0.1m, Maximum = 1000, Increment = 0.1m };
            buttonOk = new Button { Left = 40, Top = 44, Width = 60, Text = "OK" };
            buttonCancel = new Button { Left = 110, Top = 44, Width = 60, Text = "Cancel" };
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Click += (s, e) => Close();
            FormClosed += (s, e) =>
            {
                Spheres = new List<arrow>();
                Main.setEnableRibbonControl(true);
                if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.AddRow)
                    Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
            };
            Controls.AddRange(new Control[] { labelSpacing, numericSpacing, buttonOk, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new System.Drawing.Size(184, 78);
            Text = "Add row";
        }

        /// <summary>
        /// Positions every spacing along the polyline through the points, the spacing carried
        /// across its vertices.
        /// </summary>
        public static List<Vector3> positionsAlong(List<Vector3> points, float spacing)
        {
            List<Vector3> positions = new List<Vector3>();
            // Holds the offset of the next position from the start of the current segment and
            // carries over across vertices. Example with points (0,0), (3,0), (3,4) and spacing 2:
            // the first segment gives (0,0) and (2,0), and 4 minus 3 leaves 1. The second segment
            // then gives (3,1) and (3,3), which are 4 and 6 along the whole path. With fewer than
            // two points the result is empty.
            float distancePosition = 0;
            for (int i = 0; i < points.Count - 1; i++)
            {
                float distance = Vector3.Distance(points[i], points[i + 1]);
                Vector3 dir = points[i + 1] - points[i];
                // A zero-length segment is skipped before Normalize, which would otherwise divide
                // by zero; its carried offset stays unchanged.
                if (distance <= 0f)
                    continue;
                dir.Normalize();
                // The strict comparison means a point landing exactly on a vertex is emitted once,
                // as offset 0 of the next segment. The final vertex itself is never added.
                while (distancePosition < distance)
                {
                    positions.Add(points[i] + dir * distancePosition);
                    distancePosition += spacing;
                }
                distancePosition -= distance;
            }
            return positions;
        }

        public void buttonOk_Click(object sender, EventArgs e)
        {
            List<Vector3> positions = positionsAlong(Spheres.Select(x => x.sphere.Position).ToList(), Spacing);
            // With nothing to place, the window stays open.
            if (positions.Count == 0)
                return;
            // The new row is one past the highest LineNumber, and at least 1. Example: rows 1 to 3
            // give 4, and holes that all have LineNumber 0 give 1.
            int row = Main.getTerrain().BoreholesList.Count == 0 ? 1 : Math.Max(1, Main.getTerrain().BoreholesList.Max(x => x.LineNumber) + 1);
            DefaultBoreholeConfig config = DatabaseExtraction.getDefaultBoreholesConfig(Main);
            // A single snapshot is taken before the loop, so the whole row undoes in one step.
            Main.UndoRedoClass.save();
            foreach (Vector3 position in positions)
            {
                FindAltitud.boolPlusPosition result = FindAltitud.GetXyzPosition(Main, position);
                // Points where no terrain position is found are skipped, so the row can end up
                // with fewer holes than positions.
                if (result.founded)
                    MouseEventsLeftButtonUp.AddBorehole(Main.getXNA(), result, false, row, config);
            }
            // Lines are rebuilt once, after all holes are added.
            LineBorehole.updateAll(Main);
            Close();
        }
    }
}
