/*
 * Builds a parallel copy of a chain of connected terrain lines. The user picks lines by clicking
 * in the 3D view, calculate shifts the chain sideways by the chosen offset into the Points
 * polyline, and Apply turns that polyline into new points and lines on the terrain. The picked
 * lines form a singly linked chain through each Line's Sun reference, headed by the Lines field.
 * selectLine grows or trims the chain one click at a time, doubleClick collects a whole connected
 * run at once, and getAllFamily and addToFamily walk it. Clicks and control changes call
 * calculate, which reads the lines' V1/V2 copies of their endpoint positions and may swap them to
 * orient the chain, so the constructor and Apply refresh those copies from the endpoint spheres.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using static WinFormsGraphicsDevice.Class.General_Class.Configuration;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class DuplicateLines : Form
    {
        /// <summary>
        /// Owning main window; gives access to the terrain, configuration, triangulation and XNA
        /// view used throughout.
        /// </summary>
        readonly Main                            Main;
               /// <summary>
               /// Divisor turning the offset input into scene units: 1.0 when metric, 3.281 when
               /// the Load handler switches to feet, so 3 ft becomes 3 / 3.281 ≈ 0.914.
               /// </summary>
               double                            factor       = 1.0;
               /// <summary>
               /// Set by doubleClick so that the next selectLine call returns at once without
               /// changing the chain.
               /// </summary>
               bool                              jumpSimpleClick;
        /// <summary>
        /// Head of the selected chain; each further line is reached through the Sun reference of
        /// the one before. Null means nothing is selected, and calculate then does nothing.
        /// </summary>
        public Line                              Lines;
        /// <summary>
        /// Offset polyline made by calculate, one vertex per joint; Apply turns each consecutive
        /// pair into a terrain line.
        /// </summary>
        public List<Vector3>                     Points       = new List<Vector3>();
               /// <summary>
               /// Difference between the toe position input and its value at load, updated on each
               /// change of that input.
               /// </summary>
               double                            deltaZ;
               /// <summary>
               /// Toe position value captured at load as the baseline for deltaZ.
               /// </summary>
               double                            toePos;
        
        #region Constructor

        /// <summary>
        /// Switches the terrain into the duplicate-lines status and copies every line's endpoint
        /// sphere positions into V1/V2, which the selection and offset code read and may reorder.
        /// </summary>
        public DuplicateLines(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            Main.getConfiguration().setStatusTerrain(StatusTerrain.DuplicateLines);
            // V1/V2 are new vectors built from the sphere positions, so swapping them later in
            // calculate leaves the drawn points where they are.
            for (int i = 0; i < Main.getTerrain().GeometricalLines.Count; i++)
            {
                Main.getTerrain().GeometricalLines[i].V1 = new Vector3(Main.getTerrain().GeometricalLines[i].p1.sphere.Position.X,
                                                                       Main.getTerrain().GeometricalLines[i].p1.sphere.Position.Y,
                                                                       Main.getTerrain().GeometricalLines[i].p1.sphere.Position.Z);

                Main.getTerrain().GeometricalLines[i].V2 = new Vector3(Main.getTerrain().GeometricalLines[i].p2.sphere.Position.X,
                                                                       Main.getTerrain().GeometricalLines[i].p2.sphere.Position.Y,
                                                                       Main.getTerrain().GeometricalLines[i].p2.sphere.Position.Z);
            }
        }
        #endregion

        #region Select Line
        /// <summary>
        /// Handles a single click at screen point e: finds the first line whose projected segment
        /// lies under the cursor, then starts, trims or extends the chain with it, and finally
        /// recomputes the offset.
        /// </summary>
        public void selectLine(System.Drawing.Point e)
        {
            try
            {
                // A single click that follows a double click is swallowed here; returning from
                // inside the try also skips the calculate call at the end.
                if (Main.getTerrain().GeometricalLines.Count == 0 || jumpSimpleClick)
                {
                    jumpSimpleClick = false;
                    return;
                }

                for (int i = 0; i < Main.getTerrain().GeometricalLines.Count; i++)
                {
                    Vector3 p1 = Main.getTerrain().GeometricalLines[i].V1;
                    Vector3 p2 = Main.getTerrain().GeometricalLines[i].V2;
                    // Lines shorter than 0.01 are skipped, as they have no direction to pick
                    // along.
                    if (Vector3.Distance(p1, p2) > 0.01f)
                    {
                        p1 = Main.getXNA().getProjectedPointFromRealToScreen(p1);
                        p2 = Main.getXNA().getProjectedPointFromRealToScreen(p2);

                        // At least one projected endpoint must have a depth below 1.0 for the line
                        // to be considered.
                        if (p1.Z < 1.0f || p2.Z < 1.0f)
                        {
                            // The hit test runs in screen space with depth dropped, passing 15 as
                            // the tolerance around the segment.
                            if (Mathes.verifyIfPointIsInsideLineSegment(new Vector3(p1.X, p1.Y, 0), new Vector3(p2.X, p2.Y, 0), new Vector3(e.X, e.Y, 0), 15))
                            {
                                Line LineSelected = Main.getTerrain().GeometricalLines[i];
                                // First pick: every Sun link left over from earlier chains is
                                // cleared so the new head starts alone.
                                if (Lines == null)
                                {
                                    for (int j = 0; j < Main.getTerrain().GeometricalLines.Count; j++)
                                        Main.getTerrain().GeometricalLines[j].Sun = null;
                                    Lines = LineSelected;
                                }
                                else
                                {
                                    // Snapshot of the chain from head to tail, taken before this
                                    // click changes anything.
                                    List<Line> LF = getAllFamily();
                                    if (LF.Any(x => x == LineSelected))
                                    {
                                        // Clicking the head drops the whole selection; clicking a
                                        // later member cuts the chain just before it, dropping
                                        // that line and everything after it.
                                        if (Lines == LineSelected)
                                            Lines = null;
                                        else
                                            for (Line line = Lines; line.Sun != null; line = line.Sun)
                                                if (line.Sun == LineSelected)
                                                {
                                                    line.Sun = null;
                                                    break;
                                                }
                                    }
                                    else
                                    {
                                        // A line outside the chain loses any stale link before it
                                        // can be attached.
                                        LineSelected.Sun = null;
                                        // Append test at the tail: the picked line must touch the
                                        // tail's V1 (and below, its V2) within 0.01, and that
                                        // vertex must be touched by exactly one chain member, so
                                        // the chain never branches at an inner joint.
                                        Vector3 VF = LF.Last().V1;
                                        if ((Vector3.Distance(VF, LineSelected.V1) < 0.01f | Vector3.Distance(VF, LineSelected.V2) < 0.01f) 
                                            && LF.Where(x => Vector3.Distance(x.V1, VF) < 0.01f || Vector3.Distance(x.V2, VF) < 0.01f).Count() == 1) 
                                            addToFamily(LineSelected);
                                        VF = LF.Last().V2;
                                        if ((Vector3.Distance(VF, LineSelected.V1) < 0.01f | Vector3.Distance(VF, LineSelected.V2) < 0.01f)
                                            && LF.Where(x => Vector3.Distance(x.V1, VF) < 0.01f || Vector3.Distance(x.V2, VF) < 0.01f).Count() == 1)
                                            addToFamily(LineSelected);

                                        // Prepend is tried only once the chain has two or more
                                        // lines; with one line the head is also the tail, and the
                                        // append tests above already cover both of its ends.
                                        if (LF.Count > 1)
                                        {
                                            VF = LF.First().V2;
                                            if ((Vector3.Distance(VF, LineSelected.V1) < 0.01f | Vector3.Distance(VF, LineSelected.V2) < 0.01f)
                                                && LF.Where(x => Vector3.Distance(x.V1, VF) < 0.01f || Vector3.Distance(x.V2, VF) < 0.01f).Count() == 1)
                                            {
                                                // Prepending makes the picked line the new head,
                                                // with the old head as its Sun.
                                                LineSelected.Sun = Lines;
                                                Lines = LineSelected;
                                            }

                                            VF = LF.First().V1;
                                            if ((Vector3.Distance(VF, LineSelected.V1) < 0.01f | Vector3.Distance(VF, LineSelected.V2) < 0.01f)
                                                && LF.Where(x => Vector3.Distance(x.V1, VF) < 0.01f || Vector3.Distance(x.V2, VF) < 0.01f).Count() == 1)
                                            {
                                                LineSelected.Sun = Lines;
                                                Lines = LineSelected;
                                            }
                                        }
                                    }
                                }
                                // Only the first line found under the cursor is processed per
                                // click.
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            // Runs even when the loop found nothing or threw, so the preview follows the current
            // chain.
            calculate();
        }
        #endregion

        #region Double Click
        /// <summary>
        /// Handles a double click: selects the line under the cursor, builds the whole connected
        /// run through it by linking lines that share an endpoint in XY within 0.01, then
        /// recomputes the offset.
        /// </summary>
        public void doubleClick(System.Drawing.Point e)
        {
            try
            {
                if (Main.getTerrain().GeometricalLines.Count == 0) return;

                Line LineSelected = null;
                // Every existing link is cleared first, so any previous chain is discarded even if
                // the click hits no line.
                for (int i = 0; i < Main.getTerrain().GeometricalLines.Count; i++)
                    Main.getTerrain().GeometricalLines[i].Sun = null;

                for (int i = 0; i < Main.getTerrain().GeometricalLines.Count; i++)
                {
                    Vector3 p1 = Main.getTerrain().GeometricalLines[i].V1;
                    Vector3 p2 = Main.getTerrain().GeometricalLines[i].V2;
                    if (Vector3.Distance(p1, p2) > 0.01f)
                    {
                        p1 = Main.getXNA().getProjectedPointFromRealToScreen(p1);
                        p2 = Main.getXNA().getProjectedPointFromRealToScreen(p2);

                        if (p1.Z < 1.0f || p2.Z < 1.0f)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(new Vector3(p1.X, p1.Y, 0), new Vector3(p2.X, p2.Y, 0), new Vector3(e.X, e.Y, 0), 15))
                            {
                                LineSelected = Main.getTerrain().GeometricalLines[i];
                                break;
                            }
                        }
                    }
                }

                if (LineSelected != null)
                {
                    Lines = LineSelected;

                    List<Line> listLines = new List<Line>() { Lines };
                    // Forward walk from the picked line's V2: each step takes the first unlisted
                    // line touching the reference point, appends it as the current tail's Sun and
                    // moves the reference to its far end. Heights are ignored in these
                    // comparisons.
                    Vector3 referenceVector = new Vector3(Lines.V2.X, Lines.V2.Y, 0);
                    Line line = Lines;
                    bool flagStart = true;
                    // Ends when no unlisted line touches the reference, which includes a closed
                    // loop leading back to lines already listed.
                    while (flagStart)
                    {
                        flagStart = false;
                        if (Main.getTerrain().GeometricalLines.Any(x => !listLines.Any(p => p == x) && (Vector3.Distance(new Vector3(x.V1.X, x.V1.Y, 0), referenceVector) < 0.01f ||
                                                                                                        Vector3.Distance(new Vector3(x.V2.X, x.V2.Y, 0), referenceVector) < 0.01f)))
                        {
                            flagStart = true;
                            Line lx = Main.getTerrain().GeometricalLines.First(x => !listLines.Any(p => p == x) && (Vector3.Distance(new Vector3(x.V1.X, x.V1.Y, 0), referenceVector) < 0.01f ||
                                                                                                                    Vector3.Distance(new Vector3(x.V2.X, x.V2.Y, 0), referenceVector) < 0.01f));
                            // Exactly one of these branches runs, because the search only returns
                            // a line with an end at the reference; the branch decides which end
                            // becomes the next reference.
                            if (Vector3.Distance(new Vector3(lx.V1.X, lx.V1.Y, 0), referenceVector) < 0.01f)
                            {
                                listLines.Add(lx);
                                line.Sun = lx;
                                line = lx;
                                referenceVector = new Vector3(lx.V2.X, lx.V2.Y, 0);
                            }
                            else if (Vector3.Distance(new Vector3(lx.V2.X, lx.V2.Y, 0), referenceVector) < 0.01f)
                            {
                                listLines.Add(lx);
                                line.Sun = lx;
                                line = lx;
                                referenceVector = new Vector3(lx.V1.X, lx.V1.Y, 0);
                            }
                        }
                    }

                    // Backward walk from the picked line's V1: each found line becomes the new
                    // head, with the previous head as its Sun, so the chain grows at the front.
                    // Example: picking B in a run A-B-C gives B→C after the forward walk and A→B→C
                    // after this one.
                    referenceVector = new Vector3(Lines.V1.X, Lines.V1.Y, 0);
                    line = Lines;
                    flagStart = true;
                    while (flagStart)
                    {
                        flagStart = false;
                        if (Main.getTerrain().GeometricalLines.Any(x => !listLines.Any(p => p == x) && (Vector3.Distance(new Vector3(x.V1.X, x.V1.Y, 0), referenceVector) < 0.01f ||
                                                                                                        Vector3.Distance(new Vector3(x.V2.X, x.V2.Y, 0), referenceVector) < 0.01f)))
                        {
                            flagStart = true;
                            Line lx = Main.getTerrain().GeometricalLines.First(x => !listLines.Any(p => p == x) && (Vector3.Distance(new Vector3(x.V1.X, x.V1.Y, 0), referenceVector) < 0.01f ||
                                                                                                                    Vector3.Distance(new Vector3(x.V2.X, x.V2.Y, 0), referenceVector) < 0.01f));
                            if (Vector3.Distance(new Vector3(lx.V1.X, lx.V1.Y, 0), referenceVector) < 0.01f)
                            {
                                // The first entry of getAllFamily is the current head, read before
                                // Lines is overwritten.
                                List<Line> referenceListVectors = getAllFamily();
                                Lines = lx;
                                Lines.Sun = referenceListVectors.Count > 0 ? referenceListVectors.First() : null;
                                listLines.Add(lx);
                                line = lx;
                                referenceVector = new Vector3(lx.V2.X, lx.V2.Y, 0);
                            }
                            else if (Vector3.Distance(new Vector3(lx.V2.X, lx.V2.Y, 0), referenceVector) < 0.01f)
                            {
                                List<Line> referenceListVectors = getAllFamily();
                                Lines = lx;
                                Lines.Sun = referenceListVectors.Count > 0 ? referenceListVectors.First() : null;
                                listLines.Add(lx);
                                line = lx;
                                referenceVector = new Vector3(lx.V1.X, lx.V1.Y, 0);
                            }
                        }
                    }
                }

                // Makes the single-click handler ignore its next call, so the click belonging to
                // this double click does not alter the chain just built.
                jumpSimpleClick = true;
                calculate();
            }
            catch (Exception)
            {
                
            }
        }
        #endregion

        #region Get All Family
        /// <summary>
        /// Returns the chain as a list from head to tail. Needs Lines to be non-null; stops at a
        /// null Sun or when the links lead back to the head, so a closed chain is listed once.
        /// </summary>
        List<Line> getAllFamily()
        {
            List<Line> getList = new List<Line>();
            getList.Add(Lines);
            for (Line line = Lines; line.Sun != null && line.Sun != Lines; line = line.Sun)
                getList.Add(line.Sun);

            return getList;
        }
        #endregion

        #region Add to Family
        /// <summary>
        /// Attaches l as the Sun of the current tail. Relies on the chain ending in a null Sun,
        /// since the walk has no other stop.
        /// </summary>
        void addToFamily(Line l)
        {
            Line line; 
            for (line = Lines; line.Sun != null; line = line.Sun) ;
            line.Sun = l;
        }
        #endregion

        #region Duplicate Lines Form Closed
        void DuplicateLines_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns the terrain to free camera mode once the form is closed.
            Main.getConfiguration().setStatusTerrain(StatusTerrain.FreeCam);
        }
        #endregion

        #region Duplicate Lines Load
        void DuplicateLines_Load(object sender, EventArgs e)
        {
            try
            {
                // In imperial mode the offset input is in feet; calculate divides it by factor on
                // use.
                if (!Main.getConfiguration().IsMetric)
                { 
                    factor = 3.281; 
                    label1.Text = "Offset (ft):";
                }
                // Default toe height is the bench bottom level plus the third initial coordinate,
                // an absolute value; calculate and Apply subtract that coordinate again to get
                // scene heights.
                doubleInputToePosition.Value = Main.getConfiguration().getInitialCoordinates()[2] 
                                                  + Main.getBenchBottom().Level;
                toePos = doubleInputToePosition.Value;
                // Setting the input above raises its ValueChanged handler, which writes deltaZ
                // against the old toePos; this resets it to zero against the new baseline.
                deltaZ = 0;
            }
            catch (Exception)
            {
                
            }
        }
        #endregion

        #region Button Close Click
        void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Button Ok Click
        /// <summary>
        /// Turns the previewed Points into terrain geometry: one new line per consecutive pair,
        /// placed either at the toe height or at positions from FindAltitud, then clears the
        /// selection.
        /// </summary>
        void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Fewer than two points add nothing.
                for (int i = 0; i < Points.Count - 1; i++)
                {
                    Vector3 temp1 = Points[i];
                    Vector3 temp2 = Points[i + 1];

                    FindAltitud.boolPlusPosition result1 = new FindAltitud.boolPlusPosition();
                    FindAltitud.boolPlusPosition result2 = new FindAltitud.boolPlusPosition();

                    // With Toe Position ticked, both ends take the toe height converted to scene
                    // units by subtracting the third initial coordinate.
                    if (checkBox2.Checked)
                    {
                        // If the mean vertex height of the triangulation differs from that scene
                        // toe height by more than 3000, Apply stops after the message; segments
                        // added in earlier passes stay, and the selection is kept.
                        if (Math.Abs(Main.getTriangulation().getVertexs().Select(x => x.getPosition().Z).Average() 
                                        - (doubleInputToePosition.Value - Main.getConfiguration().getInitialCoordinates()[2])) > 3000)
                        {
                            MessageBox.Show("Toe position is very far from terrain.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        result1 = new FindAltitud.boolPlusPosition()
                        {
                            founded = true,
                            position = new Vector3(temp1.X, temp1.Y, (float)(doubleInputToePosition.Value 
                                                                     - Main.getConfiguration().getInitialCoordinates()[2]))
                        };

                        result2 = new FindAltitud.boolPlusPosition()
                        {
                            founded = true,
                            position = new Vector3(temp2.X, temp2.Y, (float)(doubleInputToePosition.Value 
                                                                     - Main.getConfiguration().getInitialCoordinates()[2]))
                        };
                    }
                    else
                    {
                        // Otherwise each end's position comes from FindAltitud, which reports
                        // through founded whether it succeeded.
                        result1 = FindAltitud.GetXyzPosition(Main, temp1);
                        result2 = FindAltitud.GetXyzPosition(Main, temp2);
                    }

                    // A segment is added only when both ends were found; others are skipped
                    // without notice.
                    if (result1.founded && result2.founded)
                    {
                        DrawPoint p1 = new DrawPoint(result1.position, 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0));
                        DrawPoint p2 = new DrawPoint(result2.position, 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0));
                        // An existing point within 0.3 of an end is reused instead of adding a new
                        // one, so consecutive segments share their joint point.
                        if (Main.getTerrain().GeometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, result1.position) <= 0.3f))
                            p1 = Main.getTerrain().GeometricalPoints.First(x => Vector3.Distance(x.sphere.Position, result1.position) <= 0.3f);
                        else
                            Main.getTerrain().GeometricalPoints.Add(p1);

                        if (Main.getTerrain().GeometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, result2.position) <= 0.3f))
                            p2 = Main.getTerrain().GeometricalPoints.First(x => Vector3.Distance(x.sphere.Position, result2.position) <= 0.3f);
                        else
                            Main.getTerrain().GeometricalPoints.Add(p2);

                        Main.getTerrain().GeometricalLines.Add(new Line(p1, p2, Main, false));
                    }
                }
                // Clears the selection and preview so the next chain starts empty.
                Lines  = null;
                Points = new List<Vector3>();

                // Refreshes V1/V2 of every line, the new ones included, from the sphere positions,
                // replacing the endpoint swaps calculate made on the selected lines.
                for (int i = 0; i < Main.getTerrain().GeometricalLines.Count; i++)
                {
                    Main.getTerrain().GeometricalLines[i].V1 = new Vector3(Main.getTerrain().GeometricalLines[i].p1.sphere.Position.X,
                                                                           Main.getTerrain().GeometricalLines[i].p1.sphere.Position.Y,
                                                                           Main.getTerrain().GeometricalLines[i].p1.sphere.Position.Z);

                    Main.getTerrain().GeometricalLines[i].V2 = new Vector3(Main.getTerrain().GeometricalLines[i].p2.sphere.Position.X,
                                                                           Main.getTerrain().GeometricalLines[i].p2.sphere.Position.Y,
                                                                           Main.getTerrain().GeometricalLines[i].p2.sphere.Position.Z);
                }
            }
            catch
            {

            }
        }
        #endregion

        #region Double Input 1 Value Changed
        void doubleInput1_ValueChanged(object sender, EventArgs e)
        {
            // Each offset change rebuilds the preview.
            calculate();
        }
        #endregion

        #region Check Box 1 Checked Changed
        void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling Reverse moves the preview to the other side of the chain.
            calculate();
        }
        #endregion

        #region Check Box 2 Checked Changed
        void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // The toe input is editable only while Toe Position is ticked, but calculate reads its
            // value either way.
            doubleInputToePosition.Enabled = checkBox2.Checked;
            calculate();
        }
        #endregion

        #region Calculate
        /// <summary>
        /// Rebuilds Points: each chain line is shifted sideways by the offset along its XY
        /// perpendicular, neighbouring shifted lines are joined at their 2D crossings, a closed
        /// chain is joined at its start, crossings are cut out, and all heights are set to the toe
        /// level. Endpoint swaps made to orient the chain are written back into the lines' V1/V2.
        /// </summary>
        void calculate()
        {
            try
            {
                if (Lines == null) return;

                // Points is rebuilt from scratch on every call.
                Points = new List<Vector3>();
                Vector3 Vector_1 = new Vector3(Lines.V1.X, Lines.V1.Y, Lines.V1.Z);
                Vector3 Vector_2 = new Vector3(Lines.V2.X, Lines.V2.Y, Lines.V2.Z);
                // The direction keeps only X and Y before normalizing and turning 90°, so height
                // differences do not affect the offset direction.
                Vector3 vectorNormalized = Vector_2 - Vector_1;
                vectorNormalized = new Vector3(vectorNormalized.X, vectorNormalized.Y, 0);
                vectorNormalized.Normalize();
                vectorNormalized = Mathes.RotationXYbyAnyDegrees(vectorNormalized, Vector3.Zero, 90);

                if (Lines.Sun != null)
                {
                    // If the head's V1 is the joint with its Sun, the head points against the
                    // chain: its ends are swapped, also in Lines.V1/V2, and the perpendicular
                    // negated so it matches the new V1→V2 direction.
                    if (Vector3.Distance(Lines.Sun.V1, Lines.V1) < 0.01f || 
                        Vector3.Distance(Lines.Sun.V2, Lines.V1) < 0.01f)
                    {
                        vectorNormalized *= -1;
                        Vector3 vector = new Vector3(Vector_2.X, Vector_2.Y, Vector_2.Z);
                        Vector_2 = Vector_1;
                        Vector_1 = vector;
                        Lines.V1 = new Vector3(Vector_1.X, Vector_1.Y, Vector_1.Z);
                        Lines.V2 = new Vector3(Vector_2.X, Vector_2.Y, Vector_2.Z);
                    }

                    // Then, if the Sun meets the head at its V2 end, the Sun's ends are swapped so
                    // it starts at the joint.
                    if (Vector3.Distance(Lines.Sun.V2, Lines.V2) < 0.01f)
                    {
                        Vector3 vector = new Vector3(Lines.Sun.V2.X, Lines.Sun.V2.Y, Lines.Sun.V2.Z);
                        Lines.Sun.V2 = new Vector3(Lines.Sun.V1.X, Lines.Sun.V1.Y, Lines.Sun.V1.Z);
                        Lines.Sun.V1 = new Vector3(vector.X, vector.Y, vector.Z);
                    }
                }

                // Reverse flips the side of the offset for the head here and for each following
                // line in the loop.
                if (checkBox1.Checked) vectorNormalized *= -1;

                // Example: offset 3 in feet mode gives 3 / 3.281 ≈ 0.914 scene units.
                float OffSet = (float)(doubleInput1.Value / factor);
                Vector_1 += vectorNormalized * OffSet;
                Vector_2 += vectorNormalized * OffSet;
                Line referenceVector = Lines;
                
                // A chain of one line gives just its two shifted endpoints.
                if (referenceVector.Sun == null)
                {
                    Points.Add(Vector_1);
                    Points.Add(Vector_2);
                }

                // Lines already walked; together with the head and self-link checks it ends the
                // walk on a cyclic chain.
                List<Line> Lines_Lost = new List<Line>();

                while (referenceVector.Sun != null && referenceVector.Sun != Lines && referenceVector != referenceVector.Sun && 
                       !Lines_Lost.Any(x => x == referenceVector))
                {
                    Lines_Lost.Add(referenceVector);
                    Vector3 posGV1 = new Vector3(referenceVector.Sun.V1.X, referenceVector.Sun.V1.Y, referenceVector.Sun.V1.Z);
                    Vector3 posGV2 = new Vector3(referenceVector.Sun.V2.X, referenceVector.Sun.V2.Y, referenceVector.Sun.V2.Z);
                    Vector3 vectorNormalizedTemp = posGV2 - posGV1;
                    vectorNormalizedTemp = new Vector3(vectorNormalizedTemp.X, vectorNormalizedTemp.Y, 0);
                    vectorNormalizedTemp.Normalize();
                    vectorNormalizedTemp = Mathes.RotationXYbyAnyDegrees(vectorNormalizedTemp, Vector3.Zero, 90);

                    // Orients each following line so its V1 is at the joint with the current line,
                    // negating its perpendicular to match; the joint is looked for at the current
                    // line's V2.
                    if (referenceVector.Sun != null && Vector3.Distance(referenceVector.Sun.V2, referenceVector.V2) < 0.01f)
                    { 
                        Vector3 vector = new Vector3(referenceVector.Sun.V2.X, referenceVector.Sun.V2.Y, referenceVector.Sun.V2.Z);
                        referenceVector.Sun.V2 = new Vector3(referenceVector.Sun.V1.X, referenceVector.Sun.V1.Y, referenceVector.Sun.V1.Z);
                        referenceVector.Sun.V1 = new Vector3(vector.X, vector.Y, vector.Z);
                        posGV1 = new Vector3(referenceVector.Sun.V1.X, referenceVector.Sun.V1.Y, referenceVector.Sun.V1.Z);
                        posGV2 = new Vector3(referenceVector.Sun.V2.X, referenceVector.Sun.V2.Y, referenceVector.Sun.V2.Z);
                        vectorNormalizedTemp *= -1;
                    }

                    if (checkBox1.Checked)
                        vectorNormalizedTemp *= -1;

                    posGV1             += vectorNormalizedTemp * OffSet;
                    posGV2             += vectorNormalizedTemp * OffSet;

                    // Joins the current shifted segment and the next at the crossing of their
                    // infinite 2D lines. Example, with a rotation taking (1,0) to (0,1): head
                    // (0,0)→(10,0) and Sun (10,0)→(10,10) with offset 3 shift to y = 3 and x = 7,
                    // meeting at (7,3), so Points becomes (0,3), (7,3), (7,10).
                    Mathes.intersectionTwoLines lines = Mathes.getIntersectionTwoLines2D(Vector_1, Vector_2, posGV1, posGV2);
                    if (lines.isSingular)
                    {
                        // Parallel neighbours have no crossing: the polyline runs straight on to
                        // the next segment's end, which replaces the previous end point.
                        if (Points.Count == 0)
                            Points.AddRange(new List<Vector3>() { Vector_1, posGV2});
                        else
                            Points[Points.Count - 1] = posGV2;
                    }
                    else
                    {
                        // Otherwise the previous end point is replaced by the crossing and the
                        // next segment's end is appended.
                        if (Points.Count == 0)
                            Points.AddRange(new List<Vector3>() { Vector_1, lines.intersection, posGV2});
                        else
                        {
                            Points[Points.Count - 1] = lines.intersection;
                            Points.AddRange(new List<Vector3>() { posGV2 });
                        }
                    }

                    // The next segment becomes the current one for the following joint.
                    Vector_1 = posGV1;
                    Vector_2 = posGV2;
                    referenceVector = referenceVector.Sun;
                }

                if (Lines.Sun != null)
                {
                    List<Line> F = getAllFamily();
                    // A closed chain, where the head's start meets the tail's end, gets its first
                    // and last segments joined at their crossing, which becomes both the first and
                    // the last point.
                    if (F.Count > 1 && Vector3.Distance(F.First().V1, F.Last().V2) < 0.01f)
                    {
                        Mathes.intersectionTwoLines lines = Mathes.getIntersectionTwoLines2D(Points[0], Points[1], Points[Points.Count - 2], Points[Points.Count - 1]);
                        if (!lines.isSingular)
                        {
                            Points[0] = lines.intersection;
                            Points[Points.Count - 1] = lines.intersection;
                        }
                    }

                    // On the inner side of a bend, offset segments can cross each other. When
                    // segment l cuts segment k strictly between k's ends, the point
                    // after k moves to the crossing and points k+2..l are removed, cutting out the
                    // loop. The scan restarts after every cut and ends after a full pass with no
                    // cut.
                    bool removed = true;
                    while (removed)
                    {
                        removed = false;
                        for (int k = 0; k < Points.Count - 2; k++)
                        {
                            for (int l = k + 1; l < Points.Count - 1; l++)
                            {
                                Vector3 A = Points[k];
                                Vector3 B = Points[k + 1];
                                Vector3 C = Points[l];
                                Vector3 D = Points[l + 1];

                                Mathes.intersectionTwoLines lines = Mathes.getIntersectionTwoLines2D(A, B, C, D);
                                if (!lines.isSingular)
                                {
                                    // Distance-sum test: the crossing lies on AB when |AI| + |IB|
                                    // exceeds |AB| by less than 0.01, and it must also be more
                                    // than 0.01 from A and from B; it must lie on CD by the same
                                    // sum test, ends allowed. Adjacent segments meet at their
                                    // shared point B, so they do not count as crossing.
                                    if (Math.Abs(Vector3.Distance(new Vector3(A.X, A.Y, 0), lines.intersection) + 
                                                 Vector3.Distance(new Vector3(B.X, B.Y, 0), lines.intersection) - 
                                                 Vector3.Distance(new Vector3(A.X, A.Y, 0), new Vector3(B.X, B.Y, 0))) < 0.01 && 
                                                 Vector3.Distance(new Vector3(A.X, A.Y, 0), lines.intersection) > 0.01 &&
                                                 Vector3.Distance(new Vector3(B.X, B.Y, 0), lines.intersection) > 0.01 &&
                                                 Math.Abs(Vector3.Distance(new Vector3(C.X, C.Y, 0), lines.intersection) +
                                                 Vector3.Distance(new Vector3(D.X, D.Y, 0), lines.intersection) -
                                                 Vector3.Distance(new Vector3(C.X, C.Y, 0), new Vector3(D.X, D.Y, 0))) < 0.01)
                                    {
                                        removed = true;
                                        Points[k + 1] = lines.intersection;
                                        for (int m = l; m > k + 1; m--) Points.RemoveAt(m);
                                    }
                                    if (removed) break;
                                }
                            }

                            if (removed) break;
                        }
                    }
                }

                // Every point gets the toe height in scene units, whether or not Toe Position is
                // ticked; unticked, Apply takes positions from FindAltitud instead.
                double z = doubleInputToePosition.Value - Main.getConfiguration().getInitialCoordinates()[2];
                for (int i = 0; i < Points.Count; i++)
                    Points[i] = new Vector3(Points[i].X, Points[i].Y, (float)z);
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Double Input Toe Position Value Changed
        void doubleInputToePosition_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // deltaZ is taken against the value captured at load, and the preview is rebuilt
                // at the new toe height.
                deltaZ = doubleInputToePosition.Value - toePos;
                calculate();
            }
            catch
            {

            }
        }
        #endregion
    }
}
