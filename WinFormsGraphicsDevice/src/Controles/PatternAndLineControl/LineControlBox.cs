/*
 * A floating WinForms panel over the 3D view that lets the user assign row (line) numbers to
 * boreholes, either by picking holes, by a drawn segment, or by generating rows parallel to a
 * picked line at a burden spacing. On creation it snapshots every borehole's LineNumber, forces
 * row display on and colours already-numbered holes. Picks, segments and generated rows write
 * LineNumber directly and refresh spheres and lines. Ok or Enter keeps the edits; Close and Cancel
 * restore the snapshot. Either way close() recomputes burden and spacing on a worker, restores the
 * display flags and disposes the control.
 */
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using XnaColor = Microsoft.Xna.Framework.Color;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    public class LineControlBox : UserControl
    {
        /// <summary>
        /// Row number taken from the numeric box; it is written into picked holes and picks their
        /// colour.
        /// </summary>
        private int actualNumberSelection = 1;
        /// <summary>
        /// Same box value kept as a double; in line-tool mode it is the burden used to offset
        /// generated rows, and it starts at 3.0 to match the value prepareLineTool sets.
        /// </summary>
        private double actualNumberSelectionDouble = 3.0;
        private BackgroundWorker BackgroundWorker;
        private BackgroundWorker BackgroundWorkerLineUpdate;
        private BackgroundWorker BackgroundWorkerRowsInsedeLine;
        private BackgroundWorker BackgroundWorkerUpdate;
        private IContainer components = null;
        public bool canDraw = false;
        private Button buttonCancelate;
        private Button buttonClose;
        private Button buttonOk;
        private CircularProgress circularProgress1;
        /// <summary>
        /// Drag origin in the XNA view's client coordinates, used when moving the panel by its
        /// title bar.
        /// </summary>
        private Point firstPoint;
        /// <summary>
        /// Centre of the picked line points; computed in BackgroundWorkerUpdate_DoWork and read in
        /// its completion handler.
        /// </summary>
        private Vector3 centerSphere;
        /// <summary>
        /// LineNumber of each borehole by list index at open time; it is restored whenever the
        /// edits are rejected or the line tool recomputes.
        /// </summary>
        private List<int> OriginalRows = new List<int>();
        /// <summary>
        /// Unit offset direction for generated rows, kept in the XY plane; also splits holes into
        /// the sides that are renumbered and kept.
        /// </summary>
        private Vector3 normal;
        private NumericUpDown numericUpDown1;
        private Panel panel1;
        public Vector3 positionLast;
        /// <summary>
        /// Segment endpoints for rowsInsideLine; only the first two are read, and they are compared
        /// with projected screen positions.
        /// </summary>
        public List<Vector3> pointsLines = new List<Vector3>();
        /// <summary>
        /// Points picked for the line tool; each entry's sphere position is one vertex of the base
        /// line.
        /// </summary>
        public List<arrow> pointList  = new List<arrow>();
        /// <summary>
        /// Base line (row 1) followed by the generated parallel rows, each with its row number.
        /// </summary>
        public List<listPointsAndRowNumber> lineToolPoints  = new List<listPointsAndRowNumber>();

        private Main Main;
        private Point myPoint;
        private bool repeat;
        private bool showNumber;
        private bool showRow;
        private Label label1;
        private Label label5;
        /// <summary>
        /// Set only by Ok or Enter; when false, close() restores OriginalRows.
        /// </summary>
        private bool updateValues;

        /// <summary>
        /// Disables the ribbon and saves an undo state before any edit, so the whole session can be
        /// undone and the ribbon stays locked until Disposed fires.
        /// </summary>
        public LineControlBox(Main Main)
        {
            this.Main = Main;

            InitializeComponent();

            Disposed += LineControlBox_Disposed;

            Main.setEnableRibbonControl(false);

            Main.UndoRedoClass.save();
            
            // Any click on the panel or its direct children brings it to the front; only panel1
            // (top level) and label1 (inside panel1) also record a drag start.
            foreach (Control control in Controls)
            {
                control.MouseDown += focused;

                if (control.Name == "label1" || control.Name == "panel1")
                    control.MouseDown += C_MouseDown;
                foreach (Control control2 in control.Controls)
                {
                    if (control2.Name == "label1" || control2.Name == "panel1")
                        control2.MouseDown += C_MouseDown;
                    control2.MouseDown += focused;
                }
            }
            MouseDown +=  focused;
            // The snapshot is taken before any hole is edited, so restoring by index returns the
            // exact original rows.
            OriginalRows = Main.getTerrain().BoreholesList.Select(x => x.LineNumber).ToList();
            // The user's row display flags are saved here and restored only when the close worker
            // completes, because the panel forces both on while open.
            showRow = Main.getConfiguration().ShowRowsLines;
            showNumber = Main.getConfiguration().ShowRowsNumber;
            Main.getConfiguration().ShowRowsLines = true;
            Main.getConfiguration().ShowRowsNumber = true;
            // Clears selection and gives each hole with a positive row a sphere coloured by its
            // row, twice the zoomed diameter, so existing rows are visible from the start.
            for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
            {
                Main.getTerrain().BoreholesList[i].Selected = false;
                if (Main.getTerrain().BoreholesList[i].LineNumber > 0)
                {
					var actual_borehole = Main.getTerrain().BoreholesList[i];
					actual_borehole.SelectedLineSphere = new Sphere(actual_borehole.Position, 
						actual_borehole.Diameter * Main.getConfiguration().ZoomBoreholeDiameter * 2f, 
						Main.getXNA(), getColor(Main.getTerrain().BoreholesList[i].LineNumber));
				}
            }
        }
        /// <summary>
        /// Runs on every disposal path, including closeWithoutChangeStatus, so the ribbon is always
        /// re-enabled.
        /// </summary>
        private void LineControlBox_Disposed(object sender, EventArgs e)
        {
            Main.setEnableRibbonControl(true);
        }

        /// <summary>
        /// e is relative to the clicked control but is converted through panel1 to screen, then to
        /// XNA client coordinates, to match what MoveControlUser receives.
        /// </summary>
        private void C_MouseDown(object sender, MouseEventArgs e)
        {
            firstPoint = Main.getXNA().PointToClient(panel1.PointToScreen(new Point(e.X, e.Y)));
        }

        private void focused(object sender, EventArgs e)
        {
            BringToFront();
        }

        public void setFirstPoint(Point p)
        {
            firstPoint = p;
        }

        /// <summary>
        /// Shared by Ok, Close, Cancel and Enter; updateValues decides whether the edits survive.
        /// </summary>
        public void close()
        {
            try
            {
                // Any exception while restoring is swallowed so closing still goes ahead.
                if (!updateValues)
                    for (int i = 0; i < OriginalRows.Count; i++)
                        Main.getTerrain().BoreholesList[i].LineNumber = OriginalRows[i];
            }
            catch
            {
            }
            // The spinner covers the panel body while the worker runs, and Enabled is turned off
            // below, so no edits reach the holes mid-recalculation.
            circularProgress1.BringToFront();
            circularProgress1.Visible = true;
            circularProgress1.IsRunning = true;
            LineBorehole.updateAll(Main);
            // Leaves any row-editing terrain status for the free camera, so mouse input stops
            // going to this panel.
            if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.RowsByLine || Main.getConfiguration().getStatus() == Configuration.StatusTerrain.RowsOneByOne
				|| Main.getConfiguration().getStatus() == Configuration.StatusTerrain.RowsLineTool)
            {
				Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
				Main.enableDesableButtons(null);
			}
            BackgroundWorkerLineUpdate = new BackgroundWorker();
            BackgroundWorkerLineUpdate.RunWorkerCompleted += BackgroundWorkerLineUpdate_RunWorkerCompleted;
            BackgroundWorkerLineUpdate.DoWork += BackgroundWorkerLineUpdate_DoWork;
            Main.setEnableRibbonControl(false);
            Enabled = false;
            BackgroundWorkerLineUpdate.RunWorkerAsync();
        }

        /// <summary>
        /// Removes every selection sphere and recalculates burden and spacing for holes with a row,
        /// skipping holes whose LineNumber is -1.
        /// </summary>
        private void BackgroundWorkerLineUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                foreach (Borehole borehole in Main.getTerrain().BoreholesList)
                {
                    borehole.SelectedLineSphere = null;
					if (borehole.LineNumber != -1)
						borehole.calculateBurdenAndSpacingWithoutBackground();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs after the recalculation: clears the pick lists, restores the saved display flags,
        /// rebuilds ElectronicDifference from the new rows, then disposes.
        /// </summary>
        private void BackgroundWorkerLineUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                pointsLines.Clear();
                pointList.Clear();
                lineToolPoints.Clear();
                Main.setEnableRibbonControl(true);
                Main.getConfiguration().ShowRowsLines = showRow;
                Main.getConfiguration().ShowRowsNumber = showNumber;
                Main.getTerrain().ElectronicDifference = new ElectronicDifference(Main);
                Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes without restoring rows, display flags or terrain status; only the ribbon comes
        /// back, through Disposed.
        /// </summary>
        public void closeWithoutChangeStatus()
        {
            pointsLines.Clear();
            pointList.Clear();
            lineToolPoints.Clear();
            Dispose();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            close();
        }

        /// <summary>
        /// Ok and updateValuesFromEnter keep the edits; the Close button and Cancel both revert.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            updateValues = true;
            close();
        }

        public void updateValuesFromEnter()
        {
            updateValues = true;
            close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            close();
        }

        public int getLineNumericUpDown()
        {
            return actualNumberSelection;
        }

        /// <summary>
        /// Runs the hole pick on a worker; BackgroundWorker_DoWork uses myPoint and the current row
        /// number.
        /// </summary>
        public void tryChangeLine(Point myPoint)
        {
            this.myPoint = myPoint;
            repeat = false;
            BackgroundWorker = new BackgroundWorker();
            BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            BackgroundWorker.RunWorkerAsync();
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Synchronous form of the pick with a caller-supplied colour; only the first visible hole
        /// under the point is changed.
        /// </summary>
        public void verifyDirectly(Point myPoint, XnaColor color)
        {
            this.myPoint = myPoint;
            foreach (Borehole visibleHole in Main.VisibleHoles)
                if (visibleHole.verifyIntersection(myPoint))
                {
                    visibleHole.SelectedLineSphere = new Sphere(visibleHole.Position, visibleHole.Diameter * Main.getConfiguration().ZoomBoreholeDiameter * 2f,
                        Main.getXNA(), color);
                    visibleHole.LineNumber = actualNumberSelection;
                    canDraw = true;
                    break;
                }
        }

        /// <summary>
        /// Stops at the first visible hole that intersects myPoint, gives it a sphere in the
        /// current row colour and the current row number.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (Borehole visibleHole in Main.VisibleHoles)
                if (visibleHole.verifyIntersection(myPoint))
                {
                    canDraw = true;
                    visibleHole.SelectedLineSphere = new Sphere(visibleHole.Position, visibleHole.Diameter * Main.getConfiguration().ZoomBoreholeDiameter * 2f,
                        Main.getXNA(), getColor());
                    visibleHole.LineNumber = actualNumberSelection;
                    break;
                }
        }

        /// <summary>
        /// Fires when the value is set in code as well, including by prepareLineTool and
        /// tryUpdateNumericUpDown.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            actualNumberSelection = (int)numericUpDown1.Value;
            actualNumberSelectionDouble = (double)numericUpDown1.Value;
            update();

            numericUpDown1.Enabled = false;
            numericUpDown1.Enabled = true;
        }

        /// <summary>
        /// Highlights the title bar and moves the panel relative to firstPoint as the mouse drags.
        /// </summary>
        private void label1_MouseMove(object sender, MouseEventArgs e)
        {
            label1.BackColor = Color.LightBlue;
            panel1.BackColor = Color.LightBlue;
            MouseEventsXNA.MoveControlUser(e, sender, firstPoint, this, Main.getXNA());
        }

        private void label1_MouseLeave(object sender, EventArgs e)
        {
            label1.BackColor = Color.White;
            panel1.BackColor = Color.White;
        }

        /// <summary>
        /// Assigns the current row to every borehole whose projected position lies near the segment
        /// pointsLines[0]–pointsLines[1], then always clears the points.
        /// </summary>
        public void rowsInsideLine()
        {
            // Fewer than two points, or endpoints closer than 10 units, counts as a stray click
            // and changes nothing.
            if (pointsLines.Count < 2)
            {
                pointsLines.Clear();
            }
            else if (Vector3.Distance(pointsLines[0], pointsLines[1]) < 10.0)
            {
                pointsLines.Clear();
            }
            else
            {
                try
                {
                    foreach (Borehole borehole in Main.getTerrain().BoreholesList)
                    {
                        // Tolerance grows with the hole's on-screen radius: camera factor ×
                        // diameter/2 × zoom, so a factor of 4 with a 0.1 diameter and zoom 5 gives
                        // 1.0.
                        float fator = Main.getXNA().getFactorBasedOnCam(borehole.Position);
                        fator *= borehole.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter;
                        if (Mathes.verifyIfPointIsInsideLineSegment(pointsLines[0], pointsLines[1],
                            Main.getXNA().getProjectedPointFromRealToScreen(borehole.Position), fator))
                        {
                            borehole.SelectedLineSphere = new Sphere(borehole.Position, borehole.Diameter *
                                                                                        Main.getConfiguration().ZoomBoreholeDiameter * 2f, Main.getXNA(),  getColor());
                            borehole.LineNumber = getLineNumericUpDown();
                        }
                    }
                }
                catch
                {
                }
                pointsLines.Clear();
            }
        }

        /// <summary>
        /// Refreshes the row lines after the worker, then clears the segment.
        /// </summary>
        private void BackgroundWorkerRowsInsedeLine_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LineBorehole.updateAll(Main);
            pointsLines.Clear();
        }

        /// <summary>
        /// Same segment test as rowsInsideLine, but only the row number is set; no sphere is
        /// created.
        /// </summary>
        private void BackgroundWorkerRowsInsedeLine_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                foreach (Borehole borehole in Main.getTerrain().BoreholesList)
                {
                    float fator = Main.getXNA().getFactorBasedOnCam(borehole.Position);
                    fator *= borehole.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter;
                    if (Mathes.verifyIfPointIsInsideLineSegment(pointsLines[0], pointsLines[1],
                        Main.getXNA().getProjectedPointFromRealToScreen(borehole.Position), fator))
                        borehole.LineNumber = getLineNumericUpDown();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches the box to burden in metres: -20 to 20, two decimals, step 0.1 (1 scaled by one
        /// decimal place).
        /// </summary>
        public void prepareLineTool()
        {
            label5.Text = "Burden (m):";
            numericUpDown1.DecimalPlaces = 2;
            numericUpDown1.Minimum = new decimal(-20);
            numericUpDown1.Maximum = new decimal(20);
            numericUpDown1.Increment = new decimal(1, 0, 0, false, 1);
            // Setting Value raises ValueChanged, which sets both selection fields to 3.
            numericUpDown1.Value = new decimal(3);
        }

        public void update()
        {
        }

        /// <summary>
        /// With fewer than two picks nothing changes; otherwise holes on the normal side get the
        /// nearest generated row, offset past the highest row on the other side.
        /// </summary>
        private void BackgroundWorkerUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (pointList.Count <= 1)
                return;
            // Finds the highest row among holes more than 90° from the normal, so new rows start
            // after it.
            int maxLineNumberHole = 0;
            foreach (Borehole borehole in Main.getTerrain().BoreholesList)
                if (Mathes.angleBetweenVectors(borehole.Position - centerSphere, normal) > 90.0 && borehole.LineNumber > maxLineNumberHole)
                    maxLineNumberHole = borehole.LineNumber;
            // For each hole on the normal side, takes each row's closest point to the hole, picks
            // the row with the smallest such distance, and adds maxLineNumberHole; e.g. nearest
            // row 2 and max 4 give row 6.
            foreach (Borehole borehole in Main.getTerrain().BoreholesList)
                if (Mathes.angleBetweenVectors(borehole.Position - centerSphere, normal) <= 90.0)
                    borehole.LineNumber = lineToolPoints.Select(x =>
                        new { Distance = x.points.Min(p => Vector3.Distance(p, borehole.Position)), lNumber = x.rowNumber })
                        .OrderBy(x => x.Distance).First().lNumber + maxLineNumberHole;
            // Every distinct row value, sorted, is renumbered to its position from 1, so rows {2,
            // 5, 7} become 1, 2, 3 with no gaps.
            var lineNumberDistinct = Main.getTerrain().BoreholesList.Select(x => x.LineNumber).Distinct().OrderBy(x => x).ToList();
            foreach (var actualHole in Main.getTerrain().BoreholesList)
				for (int i = 0; i < lineNumberDistinct.Count; i++)
					if (actualHole.LineNumber == lineNumberDistinct[i])
					{
						actualHole.LineNumber = i + 1;
						break;
					}
			LineBorehole.updateAll(Main);
		}

		/// <summary>
		/// Palette of 20 row colours, indexed by row number modulo its length.
		/// </summary>
		public static readonly List<XnaColor> lineColors = new List<XnaColor>() {
            XnaColor.FromNonPremultiplied(230, 25, 75, 255),
			XnaColor.FromNonPremultiplied(60, 180, 75, 255),
			XnaColor.FromNonPremultiplied(255, 255, 25, 255),
			XnaColor.FromNonPremultiplied(0, 130, 200, 255),
			XnaColor.FromNonPremultiplied(245, 130, 48, 255),
			XnaColor.FromNonPremultiplied(145, 30, 180, 255),
			XnaColor.FromNonPremultiplied(70, 240, 240, 255),
			XnaColor.FromNonPremultiplied(240, 50, 230, 255),
			XnaColor.FromNonPremultiplied(210, 245, 60, 255),
			XnaColor.FromNonPremultiplied(250, 190, 190, 255),
			XnaColor.FromNonPremultiplied(0, 128, 128, 255),
			XnaColor.FromNonPremultiplied(230, 190, 255, 255),
			XnaColor.FromNonPremultiplied(170, 110, 40, 255),
			XnaColor.FromNonPremultiplied(255, 250, 200, 255),
			XnaColor.FromNonPremultiplied(128, 0, 0, 255),
			XnaColor.FromNonPremultiplied(170, 255, 195, 255),
			XnaColor.FromNonPremultiplied(128, 128, 0, 255),
			XnaColor.FromNonPremultiplied(0, 0, 128, 255),
			XnaColor.FromNonPremultiplied(0, 0, 0, 255),
			XnaColor.FromNonPremultiplied(255, 255, 255, 255)
		};
		/// <summary>
		/// Uses the current row, so row 1 takes index 1 and row 20 wraps to index 0.
		/// </summary>
		public XnaColor getColor() => lineColors[actualNumberSelection % lineColors.Count];

        /// <summary>
        /// Same wrap for any row, e.g. 22 % 20 = 2 gives the third entry.
        /// </summary>
        public XnaColor getColor(int intColor) => lineColors[intColor % lineColors.Count];

        /// <summary>
        /// Rebuilds the candidate rows from the picked points, storing normal and centerSphere for
        /// the completion handler.
        /// </summary>
        private void BackgroundWorkerUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            if (pointList.Count == 0)
                return;
            // Starts from the original rows every time, so repeated recomputes don't build on each
            // other.
            for (int i = 0; i < OriginalRows.Count; i++)
                Main.getTerrain().BoreholesList[i].LineNumber = OriginalRows[i];
            lineToolPoints.Clear();
            lineToolPoints.Add(new listPointsAndRowNumber()
            {
                rowNumber = 1,
                points = new List<Vector3>()
            });
            List<Vector3> list = pointList.Select(x => x.sphere.Position).ToList();
            // PrimWithoutLeaf supplies the order of the picked positions; each ordered position is
            // then matched back to its pick within 0.0001 to form row 1.
            var order = Mathes.PrimWithoutLeaf(list);
            for (int i = 0; i < order.Count; i++)
            {
                lineToolPoints.Last().points.Add(pointList.Where(x => Vector3.Distance(x.sphere.Position, order[i]) < 0.0001f).First().sphere.Position);
            }
            // The regression result's Y becomes the normal's X, with -1 as its Y and 0 as Z.
            var normalTemp = Mathes.RegresionByMinRes2D(pointList.Select(x => x.sphere.Position).ToList());
            normal = new Vector3(normalTemp.Y, -1f, 0f);
            centerSphere = Mathes.getCenterOfPoints(pointList.Select(x => x.sphere.Position).ToList());

            // Fixing Normal
            if (Mathes.angleBetweenVectors(Mathes.getCenterOfPoints(Main.getTerrain().BoreholesList.Select(x => x.Position).ToList()) - centerSphere, normal) > 90)
                normal *= -1;

            // The flip above makes the normal point toward the centre of all boreholes; it is
            // normalised afterwards so the burden offset is in metres.
            normal.Normalize();
            float fatorRaio2 = Main.getXNA().getFactorBasedOnCam(centerSphere);
            // Enough rows to span the view width: e.g. width 1000, burden 3 and factor 10 give
            // round(1000 / 30) = 33 extra rows.
            int numberTries = (int)Math.Round(Main.getXNA().Width / (Math.Abs(actualNumberSelectionDouble) * fatorRaio2), 0);
            for (int i = 0; i < numberTries; i++)
            {
                // Row i is the base line shifted by burden × (i + 1) along the normal, numbered 2,
                // 3 and so on; a negative burden shifts the other way.
                lineToolPoints.Add(new listPointsAndRowNumber()
                {
                    rowNumber = lineToolPoints.Count + 1,
                    points = new List<Vector3>()
                });
                lineToolPoints.Last().points.AddRange(order.Select(x => x + (float)actualNumberSelectionDouble * (i + 1) * normal).ToList());
            }
            // For burdens below 1.0 the normal is reversed after the rows are built, which changes
            // which side the completion handler renumbers.
            if (actualNumberSelectionDouble < 1.0)
                normal *= -1f;
        }

        /// <summary>
        /// Removes only the first pick whose projected position lies within 0.3 × the camera factor
        /// of the click.
        /// </summary>
        public void rightClick(Point e)
        {
            for (int index = 0; index < pointList.Count; ++index)
            {
                Vector3 position = pointList[index].sphere.Position;
                float factorBasedOnCam = Main.getXNA().getFactorBasedOnCam(position);
                position = Main.getXNA().getProjectedPointFromRealToScreen(position);
                if ((double)Vector2.Distance(new Vector2(position.X, position.Y), new Vector2(e.X, e.Y)) < 0.300000011920929 * factorBasedOnCam)
                {
                    pointList.RemoveAt(index);
                    break;
                }
            }
        }

        /// <summary>
        /// Steps by a whole 1, not the box's Increment; positive values step up, zero or negative
        /// step down, and a step past either bound is ignored.
        /// </summary>
        public void tryUpdateNumericUpDown(int value)
        {
            if (value > 0)
            {
                if (numericUpDown1.Value + 1M > numericUpDown1.Maximum)
                    return;
                numericUpDown1.Value += 1M;
            }
            else
            {
                if (numericUpDown1.Value - 1M < numericUpDown1.Minimum)
                    return;
                numericUpDown1.Value -= 1M;
            }
        }

        /// <summary>
        /// Runs on every close path, which raises Disposed and re-enables the ribbon.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Title bar panel (drag label and close button), row box with minimum 1 and start value 1,
        /// Cancel and Ok buttons, and a hidden spinner over the body shown while closing.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            panel1 = new Panel();
            buttonClose = new Button();
            buttonOk = new Button();
            label5 = new Label();
            numericUpDown1 = new NumericUpDown();
            circularProgress1 = new CircularProgress();
            buttonCancelate = new Button();
            panel1.SuspendLayout();
            numericUpDown1.BeginInit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.ForeColor = Color.FromArgb(64, 64, 64);
            label1.Location = new Point(11, 7);
            label1.Margin = new Padding(5, 0, 5, 0);
            label1.Name = "label1";
            label1.Size = new Size(157, 25);
            label1.TabIndex = 1;
            label1.Text = "Row Control Box";
            label1.MouseLeave += label1_MouseLeave;
            label1.MouseMove += label1_MouseMove;
            panel1.BackColor = Color.White;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(buttonClose);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(5, 6, 5, 6);
            panel1.Name = "panel1";
            panel1.Size = new Size(341, 41);
            panel1.TabIndex = 2;
            panel1.MouseLeave += label1_MouseLeave;
            panel1.MouseMove += label1_MouseMove;
            buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonClose.BackColor = Color.Transparent;
            buttonClose.BackgroundImage = Properties.Resources.cruz1;
            buttonClose.BackgroundImageLayout = ImageLayout.Zoom;
            buttonClose.FlatAppearance.BorderSize = 0;
            buttonClose.FlatAppearance.MouseDownBackColor = Color.LightBlue;
            buttonClose.FlatAppearance.MouseOverBackColor = Color.LightBlue;
            buttonClose.FlatStyle = FlatStyle.Flat;
            buttonClose.Location = new Point(306, 7);
            buttonClose.Margin = new Padding(5, 6, 5, 6);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(24, 24);
            buttonClose.TabIndex = 0;
            buttonClose.UseVisualStyleBackColor = false;
            buttonClose.Click += buttonClose_Click;
            buttonOk.ForeColor = Color.FromArgb(64, 64, 64);
            buttonOk.Location = new Point(174, 113);
            buttonOk.Margin = new Padding(5, 6, 5, 6);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(147, 58);
            buttonOk.TabIndex = 4;
            buttonOk.Text = "Ok";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += buttonOk_Click;
            label5.AutoSize = true;
            label5.ForeColor = Color.FromArgb(64, 64, 64);
            label5.Location = new Point(32, 68);
            label5.Margin = new Padding(5, 0, 5, 0);
            label5.Name = "label5";
            label5.Size = new Size(130, 25);
            label5.TabIndex = 6;
            label5.Text = "Row Number:";
            numericUpDown1.Location = new Point(198, 65);
            numericUpDown1.Margin = new Padding(5, 6, 5, 6);
            numericUpDown1.Minimum = new decimal(new int[4]
            {
        1,
        0,
        0,
        0
            });
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new Size(122, 29);
            numericUpDown1.TabIndex = 7;
            numericUpDown1.TextAlign = HorizontalAlignment.Center;
            numericUpDown1.Value = new decimal(new int[4]
            {
        1,
        0,
        0,
        0
            });
            numericUpDown1.ValueChanged += numericUpDown1_ValueChanged;
            circularProgress1.BackColor = Color.Transparent;
            circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            circularProgress1.Location = new Point(0, 40);
            circularProgress1.Margin = new Padding(4);
            circularProgress1.Name = "circularProgress1";
            circularProgress1.Size = new Size(342, 143);
            circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            circularProgress1.TabIndex = 8;
            circularProgress1.Visible = false;
            buttonCancelate.ForeColor = Color.FromArgb(64, 64, 64);
            buttonCancelate.Location = new Point(17, 113);
            buttonCancelate.Margin = new Padding(5, 6, 5, 6);
            buttonCancelate.Name = "buttonCancelate";
            buttonCancelate.Size = new Size(147, 58);
            buttonCancelate.TabIndex = 5;
            buttonCancelate.Text = "Cancel";
            buttonCancelate.UseVisualStyleBackColor = true;
            buttonCancelate.Click += buttonCancelate_Click;
            AutoScaleDimensions = new SizeF(11f, 24f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(224, 224, 224);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(circularProgress1);
            Controls.Add(numericUpDown1);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancelate);
            Controls.Add(label5);
            Controls.Add(panel1);
            Margin = new Padding(5, 6, 5, 6);
            Name = nameof(LineControlBox);
            Size = new Size(341, 182);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            numericUpDown1.EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Because this is a struct, Last() returns a copy, but the copy shares the same points
        /// list, so adding through it still changes the stored row.
        /// </summary>
        public struct listPointsAndRowNumber
        {
            public List<Vector3> points { get; set; }

            public int rowNumber { get; set; }
        }
    }
}
