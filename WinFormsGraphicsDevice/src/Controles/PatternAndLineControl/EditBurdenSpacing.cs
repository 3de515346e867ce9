/*
 * Previews and applies edits to boreholes grouped into rows by their positive LineNumber: a burden
 * change per row, a spacing change per row, and an XY nudge for the whole set. start() builds the
 * rows, marks one center hole in each, and fills two grids with the row averages and an editable
 * change column. Every grid edit, numeric input and arrow button ends in update(), which rebuilds
 * the preview positions in EditBurdenSpacingAux.position from the boreholes' current positions and
 * never writes to a borehole. Apply runs a BackgroundWorker that resolves each preview position on
 * the terrain through FindAltitud and only then moves the boreholes. Closing the form sets the
 * terrain status back to FreeCam.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    public partial class EditBurdenSpacing : Form
    {
        /// <summary>
        /// Source of the terrain, camera, progress bar and configuration used throughout the form.
        /// </summary>
        Main Main;

        /// <summary>
        /// One inner list per line number, in ascending order, and grid row i describes
        /// ListEditBurdenSpacing[i]. Each entry pairs a borehole with its isCenter flag and its
        /// preview position.
        /// </summary>
        public List<List<EditBurdenSpacingAux>> ListEditBurdenSpacing { get => listEditBurdenSpacing; set => listEditBurdenSpacing = value; }
        private List<List<EditBurdenSpacingAux>> listEditBurdenSpacing = new List<List<EditBurdenSpacingAux>>();

        /// <summary>
        /// Text of the change cell the user last entered in either grid. It is put back when the
        /// edited text cannot be parsed, and one field serves both grids.
        /// </summary>
        string backUp = "0";
        /// <summary>
        /// Offsets built up by the arrow buttons in multiples of step, then applied in update()
        /// along axes turned by the camera angle.
        /// </summary>
        double deltaX, deltaY;
        /// <summary>
        /// Mirrors doubleInput3, which starts at 1 and is limited to 0.01 to 10.
        /// </summary>
        double step = 1;
        /// <summary>
        /// A new worker is created on each Apply click.
        /// </summary>
        private BackgroundWorker BackgroundWorker;

        /// <summary>
        /// InitializeComponent has to run before start(), because start() fills the grids it
        /// creates.
        /// </summary>
        public EditBurdenSpacing(Main Main)
        {
            this.Main = Main;
            InitializeComponent();

            start();
        }

        private void start()
        {
            try
            {
                ListEditBurdenSpacing = new List<List<EditBurdenSpacingAux>>();
                // Sorted distinct line numbers; boreholes with LineNumber 0 or below never join a
                // row and cannot be edited here.
                var allRows = Main.getTerrain().BoreholesList.Where(x => x.LineNumber > 0).Select(x => x.LineNumber).OrderBy(x => x).Distinct().ToList();

                // With no rows, the list and both grids stay empty, and update() then has nothing
                // to do.
                if (allRows.Count == 0)
                {
                    return;
                }

                for (int i = 0; i < allRows.Count; i++)
                {
                    // Each row is gathered by scanning the whole borehole list, and its preview
                    // positions start at the current positions.
                    var auxHoles = Main.getTerrain().BoreholesList.Where(x => x.LineNumber == allRows[i]).ToList();
                    ListEditBurdenSpacing.Add(new List<EditBurdenSpacingAux>());
                    ListEditBurdenSpacing.Last().AddRange(auxHoles.Select(x => new EditBurdenSpacingAux { borehole = x, isCenter = false, position = x.Position }).ToList());
                }

                allBurdens.Rows.Clear();
                allSpacings.Rows.Clear();
                for (int i = 0; i < ListEditBurdenSpacing.Count; i++)
                {
                    var auxRow = ListEditBurdenSpacing[i];

                    // The row's center is the midpoint of its XY bounding box, not the average
                    // position. For example, X values 0, 4 and 10 give a center X of 5.
                    Vector3 center = new Vector3(auxRow.Max(x => x.borehole.Position.X) / 2 + auxRow.Min(x => x.borehole.Position.X) / 2, auxRow.Max(x => x.borehole.Position.Y) / 2 + auxRow.Min(x => x.borehole.Position.Y) / 2, 0);

                    // Picks the hole nearest in XY to that midpoint. In the example above, the
                    // hole at X 4 is chosen, at distance 1.
                    Vector3 centerHole = auxRow.Select(x => new { x, distance = Vector2.Distance(new Vector2(x.borehole.Position.X, x.borehole.Position.Y), new Vector2(center.X, center.Y)) }).OrderBy(x => x.distance).First().x.borehole.Position;
                    for (int j = 0; j < auxRow.Count; j++)
                    {
                        // centerHole is one of this row's own positions, so there is always a
                        // match, and the break flags only the first one. Each row therefore gets
                        // exactly one center, which update() relies on.
                        if (Vector3.Distance(auxRow[j].borehole.Position, centerHole) < 0.01f)
                        {
                            ListEditBurdenSpacing[i][j].isCenter = true;
                            break;
                        }
                    }

                    // Column 0 is the 1-based row index, not the LineNumber itself. Column 1 is
                    // the current average, and column 2 is the change, starting at 0.00.
                    allBurdens.Rows.Add();
                    allBurdens[0, allBurdens.Rows.Count - 1].Value = (i + 1).ToString();
                    allBurdens[1, allBurdens.Rows.Count - 1].Value = string.Format("{0:0.00}", ListEditBurdenSpacing[i].Select(x => x.borehole.Burden).Average());
                    allBurdens[2, allBurdens.Rows.Count - 1].Value = string.Format("{0:0.00}", 0);

                    allSpacings.Rows.Add();
                    allSpacings[0, allSpacings.Rows.Count - 1].Value = (i + 1).ToString();
                    allSpacings[1, allSpacings.Rows.Count - 1].Value = string.Format("{0:0.00}", ListEditBurdenSpacing[i].Select(x => x.borehole.Spacing).Average());
                    allSpacings[2, allSpacings.Rows.Count - 1].Value = string.Format("{0:0.00}", 0);
                }

                // Only the change columns can be edited. The averages stay as they were computed
                // at start.
                allBurdens.Columns[0].ReadOnly = true;
                allBurdens.Columns[1].ReadOnly = true;
                allBurdens.Columns[2].ReadOnly = false;

                allSpacings.Columns[0].ReadOnly = true;
                allSpacings.Columns[1].ReadOnly = true;
                allSpacings.Columns[2].ReadOnly = false;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Recomputes every preview position from scratch on each call, so repeated calls never add
        /// up. The steps per row are: reset, lay out the spacing outward from the center, shift for
        /// burden, then apply the global nudge.
        /// </summary>
        private void update()
        {
            try
            {
                for (int i = 0; i < ListEditBurdenSpacing.Count; i++)
                {
                    for (int j = 0; j < ListEditBurdenSpacing[i].Count; j++)
                    {
                        // Reset to the boreholes' real positions before any change is applied.
                        ListEditBurdenSpacing[i][j].position = ListEditBurdenSpacing[i][j].borehole.Position;
                    }
                }

                // One direction per row across the row's fitted line. An entry is added only for
                // rows with more than one hole, and row i's burden shift reads entry i - 1.
                List<Vector3> allTranlations = new List<Vector3>();
                for (int i = 0; i < ListEditBurdenSpacing.Count; i++)
                {
                    var auxRows = ListEditBurdenSpacing[i];
                    // The row's single center hole. First throws if none is flagged, and the catch
                    // below ends the whole update.
                    var cen = auxRows.Where(x => x.isCenter).First();

                    List<EditBurdenSpacingAux> selects = new List<EditBurdenSpacingAux>();

                    if (auxRows.Count > 1)
                    {
                        // At most three holes of the row feed the line fit below.
                        selects = auxRows.Select(x => new { x, distance = Vector2.Distance(new Vector2(), new Vector2()) }).OrderBy(x => x.distance).Select(x => x.x).ToList();

                        if (selects.Count > 3)
                        {
                            selects = selects.Take(3).ToList();
                        }

                        // regres is used below as a line y = regres.X + regres.Y * x, that is, as
                        // intercept and slope.
                        var regres = Mathes.RegresionMMQ2D(selects.Select(x => x.borehole.Position).ToList());

                        // The difference between the fitted line's points at the X of the first
                        // two selected holes, which points along the row. It is zero if those two
                        // holes share an X.
                        Vector3 vPerpendicular = new Vector3(selects[0].borehole.Position.X, regres.X + regres.Y * selects[0].borehole.Position.X, 0) - new Vector3(selects[1].borehole.Position.X, regres.X + regres.Y * selects[1].borehole.Position.X, 0);

                        // The row direction turned by 90 degrees in the XY plane. It serves both
                        // as the line that splits the row at its center and as the row's burden
                        // direction.
                        Vector3 director90 = Mathes.RotationXYbyAnyDegrees(vPerpendicular, Vector3.Zero, 90);

                        allTranlations.Add(director90);

                        auxRows = auxRows.Where(x => x != cen).ToList();

                        // Splits the other holes of the row by the side of the line through the
                        // center along director90 that they fall on, which gives the two halves of
                        // the row.
                        var bigerThan = auxRows.Where(x => Mathes.isRightSide2D(cen.borehole.Position, cen.borehole.Position + director90, x.borehole.Position)).ToList();
                        var smallerThan = auxRows.Where(x => !Mathes.isRightSide2D(cen.borehole.Position, cen.borehole.Position + director90, x.borehole.Position)).ToList();

                        var myBase = cen;
                        List<EditBurdenSpacingAux> orderedHoles = new List<EditBurdenSpacingAux>();
                        // Walks outward from the center, each time taking the remaining hole
                        // nearest the last one taken. Holes at 3, 6 and 9 from a center at 0 come
                        // out in the order 3, 6, 9.
                        while (bigerThan.Count > 0)
                        {
                            orderedHoles.Add(bigerThan.Select(x => new { x, distance = Vector2.Distance(new Vector2(myBase.borehole.Position.X, myBase.borehole.Position.Y), new Vector2(x.borehole.Position.X, x.borehole.Position.Y)) }).OrderBy(x => x.distance).First().x);
                            bigerThan = bigerThan.Where(x => x != orderedHoles.Last()).ToList();
                            myBase = orderedHoles.Last();
                        }

                        // The new gap is the average spacing plus its change. For example, 4.00 +
                        // 0.50 = 4.5.
                        var dist = Convert.ToDouble(allSpacings[1, i].Value.ToString()) + Convert.ToDouble(allSpacings[2, i].Value.ToString());

                        myBase = cen;
                        for (int k = 0; k < orderedHoles.Count; k++)
                        {
                            // The direction comes from the original positions, but the step is
                            // added to the previous hole's new position, so every gap becomes
                            // dist. With dist 4.5, holes at 3, 6 and 9 move to 4.5, 9 and 13.5.
                            // Their Z comes from the center hole, because the direction is
                            // flattened.
                            vPerpendicular = orderedHoles[k].borehole.Position - myBase.borehole.Position;
                            vPerpendicular = new Vector3(vPerpendicular.X, vPerpendicular.Y, 0);
                            vPerpendicular.Normalize();

                            orderedHoles[k].position = myBase.position + (vPerpendicular * (float)(dist));

                            myBase = orderedHoles[k];
                        }

                        for (int j = 0; j < orderedHoles.Count; j++)
                        {
                            ListEditBurdenSpacing[i].Where(x => x.borehole.Number == orderedHoles[j].borehole.Number).First().position = orderedHoles[j].position;
                        }

                        // The same outward layout for the holes on the other side of the center.
                        myBase = cen;
                        orderedHoles = new List<EditBurdenSpacingAux>();
                        while (smallerThan.Count > 0)
                        {
                            orderedHoles.Add(smallerThan.Select(x => new { x, distance = Vector2.Distance(new Vector2(myBase.borehole.Position.X, myBase.borehole.Position.Y), new Vector2(x.borehole.Position.X, x.borehole.Position.Y)) }).OrderBy(x => x.distance).First().x);
                            smallerThan = smallerThan.Where(x => x != orderedHoles.Last()).ToList();
                            myBase = orderedHoles.Last();
                        }

                        myBase = cen;
                        for (int j = 0; j < orderedHoles.Count; j++)
                        {
                            vPerpendicular = orderedHoles[j].borehole.Position - myBase.borehole.Position;
                            vPerpendicular = new Vector3(vPerpendicular.X, vPerpendicular.Y, 0);
                            vPerpendicular.Normalize();

                            orderedHoles[j].position = myBase.position + (vPerpendicular * (float)(dist));

                            myBase = orderedHoles[j];
                        }

                        for (int j = 0; j < orderedHoles.Count; j++)
                        {
                            ListEditBurdenSpacing[i].Where(x => x.borehole.Number == orderedHoles[j].borehole.Number).First().position = orderedHoles[j].position;
                        }
                    }

                    if (i > 0)
                    {
                        // The burden changes of this row and every earlier row are added up. The
                        // first row never moves here, since it has no row before it.
                        var dist = Enumerable.Range(1, i).Sum(k => Convert.ToDouble(allBurdens[2, k].Value.ToString()));

                        // The burden shift runs across the previous row, using the perpendicular
                        // found for it.
                        Vector3 vPerpendicular = allTranlations[i - 1];
                        vPerpendicular.Normalize();


                        // Centroid in XY of the previous row's original positions.
                        Vector3 auxvector = new Vector3(ListEditBurdenSpacing[i - 1].Average(x => x.borehole.Position.X), ListEditBurdenSpacing[i - 1].Average(x => x.borehole.Position.Y), 0);

                        // Flips the direction when it makes an angle over 90 with the vector from
                        // that centroid to this row's center. A positive change then moves the row
                        // away from the previous row, and a negative one moves it closer.
                        var ang = Mathes.angleBetweenVectors(new Vector3(cen.borehole.Position.X, cen.borehole.Position.Y, 0) - auxvector, vPerpendicular);
                        if (ang > 90)
                        {
                            vPerpendicular *= -1;
                        }

                        // Every hole in the row, center included, takes the same shift.
                        foreach (var item in ListEditBurdenSpacing[i])
                        {
                            item.position += vPerpendicular * (float)(dist);
                        }
                    }

                    var angle = Main.getXNA().getCamera().getHAngle();
                    // Acos(Cos(a)) folds the camera angle into 0 to 180 degrees, and 270 is then
                    // subtracted. For example, 30 and -30 both become 30, and then -240.
                    angle = (float)(Math.Acos(Math.Cos(angle / 180f * Math.PI)) / Math.PI * 180) - 270;

                    Vector3 vAxisX = Vector3.UnitX;
                    vAxisX = Mathes.RotationXYbyAnyDegrees(vAxisX, Vector3.Zero, -angle);
                    vAxisX.Normalize();

                    Vector3 vAxisY = Vector3.UnitY;
                    vAxisY = Mathes.RotationXYbyAnyDegrees(vAxisY, Vector3.Zero, -angle);
                    vAxisY.Normalize();

                    // Every row gets the same nudge, and it is subtracted from the position rather
                    // than added.
                    for (int j = 0; j < ListEditBurdenSpacing[i].Count; j++)
                    {
                        ListEditBurdenSpacing[i][j].position -= vAxisX * (float)deltaX + vAxisY * (float)deltaY;
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Makes the hole under screen point e the center of its row and rebuilds the preview. A
        /// hole that is in no row is ignored.
        /// </summary>
        public void tryUpdateCenter(System.Drawing.Point e)
        {
            try
            {
                var hole = Borehole.verifyPointGetBorehole(e, Main);
                if (hole != null)
                {
                    for (int i = 0; i < ListEditBurdenSpacing.Count; i++)
                    {
                        var aux = ListEditBurdenSpacing[i];

                        if (aux.Any(x => x.borehole.Number == hole.Number))
                        {
                            // The old center is cleared first, so the row keeps exactly one
                            // center, even when the clicked hole was already the center.
                            aux.Where(x => x.isCenter).First().isCenter = false;

                            aux.Where(x => x.borehole.Number == hole.Number).First().isCenter = true;

                            update();

                            break;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Tidies an edited burden change. Text that parses is clamped to -10 to 10 and shown with
        /// two decimals, so "12" becomes "10.00". Text that does not parse is replaced by backUp.
        /// </summary>
        private void allBurdens_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2 && e.RowIndex >= 0)
                {
                    if (double.TryParse(allBurdens[2, e.RowIndex].Value.ToString(), out var result))
                    {
                        // The clamp reads the value through NumberComaDotChoose.DotComaSelection,
                        // not through the TryParse result.
                        if (NumberComaDotChoose.DotComaSelection(allBurdens[2, e.RowIndex].Value.ToString()) > 10)
                        {
                            allBurdens[2, e.RowIndex].Value = "10.00";
                        }
                        else if (NumberComaDotChoose.DotComaSelection(allBurdens[2, e.RowIndex].Value.ToString()) < -10)
                        {
                            allBurdens[2, e.RowIndex].Value = "-10.00";
                        }
                        else
                        {
                            allBurdens[2, e.RowIndex].Value = string.Format("{0:0.00}", NumberComaDotChoose.DotComaSelection(allBurdens[2, e.RowIndex].Value.ToString()));
                        }
                    }
                    else
                    {
                        allBurdens[2, e.RowIndex].Value = backUp;
                    }
                }

                // dontUpdate is true only while doubleInput1 or doubleInput2 fills a whole column.
                if (!dontUpdate)
                {
                    update();
                }
            }
            catch
            {
                // If anything above throws, the cell falls back to the text it held when entered.
                if (e.ColumnIndex == 2 && e.RowIndex >= 0)
                {
                    allBurdens[2, e.RowIndex].Value = backUp;
                }
            }
        }

        /// <summary>
        /// Same as the burden handler, except the lower clamp is 0, so "-2" becomes "0.00".
        /// </summary>
        private void allSpacings_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2 && e.RowIndex >= 0)
                {
                    if (double.TryParse(allSpacings[2, e.RowIndex].Value.ToString(), out var result))
                    {
                        if (NumberComaDotChoose.DotComaSelection(allSpacings[2, e.RowIndex].Value.ToString()) > 10)
                        {
                            allSpacings[2, e.RowIndex].Value = "10.00";
                        }
                        else if (NumberComaDotChoose.DotComaSelection(allSpacings[2, e.RowIndex].Value.ToString()) < 0)
                        {
                            allSpacings[2, e.RowIndex].Value = "0.00";
                        }
                        else
                        {
                            allSpacings[2, e.RowIndex].Value = string.Format("{0:0.00}", NumberComaDotChoose.DotComaSelection(allSpacings[2, e.RowIndex].Value.ToString()));
                        }
                    }
                    else
                    {
                        allSpacings[2, e.RowIndex].Value = backUp;
                    }
                }

                if (!dontUpdate)
                {
                    update();
                }
            }
            catch
            {
                if (e.ColumnIndex == 2 && e.RowIndex >= 0)
                {
                    allSpacings[2, e.RowIndex].Value = backUp;
                }
            }
        }

        /// <summary>
        /// Saves the cell's text on entry so that a failed edit can restore it.
        /// </summary>
        private void allBurdens_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    backUp = allBurdens[2, e.RowIndex].Value.ToString();
                }
            }
            catch
            {
            }
        }

        private void allSpacings_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    backUp = allSpacings[2, e.RowIndex].Value.ToString();
                }
            }
            catch
            {
            }
        }

        private void EditBurdenSpacing_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Leaving the form returns the terrain view to free camera mode.
            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
        }

        bool dontUpdate;
        /// <summary>
        /// Writes the same burden change into every row, then runs a single update() at the end.
        /// The designer limits doubleInput1 to -10 to 10.
        /// </summary>
        private void doubleInput1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dontUpdate = true;
                for (int i = 0; i < allBurdens.Rows.Count; i++)
                {
                    allBurdens[2, i].Value = string.Format("{0:0.00}", doubleInput1.Value);
                }
                dontUpdate = false;
                update();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The spacing counterpart, which writes doubleInput2's value into every spacing change
        /// cell.
        /// </summary>
        private void doubleInput2_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dontUpdate = true;
                for (int i = 0; i < allSpacings.Rows.Count; i++)
                {
                    allSpacings[2, i].Value = string.Format("{0:0.00}", doubleInput2.Value);
                }
                dontUpdate = false;
                update();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Changing the step also calls update() through updateLabel(), even though the offsets
        /// stay the same.
        /// </summary>
        private void doubleInput3_ValueChanged(object sender, EventArgs e)
        {
            step = doubleInput3.Value;
            updateLabel();
        }

        /// <summary>
        /// Up, per the button's tooltip.
        /// </summary>
        private void buttonX4_Click(object sender, EventArgs e)
        {
            deltaY += step;
            updateLabel();
        }

        /// <summary>
        /// Down.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            deltaY -= step;
            updateLabel();
        }

        /// <summary>
        /// Right.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            deltaX += step;
            updateLabel();
        }

        /// <summary>
        /// Left.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            deltaX -= step;
            updateLabel();
        }

        /// <summary>
        /// Every arrow press passes through here, so the labels and the preview stay in step with
        /// deltaX and deltaY.
        /// </summary>
        private void updateLabel()
        {
            label1.Text = "Δx = " + string.Format("{0:0.00}", deltaX);
            label2.Text = "Δy = " + string.Format("{0:0.00}", deltaY);

            update();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // We need to establish the worker in the main thread
            try
            {
                BackgroundWorker = new BackgroundWorker();
                BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker_ProgressChanged);
                BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
                BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
                BackgroundWorker.WorkerReportsProgress = true;

                // The shared progress bar is reset before the worker starts. The ProgressChanged
                // and RunWorkerCompleted handlers then update it.
                Main.getProgressBarItem().Value = 0;
                BackgroundWorker.RunWorkerAsync();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the preview in two passes. The first resolves every preview position on the
        /// terrain, and the second moves the holes whose position was found. numberMax counts both
        /// passes.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<FindAltitud.boolPlusPosition> auxUpdateRowsTryFindPositions = new List<FindAltitud.boolPlusPosition>();
                int counti = 0;

                double numberMax = ListEditBurdenSpacing.Sum(x => x.Count) * 2;

                for (int i = 0; i < ListEditBurdenSpacing.Count; i++)
                {
                    for (int j = 0; j < ListEditBurdenSpacing[i].Count; j++)
                    {
                        BackgroundWorker.ReportProgress((int)(100d * (counti) / numberMax));
                        // The results are appended in row-major order, the same order the second
                        // pass walks, so counti can index them there.
                        auxUpdateRowsTryFindPositions.Add(FindAltitud.GetXyzPosition(Main, ListEditBurdenSpacing[i][j].position));
                    }
                }

                // If the user answers No, nothing has been moved yet, because no borehole is
                // changed before this point.
                if (auxUpdateRowsTryFindPositions.Any(x => !x.founded))
                {
                    if (MessageBox.Show("Some positions were not found. Do you wish to continue?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }

                counti = 0;
                for (int i = 0; i < ListEditBurdenSpacing.Count; i++)
                {
                    for (int j = 0; j < ListEditBurdenSpacing[i].Count; j++)
                    {
                        BackgroundWorker.ReportProgress((int)(100d * (counti) / numberMax));
                        // A hole whose position was not found keeps its current place.
                        if (auxUpdateRowsTryFindPositions[counti].founded)
                        {
                            ListEditBurdenSpacing[i][j].borehole.updatePositionKeepingLength(auxUpdateRowsTryFindPositions[counti].position, false, "");
                        }
                        counti++;
                    }
                }

                // After the holes move, every connection and every line of boreholes is refreshed.
                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    Main.getTerrain().ListConnections[i].update();
                }

                LineBorehole.updateAll(Main);
            }
            catch (Exception)
            {

            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.getProgressBarItem().Value = 0;
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The value is capped at 100 before it goes to the progress bar.
            Main.getProgressBarItem().Value = (e.ProgressPercentage > 100) ? 100 : e.ProgressPercentage;
        }
    }
}
