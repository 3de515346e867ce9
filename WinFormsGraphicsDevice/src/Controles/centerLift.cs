/*
 * Computes delay times for boreholes from a user-placed center point and arrows drawn out from it
 * on the terrain view. Mouse handlers drive a small state machine (Status) that moves the center,
 * adds arrows, drags arrow tips or deletes them, and the grid lets the user edit each arrow's BRB
 * value. Each change calls updateTime, which runs a BackgroundWorker. The worker sets each hole's
 * time to its horizontal distance from the center times a BRB taken from the nearest arrow by
 * angle, or blended from the two nearest, then builds that hole's decks. Load saves an undo
 * snapshot, which Cancel restores.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class centerLift : Form
    {
        private Main Main;
        /// <summary>
        /// moveCenter and updateArrow make mouseMove drag the center or one arrow tip;
        /// creatingArrow waits for the mouse-up that places a new arrow; none means the press hit
        /// neither the center nor an arrow tip.
        /// </summary>
        public enum status { moveCenter, updateArrow, creatingArrow, none }
        /// <summary>
        /// Center point in world coordinates; every arrow tip is kept equal to this plus the
        /// arrow's director, so moving the center carries the arrows along.
        /// </summary>
        public Vector3 position;
        public List<centerLiftAux> arrows = new List<centerLiftAux>();
        /// <summary>
        /// Holds a reference to the element of arrows being dragged, so mouseMove edits that arrow
        /// in place.
        /// </summary>
        private centerLiftAux tempArrow = new centerLiftAux();
        public centerLiftAux TempArrow
        {
            get { return tempArrow; }
            set { tempArrow = value; }
        }

        public status Status = status.none;
        /// <summary>
        /// BRB value of the grid row last pressed, written back when an edit is rejected or the
        /// grid reports a data error.
        /// </summary>
        public double backup;
        private BackgroundWorker BackgroundWorker;
        /// <summary>
        /// Set when a recompute is requested while the worker is busy; RunWorkerCompleted then runs
        /// one more pass, so many requests during a run collapse into a single rerun.
        /// </summary>
        private bool timePending;
        public centerLift(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            // The starting center is computed from the positions of all triangulation vertices.
            position = Mathes.getCenterOfPoints(this.Main.getTriangulation().getVertexs().Select(x => { return x.getPosition(); }).ToList());
        }
        /// <summary>
        /// Sets Status from what lies under the press, comparing screen projections with a 20 pixel
        /// radius; any exception is swallowed and leaves Status unchanged.
        /// </summary>
        public void downMouse(System.Drawing.Point e)
        {
            try
            {
                var positionScreen = this.Main.getXNA().getProjectedPointFromRealToScreen(position);
                if (Vector2.Distance(new Vector2(positionScreen.X, positionScreen.Y), new Vector2(e.X, e.Y)) < 20)
                {
                    // A press on the center with Ctrl held drags the center; without Ctrl it
                    // starts a new arrow.
                    if (ModifierKeys.HasFlag(Keys.Control))
                        Status = status.moveCenter;
                    else
                        Status = status.creatingArrow;
                }
                else
                {
                    if (arrows.Count == 0)
                    {
                        Status = status.none;
                    }
                    else
                    {
                        bool wasfound = false;
                        // Tips are tested in list order, so when two tips overlap on screen the
                        // earlier arrow is picked.
                        for (int i = 0; i < arrows.Count; i++)
                        {
                            var position = this.Main.getXNA().getProjectedPointFromRealToScreen(arrows[i].position);
                            if (Vector2.Distance(new Vector2(e.X, e.Y), new Vector2(position.X, position.Y)) < 20)
                            {
                                Status = status.updateArrow;
                                TempArrow = arrows[i];
                                wasfound = true;
                                break;
                            }
                        }
                        if (!wasfound)
                            Status = status.none;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Handles release in three cases: a click (press and release within 20 pixels) that hit
        /// nothing moves the center there, a creatingArrow release adds an arrow, and any other
        /// active status ends with a recompute.
        /// </summary>
        public void upMouse(System.Drawing.Point e)
        {
            if (Vector2.Distance(new Vector2(this.Main.getXNA().MouseEvents.MouseDownClickPosition.X, this.Main.getXNA().MouseEvents.MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20 && Status == status.none)
            {
                var position = this.Main.getXNA().MouseEvents.MouseActualPositionV3;
                this.position = position;
                // Tips are rebuilt from the stored directors, so the fan of arrows keeps its shape
                // around the new center.
                for (int j = 0; j < arrows.Count; j++)
                    arrows[j].position = this.position + arrows[j].director;

                updateTime();

                return;
            }
            if (Status == status.creatingArrow)
            {
                // A release within 30 pixels of the projected center adds no arrow; this returns
                // before Status is reset.
                if (Vector3.Distance(this.Main.getXNA().getProjectedPointFromRealToScreen(position), new Vector3(e.X, e.Y, 0)) < 30)
                {
                    return;
                }
                var terrain = FindAltitud.GetXyzPosition(this.Main, e);
                if (terrain.founded)
                {

                    // New arrows get the next order number, the palette color for their index and
                    // a default BRB of 5; director is stored so later center moves keep the tip's
                    // offset.
                    arrows.Add(new centerLiftAux { position = terrain.position, director = terrain.position - position, order = arrows.Count + 1, color = getColor(arrows.Count), BRB = 5});
                    updateTable();
                }

            }
            if (Status != status.none)
                updateTime();
            Status = status.none;
        }
        /// <summary>
        /// Deletes the first arrow whose screen segment from center to tip passes within 5 pixels
        /// of the right-click, then renumbers and recomputes.
        /// </summary>
        public void upMouseRight(System.Drawing.Point e)
        {
            var center = this.Main.getXNA().getProjectedPointFromRealToScreen(position);
            for (int i = 0; i < arrows.Count; i++)
            {
                var temp = this.Main.getXNA().getProjectedPointFromRealToScreen(arrows[i].position);
                if (Mathes.verifyIfPointIsInsideLineSegment(center, temp, new Vector3(e.X, e.Y, 0), 5))
                {
                    // Filtering by reference removes exactly that arrow object; the list is
                    // rebuilt, so bound grid data is refreshed by updateTable.
                    arrows = arrows.Where(x => { return x != arrows[i]; }).ToList();
                    updateTable();
                    updateTime();
                    return;
                }
            }
        }
        /// <summary>
        /// Follows the mouse during a drag; exceptions are swallowed.
        /// </summary>
        public void mouseMove(System.Drawing.Point e)
        {
            try
            {
                if (Status == status.updateArrow)
                {
                    var actualPosition = this.Main.getXNA().MouseEvents.MouseActualPositionV3;
                    tempArrow.position = new Vector3(actualPosition.X, actualPosition.Y, actualPosition.Z);
                    tempArrow.director = tempArrow.position - position;
                    // Recomputes on every move while dragging a tip; calls made during a run only
                    // set timePending.
                    updateTime();
                }
                else
                {
                    if (Status == status.moveCenter)
                    {
                        var actualPosition = this.Main.getXNA().MouseEvents.MouseActualPositionV3;
                        position = actualPosition;
                        // Center drags recompute nothing here; upMouse recomputes on release
                        // because Status is still moveCenter.
                        for (int j = 0; j < arrows.Count; j++)
                            arrows[j].position = position + arrows[j].director;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Renumbers orders 1..n after additions or deletions and rebinds the grid to arrows.
        /// </summary>
        private void updateTable()
        {
            for (int i = 0; i < arrows.Count; i++)
                arrows[i].order = i + 1;

            // Clearing the source first forces the grid to rebuild its columns and rows from the
            // current list.
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = new BindingSource { DataSource = arrows };

            dataGridView1.Columns[0].Visible = false;
            dataGridView1.Columns[4].Visible = false;
            dataGridView1.Columns[0].Visible = false;
            dataGridView1.Columns[1].ReadOnly = true;
            // Column 3 is painted entirely in the arrow's color, text and selection included, so
            // it reads as a swatch; column 1 stays black on white.
            for (int i = 0; i < arrows.Count; i++)
            {
                dataGridView1[3, i].Style.ForeColor = System.Drawing.Color.FromArgb(arrows[i].color.R, arrows[i].color.G, arrows[i].color.B);
                dataGridView1[3, i].Style.BackColor = System.Drawing.Color.FromArgb(arrows[i].color.R, arrows[i].color.G, arrows[i].color.B);
                dataGridView1[3, i].Style.SelectionBackColor = System.Drawing.Color.FromArgb(arrows[i].color.R, arrows[i].color.G, arrows[i].color.B);
                dataGridView1[3, i].Style.SelectionForeColor = System.Drawing.Color.FromArgb(arrows[i].color.R, arrows[i].color.G, arrows[i].color.B);

                dataGridView1[1, i].Style.ForeColor = System.Drawing.Color.Black;
                dataGridView1[1, i].Style.BackColor = System.Drawing.Color.White;
                dataGridView1[1, i].Style.SelectionBackColor = System.Drawing.Color.White;
                dataGridView1[1, i].Style.SelectionForeColor = System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// Skips when there are no arrows, so deleting the last arrow leaves the holes' last
        /// computed times.
        /// </summary>
        private void updateTime()
        {
            if (arrows.Count == 0)
                return;
            // Only one worker runs at a time; a request during a run is queued through
            // timePending.
            if (BackgroundWorker != null && BackgroundWorker.IsBusy)
            {
                timePending = true;
                return;
            }
            BackgroundWorker = new BackgroundWorker();
            BackgroundWorker.WorkerReportsProgress = true;
            BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs after the worker finishes: clears the progress bar, asks Main to refresh detonating
        /// times, then starts the queued pass if one was requested.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Main.getProgressBarItem().Value = 0;

            this.Main.FindDetonatingTimes.TryFindTimes();
            if (timePending)
            {
                timePending = false;
                updateTime();
            }
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Values above 100 are not passed to the progress bar.
            if (e.ProgressPercentage <= 100)
                this.Main.getProgressBarItem().Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Selects holes, assigns each a time from the arrows, then builds its decks. Progress runs
        /// 0–30 over zones and 30–100 over holes. Any exception ends the pass silently.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<Borehole> holes = new List<Borehole>();

                Detonator ElectronicDetonator;
                // Uses the database detonator whose name matches the selected electronic
                // detonator, or a new zero-time, zero-price electronic one when none matches.
                if(!DatabaseExtraction.getDetonators().Any(x => x.Name == this.Main.getSelectedElectronicDetonator()))
                    ElectronicDetonator = new Detonator { Name = this.Main.getSelectedElectronicDetonator(), TimeInhole = 0, TimeSurface = 0, TypeDetonator = Detonator.typeOfDetonator.Electronic, Price = 0 };
                else ElectronicDetonator = DatabaseExtraction.getDetonators().First(x => x.Name == this.Main.getSelectedElectronicDetonator());

                var ElectronicDetonatorAux = ElectronicDetonator;
                ElectronicDetonatorAux.TimeInhole = 0;
                ElectronicDetonatorAux.TimeSurface = 0;

                // With zones, only holes inside a zone that contains the center are timed; if
                // several zones contain it, the last one wins, and if none does, all holes are
                // used.
                if (this.Main.getTerrain().GeometricalZone.Count == 0)
                {
                    holes = this.Main.getTerrain().BoreholesList;
                }
                else
                {
                    bool hasGeometricalZone = false;
                    for (int index = 0; index < this.Main.getTerrain().GeometricalZone.Count; index++)
                    {
                        BackgroundWorker.ReportProgress((int)((30d * index) / this.Main.getTerrain().GeometricalZone.Count));
                        var zone = this.Main.getTerrain().GeometricalZone[index];
                        if (Mathes.VerifyIfPointIsInsidePolygon(zone.points, position))
                        {
                            hasGeometricalZone = true;
                            holes = this.Main.getTerrain().BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(zone.points, x.Position)).ToList();
                        }
                    }
                    if (!hasGeometricalZone)
                        holes = this.Main.getTerrain().BoreholesList;
                }

                // Divisor for BRB: 1 when metric, 0.30478 otherwise, so imperial results come out
                // larger.
                double Conversion = this.Main.getConfiguration().IsMetric ? 1 : 0.30478;

                if (holes.Count > 0)
                {

                    for (int i = 0; i < holes.Count; i++)
                    {
                        BackgroundWorker.ReportProgress(30 + (int)((70d * i) / holes.Count));
                        if (arrows.Count == 0)
                        {
                            holes[i].DetonatingTime = 0;
                            holes[i].InholeDetonator.TimeInhole = 0;
                        }
                        else if (arrows.Count == 1 || !checkBox1.Checked)
                        {
                            // One arrow, or blending off: the arrow with the smallest angle to the
                            // center-to-hole direction sets the BRB.
                            var nearestArrow = arrows.Select(x => { return new { x, angles = Mathes.angleBetweenVectors(holes[i].Position - position, x.position - position) }; })
                                .OrderBy(x => x.angles).Select(x => x.x).First();
                            // Distance ignores Z. Example: a hole 40 units from the center
                            // horizontally with BRB 5 gets 200 metric, or 40*5/0.30478 ≈ 656.3
                            // otherwise.
                            var CHB = Vector3.Distance(new Vector3(holes[i].Position.X, holes[i].Position.Y, 0),
                                               new Vector3(position.X, position.Y, 0)) * nearestArrow.BRB / Conversion;

                            holes[i].DetonatingTime = CHB;
                            holes[i].InholeDetonator.TimeInhole = CHB;
                        }
                        else
                        {
                            // Blending on: the two arrows with the smallest angles to the hole's
                            // direction, taken by angle alone, not by which side they lie on.
                            var twoAngles = arrows.Select(x => { return new { x, angles = Mathes.angleBetweenVectors(holes[i].Position - position, x.position - position) }; })
                                .OrderBy(x => x.angles)
                                .Take(2).ToList();

                            double sumOfAngles = twoAngles[0].angles + twoAngles[1].angles;

                            // Each weight is the other arrow's angle over the sum, so the closer
                            // arrow counts more. Example: angles 30 and 60, BRBs 6 and 3, metric:
                            // 60/90*6 + 30/90*3 = 5, so 40 units gives 200.
                            double brb = ((sumOfAngles - twoAngles[0].angles) / sumOfAngles) * twoAngles[0].x.BRB / Conversion +
                                            ((sumOfAngles - twoAngles[1].angles) / sumOfAngles) * twoAngles[1].x.BRB / Conversion;

                            var CHB = Vector3.Distance(new Vector3(holes[i].Position.X, holes[i].Position.Y, 0),
                                               new Vector3(position.X, position.Y, 0)) * brb;

                            holes[i].DetonatingTime = CHB;
                            holes[i].InholeDetonator.TimeInhole = CHB;
                        }
                    }
                    var auxDeckOption = this.Main.getDeckOptions();

                    foreach (var hole in holes)
                    {
                        deck.associateDecks(hole, Main);

                        // Decks are rebuilt from scratch each pass, one per entry in DecksAux,
                        // each with its own copies of the detonator.
                        hole.Deck = new List<deck>();
                        double timeInside = hole.InholeDetonator.TimeInhole;
                        for (int i = 0; i < hole.DecksAux.Count; i++)
                        {

                            // Deck i fires at the rounded hole time plus deckElectronicTime*(i+1),
                            // floored at 0. Example: 200.4 with step 10 gives 210, 220, 230.
                            // Math.Round rounds halves to even.
                            hole.Deck.Add(new deck
                            {
                                Connector = ElectronicDetonator.getCopy(),
                                Detonator = ElectronicDetonator.getCopy(),
                                Mode = 3,
                                Ordem = 0,
                                detonatingTime = Math.Round(timeInside,0) + auxDeckOption.deckElectronicTime * (i + 1) >= 0 ? Math.Round(timeInside,0) + auxDeckOption.deckElectronicTime * (i + 1) : 0
                            });

                        }
                        hole.InholeDetonator.TimeInhole = Math.Round(timeInside, 0);
                        hole.DetonatingTime = Math.Round(timeInside,0);
                        // Negative hole times are clamped only for the reversed deck sequence
                        // below.
                        if (timeInside < 0d)
                        {
                            timeInside = 0;
                        }
                        double toAdd = 0;
                        // With a negative step, decks are retimed from last to first, each |step|
                        // after the previous, and the hole fires after all of them. Example: time
                        // 200, step -10, three decks: 220, 210, 200, hole 230.
                        if (auxDeckOption.deckElectronicTime < 0)
                        {
                            for (int i = hole.Deck.Count - 1; i >= 0; i--)
                            {
                                if (hole.DecksAux.Count > i)
                                {
                                    hole.Deck[i].detonatingTime = Math.Round(timeInside + toAdd, 0);
                                    hole.Deck[i].Detonator.TimeInhole = hole.Deck[i].detonatingTime;
                                    toAdd += toAdd = Math.Abs(auxDeckOption.deckElectronicTime);

                                }
                            }
                            hole.DetonatingTime = Math.Round(timeInside + toAdd, 0);
                            hole.InholeDetonator.TimeInhole = Math.Round(hole.DetonatingTime, 0);
                        }
                        //set deck time
                    }
                    // Runs once after all holes have new times.
                    this.Main.updateExtraDetonatorsTime();
                }
            }
            catch { }
        }
        /// <summary>
        /// Fixed 20-color palette; the index wraps, so the 21st arrow reuses the first color.
        /// </summary>
        public Color getColor(int intColor)
        {
            var colorVector = new List<Color>
            {
                Color.FromNonPremultiplied(230, 25, 75, 255),
                Color.FromNonPremultiplied(60, 180, 75, 255),
                Color.FromNonPremultiplied(255, 255, 25, 255),
                Color.FromNonPremultiplied(0, 130, 200, 255),
                Color.FromNonPremultiplied(245, 130, 48, 255),
                Color.FromNonPremultiplied(145, 30, 180, 255),
                Color.FromNonPremultiplied(70, 240, 240, 255),
                Color.FromNonPremultiplied(240, 50, 230, 255),
                Color.FromNonPremultiplied(210, 245, 60, 255),
                Color.FromNonPremultiplied(250, 190, 190, 255),
                Color.FromNonPremultiplied(0, 128, 128, 255),
                Color.FromNonPremultiplied(230, 190, 255, 255),
                Color.FromNonPremultiplied(170, 110, 40, 255),
                Color.FromNonPremultiplied(255, 250, 200, 255),
                Color.FromNonPremultiplied(128, 0, 0, 255),
                Color.FromNonPremultiplied(170, 255, 195, 255),
                Color.FromNonPremultiplied(128, 128, 0, 255),
                Color.FromNonPremultiplied(0, 0, 128, 255),
                Color.FromNonPremultiplied(0, 0, 0, 255),
                Color.FromNonPremultiplied(255, 255, 255, 255)
                                                                        };
            return colorVector[intColor % 20];
        }

        /// <summary>
        /// Snapshots state for Cancel and switches the terrain into center-lift mode before the
        /// grid is first filled.
        /// </summary>
        private void centerLift_Load(object sender, EventArgs e)
        {
            Main.UndoRedoClass.save();
            this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.CenterLift);
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = new BindingSource { DataSource = arrows };
            updateTable();
        }

        /// <summary>
        /// Returns the terrain to free camera however the form closes.
        /// </summary>
        private void centerLift_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
        }

        /// <summary>
        /// Toggles between nearest-arrow and two-arrow blending.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            updateTime();
        }

        /// <summary>
        /// Any bad value in the BRB column is replaced with the value saved at the last cell press.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
                dataGridView1[2, e.RowIndex].Value = backup;
        }

        /// <summary>
        /// Validates BRB edits: unparsable or negative input reverts to backup, valid input is
        /// normalized by NumberComaDotChoose. A recompute follows any cell edit.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2 && e.RowIndex >= 0)
                {
                    if (double.TryParse(dataGridView1[2, e.RowIndex].Value.ToString(), out double a))
                    {
                        if (a >= 0)
                        {
                            dataGridView1[2, e.RowIndex].Value = NumberComaDotChoose.DotComaSelection(dataGridView1[2, e.RowIndex].Value.ToString()).ToString();
                        }
                        else
                            dataGridView1[2, e.RowIndex].Value = backup;
                    }
                    else
                        dataGridView1[2, e.RowIndex].Value = backup;
                }
            }
            catch { }
            updateTime();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Restores the snapshot taken at load, discarding center, arrows and timing changes, then
        /// closes.
        /// </summary>
        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Main.UndoRedoClass.undo();
            this.Close();
        }

        /// <summary>
        /// Saves the row's current BRB before editing starts, so CellEndEdit and DataError can
        /// restore it.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if(e.RowIndex >= 0)
                {
                    this.backup = NumberComaDotChoose.DotComaSelection(dataGridView1[2, e.RowIndex].Value.ToString());
                }
            }
            catch { }
        }
    }
    /// <summary>
    /// One arrow: tip position in world space, display order, BRB rate, palette color, and
    /// director, the tip's offset from the center.
    /// </summary>
    public class centerLiftAux
    {
        public Vector3 position { get; set; }
        public int order { get; set; }
        public double BRB { get; set; }
        public Color color { get; set; }
        public Vector3 director { get; set; }
    }
}
