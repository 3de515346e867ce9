/*
 * Links boreholes with connections, either along a line in screen space (tryConnectLine) or along
 * the row of a clicked borehole (tryConnectByClick and tryConnectByClickWithoutSave). The form
 * itself only holds settings: the public fields byLineSelected, JumpHoles and points are read by
 * the connect methods, and points must be filled with screen-space coordinates before
 * tryConnectLine is called. Each connect method first empties the extra-detonator list of any
 * borehole that carries an electronic detonator. It then orders the chosen boreholes and joins
 * every JumpHoles-th one in a chain. Exceptions inside the connect methods are caught and ignored.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class NoElectricTool : Form
    {
        Main Main;

        /// <summary>
        /// Line endpoints in screen space; tryConnectLine copies this list and needs at least two
        /// entries.
        /// </summary>
        public List<Vector3> points = new List<Vector3>(); 
        public NoElectricTool(Main Main)
        {
            this.Main = Main;
            
            InitializeComponent();
        }

        /// <summary>
        /// Closing the form, by the cancel button or otherwise, puts the terrain back into
        /// free-camera mode.
        /// </summary>
        private void NoElectricTool_FormClosed(object sender, FormClosedEventArgs e)
        {
            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        public bool byLineSelected = true;
        /// <summary>
        /// Only byClick raises this handler, but the two radio buttons are exclusive, so reading
        /// byLine.Checked still reflects the current choice.
        /// </summary>
        private void byClick_CheckedChanged(object sender, EventArgs e)
        {
            byLineSelected = byLine.Checked;
        }

        /// <summary>
        /// Stride between linked holes, taken from integerInputJump, which the designer limits to
        /// 1..100.
        /// </summary>
        public int JumpHoles = 1;
        private void integerInputJump_ValueChanged(object sender, EventArgs e)
        {
            JumpHoles = integerInputJump.Value;
        }

        public void tryConnectLine()
        {
            try
            {
                // Every extra detonator of such a borehole is removed, not only the electronic
                // ones, because the whole list is replaced.
                foreach (Borehole item in Main.getTerrain().BoreholesList)
                {
                    if (item.ExtraDetonators.Any(x => x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                    {
                        item.ExtraDetonators = new List<ExtraDetonator>();
                    }
                }

                List<Borehole> BoreholesSelected = new List<Borehole>();

                // A local copy, so later changes to the public points field during this run do not
                // change the selection.
                List<Vector3> points = new List<Vector3>();
                points.AddRange(this.points);
                Main.getProgressBarItem().Value = 0;

                if (points.Count < 2)
                    return;

                Main.getProgressBarItem().Value = 10;

                // Keeps boreholes whose projection lies between the perpendiculars through the
                // first and last point: the angle at each end must be at most 90 degrees, so a
                // hole beyond either end is dropped.
                List<Borehole> rightHoles = Main.getTerrain().BoreholesList.Where(
                    x => Mathes.angleBetweenVectors(points.Last() - points.First(), Main.getXNA().getProjectedPointFromRealToScreen(x.Position) - points.First()) <= 90 &&
                         Mathes.angleBetweenVectors(points.First() - points.Last(), Main.getXNA().getProjectedPointFromRealToScreen(x.Position) - points.Last()) <= 90
                    ).ToList();

                if (rightHoles.Count < 2)
                {
                    Main.getProgressBarItem().Value = 0;
                    return;
                }

                // Progress runs from 0 to 30 here; holes are tested against the line through
                // points[0] and points[1].
                for (int i = 0; i < rightHoles.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(30d * i / rightHoles.Count);

                    Borehole hole = rightHoles[i];
                    Vector3 position = hole.Position;

                    float factor = Main.getXNA().getFactorBasedOnCam(position);
                    position = Main.getXNA().getProjectedPointFromRealToScreen(position);

                    // A hole counts as hit when its screen distance to the line is under its
                    // on-screen radius. For example, diameter 0.2, zoom 10 and camera factor 5
                    // give a radius of 0.1 * 10 * 5 = 5 pixels.
                    if (Mathes.distancePointAndLine(points[0], points[1], new Vector3(position.X, position.Y, 0)) < hole.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter * factor)
                    {
                        Vector3 proj = Mathes.projectionPointInLine(new Vector3(position.X, position.Y, 0), points[0], points[1]);

                        // The projection lies on the segment only when its distances to both ends
                        // add up to the segment length; 0.01 absorbs rounding.
                        if (Vector3.Distance(proj, points[0]) + Vector3.Distance(proj, points[1]) <= Vector3.Distance(points[1], points[0]) + 0.01f)
                        {
                            BoreholesSelected.Add(hole);
                        }
                    }
                }

                // Ordering by screen distance from the first point gives the order of the chain
                // along the drawn line.
                Vector3 lineP0 = points[0];
                BoreholesSelected = BoreholesSelected.Select(x => new
                {
                    x,
                    distance = Vector3.Distance(lineP0, new Vector3(Main.getXNA().getProjectedPointFromRealToScreen(x.Position).X, Main.getXNA().getProjectedPointFromRealToScreen(x.Position).Y, 0))
                }).OrderBy(x => x.distance).Select(x => x.x).ToList();

                if (BoreholesSelected.Count < 2)
                {
                    Main.getProgressBarItem().Value = 0;
                    return;
                }

                // One undo snapshot covers the whole batch, and it is taken only after at least
                // two holes have been found.
                Main.UndoRedoClass.save();

                // For 5 ordered holes and JumpHoles = 2 this links 0-2 and 2-4; then i = 4 and 4 +
                // 2 >= 5 ends the loop, so holes 1 and 3 stay out. With JumpHoles = 1 every
                // neighbour pair is linked.
                for (int i = 0; i < BoreholesSelected.Count; i++)
                {
                    if (i + JumpHoles >= BoreholesSelected.Count)
                        break;

                    Main.getProgressBarItem().Value = 30 + (int)(70d * i / BoreholesSelected.Count);

                    Connection.tryConnectWithoutCalculationWithoutSave(new List<Borehole>() { BoreholesSelected[i], BoreholesSelected[i + JumpHoles] }, Main);

                    // Together with i++ this moves i to the far end of the last link, so the next
                    // link starts where the previous one ended.
                    i += JumpHoles - 1;
                }

                Main.getProgressBarItem().Value = 0;
            }
            catch (Exception)
            {

            }

            // Reached after the catch as well, so the progress bar is cleared even when an
            // exception was swallowed.
            Main.getProgressBarItem().Value = 0;
        }

        /// <summary>
        /// Connects the boreholes that share the clicked hole's LineNumber, going outward from the
        /// clicked hole in both directions, with undo, progress display and a final timing
        /// recalculation.
        /// </summary>
        public void tryConnectByClick(Borehole hole)
        {
            try
            {
                foreach (Borehole item in Main.getTerrain().BoreholesList)
                {
                    if (item.ExtraDetonators.Any(x => x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                    {
                        item.ExtraDetonators = new List<ExtraDetonator>();
                    }
                }

                // The row always includes the clicked hole itself.
                var row = hole.LineNumber;
                List<Borehole> BoreholesSelected = Main.getTerrain().BoreholesList.Where(x => x.LineNumber == row).ToList();
                Main.getProgressBarItem().Value = 30;

                if (BoreholesSelected.Count < 2)
                {
                    Main.getProgressBarItem().Value = 0;
                    return;
                }

                // The fitted line is read with X as intercept and Y as slope, that is y =
                // regression.X + x * regression.Y.
                Vector3 regression = Mathes.RegresionMMQ2D(BoreholesSelected.Select(x => x.Position).ToList());

                Vector3 p1 = new Vector3(BoreholesSelected.First().Position.X, BoreholesSelected.First().Position.X * regression.Y + regression.X, 0);
                Vector3 p2 = new Vector3(BoreholesSelected.Last().Position.X, BoreholesSelected.Last().Position.X * regression.Y + regression.X, 0);

                // Fitted points closer than 0.001 (for example a row whose first and last holes
                // share the same X) would give no direction, so p2 is moved one unit along X.
                if (Vector3.Distance(p1, p2) < 0.001)
                {
                    p2 += Vector3.UnitX;
                }

                // The unit row direction turned 90 degrees in XY gives a line through the clicked
                // hole across the row, which splits the row into its two sides.
                Vector3 rotate = p2 - p1;
                rotate.Normalize();
                rotate = Mathes.RotationXYbyAnyDegrees(rotate, Vector3.Zero, 90);

                // The comparisons include 0, so the clicked hole, and any hole exactly on the
                // dividing line, appear in both B1 and B2.
                List<Borehole> B1 = BoreholesSelected.Where(x => Mathes.getSide2D(hole.Position, hole.Position + rotate, x.Position) >= 0).ToList();
                List<Borehole> B2 = BoreholesSelected.Where(x => Mathes.getSide2D(hole.Position, hole.Position + rotate, x.Position) <= 0).ToList();

                // Sorted by distance from hole.Position, with each candidate's Z set to 0, so each
                // side's chain runs outward from the clicked hole.
                B1 = B1.Select(x => new
                {
                    x,
                    distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), hole.Position)
                }).OrderBy(x => x.distance).Select(x => x.x).ToList();

                B2 = B2.Select(x => new

                {
                    x,
                    distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), hole.Position)
                }).OrderBy(x => x.distance).Select(x => x.x).ToList();



                // One undo snapshot before both sides are linked; the first side fills progress 30
                // to 65 and the second 65 to 100.
                Main.UndoRedoClass.save();
                for (int i = 0; i < B1.Count; i++)
                {
                    if (i + JumpHoles >= B1.Count)
                        break;

                    Main.getProgressBarItem().Value = 30 + (int)(35d * i / B1.Count);

                    Connection.tryConnectWithoutCalculation(new List<Borehole>() { B1[i], B1[i + JumpHoles] }, Main);

                    i += JumpHoles - 1;
                }
                for (int i = 0; i < B2.Count; i++)
                {
                    if (i + JumpHoles >= B2.Count)
                        break;

                    Main.getProgressBarItem().Value = 65 + (int)(35d * i / B2.Count);

                    Connection.tryConnectWithoutCalculation(new List<Borehole>() { B2[i], B2[i + JumpHoles] }, Main);

                    i += JumpHoles - 1;
                }

                Main.getProgressBarItem().Value = 0;

                // Detonation times are recalculated once after all links on both sides are made.
                Main.FindDetonatingTimes.TryFindTimes();
            }
            catch
            {

            }
            Main.getProgressBarItem().Value = 0;
        }

        /// <summary>
        /// Same row split and chaining as tryConnectByClick, but it takes no undo snapshot, does
        /// not touch the progress bar, links with tryConnectWithoutCalculationWithoutSave and does
        /// not recalculate times.
        /// </summary>
        public void tryConnectByClickWithoutSave(Borehole hole)
        {
            try
            {
                foreach (Borehole item in Main.getTerrain().BoreholesList)
                {
                    if (item.ExtraDetonators.Any(x => x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                    {
                        item.ExtraDetonators = new List<ExtraDetonator>();
                    }
                }

                var row = hole.LineNumber;
                List<Borehole> BoreholesSelected = Main.getTerrain().BoreholesList.Where(x => x.LineNumber == row).ToList();

                if (BoreholesSelected.Count < 2)
                {
                    return;
                }

                Vector3 regression = Mathes.RegresionMMQ2D(BoreholesSelected.Select(x => x.Position).ToList());

                Vector3 p1 = new Vector3(BoreholesSelected.First().Position.X, BoreholesSelected.First().Position.X * regression.Y + regression.X, 0);
                Vector3 p2 = new Vector3(BoreholesSelected.Last().Position.X, BoreholesSelected.Last().Position.X * regression.Y + regression.X, 0);

                if (Vector3.Distance(p1, p2) < 0.001)
                {
                    p2 += Vector3.UnitX;
                }

                Vector3 rotate = p2 - p1;
                rotate.Normalize();
                rotate = Mathes.RotationXYbyAnyDegrees(rotate, Vector3.Zero, 90);

                // Same two-sided split as in tryConnectByClick: the clicked hole lands in both
                // halves and starts each chain.
                List<Borehole> B1 = BoreholesSelected.Where(x => Mathes.getSide2D(hole.Position, hole.Position + rotate, x.Position) >= 0).ToList();
                List<Borehole> B2 = BoreholesSelected.Where(x => Mathes.getSide2D(hole.Position, hole.Position + rotate, x.Position) <= 0).ToList();

                B1 = B1.Select(x => new
                {
                    x,
                    distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), hole.Position)
                }).OrderBy(x => x.distance).Select(x => x.x).ToList();

                B2 = B2.Select(x => new

                {
                    x,
                    distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), hole.Position)
                }).OrderBy(x => x.distance).Select(x => x.x).ToList();


                for (int i = 0; i < B1.Count; i++)
                {
                    if (i + JumpHoles >= B1.Count)
                        break;

                    Connection.tryConnectWithoutCalculationWithoutSave(new List<Borehole>() { B1[i], B1[i + JumpHoles] }, Main);

                    i += JumpHoles - 1;
                }
                for (int i = 0; i < B2.Count; i++)
                {
                    if (i + JumpHoles >= B2.Count)
                        break;

                    Connection.tryConnectWithoutCalculationWithoutSave(new List<Borehole>() { B2[i], B2[i + JumpHoles] }, Main);

                    i += JumpHoles - 1;
                }

            }
            catch
            {

            }

        }
    }
}
