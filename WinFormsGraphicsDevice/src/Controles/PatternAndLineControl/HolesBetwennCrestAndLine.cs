/*
 * Lays out candidate holes between the terrain crest polyline and one or more lines the user picks
 * in the 3D view. start samples points along the crest at the spacing value, and update casts each
 * sample along the cast direction onto a selected line, then splits that projection into holes at
 * the burden spacing, with the two offsets kept clear at its ends and an optional half-spacing
 * stagger. The points list is rebuilt only by start. Every other input re-runs update over it,
 * which rewrites points, Projections, Holes and rowNumber in place. On Apply a background worker
 * turns each hole into a borehole, and the form closes when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.ComponentModel;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using static WinFormsGraphicsDevice.Class.General_Class.Configuration;
using Borehole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole;


namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    public partial class HolesBetwennCrestAndLine : Form
    {
        /// <summary>
        /// Host window; all terrain, configuration, 3D view, undo and progress bar access goes
        /// through it.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Center of the crest vertices as returned by Mathes.getCenterOfPoints in
        /// initializeVector.
        /// </summary>
        private Vector3 starterPoint;
        /// <summary>
        /// Plan direction along which crest samples are cast toward the selected lines. It is set
        /// from the crest fit in initializeVector and from the azimuth input after that. Each
        /// layout uses crestPoint + directorVector as the second point of the cast, so this
        /// vector's length fixes where that point lies.
        /// </summary>
        private Vector3 directorVector;
        /// <summary>
        /// A new worker is created on each Apply click. It runs the borehole creation off the UI
        /// thread and closes the form when it completes.
        /// </summary>
        private BackgroundWorker BackgroundWorker;

        /// <summary>
        /// Back lines selected by clicking. addLine adds a line or removes it if it is already in
        /// the list. While the list is empty, every layout returns before producing projections.
        /// </summary>
        private List<Line> listLine = new List<Line> {  };
        /// <summary>
        /// One crest-to-hit segment per recorded intersection, rebuilt at the start of every layout
        /// pass.
        /// </summary>
        private List<lineFromCrest> projections = new List<lineFromCrest> { };
        /// <summary>
        /// Crest samples in crest order. start fills only the point field, and each layout pass
        /// rewrites every entry with its hit, direction, tangent and burden text. Tangents are
        /// taken from neighbouring entries, so the order of the list matters.
        /// </summary>
        private List <pointAndVector> points = new List<pointAndVector> { };
        /// <summary>
        /// Hole positions from the latest layout pass, in generation order; BackgroundWorker_DoWork
        /// reads them by index.
        /// </summary>
        private List<Vector3> holes = new List<Vector3> { };
        /// <summary>
        /// Parallel to holes: entry i is the number attached to hole i. Its meaning depends on the
        /// layout. In update2D it is the hole's position along its projection. In several column
        /// layouts it is the projection's index instead.
        /// </summary>
        private List<int> rowNumber = new List<int> { };
        /// <summary>
        /// Feet per meter, reset to 1 in metric mode. Inputs are divided by it to get model
        /// lengths, so in feet mode a burden of 10 becomes 3.048. In metric mode the division
        /// leaves the value unchanged.
        /// </summary>
        private double meter2Feet = 3.28084;

        /// <summary>
        /// Working record for one projection that passed the length checks in the column layouts.
        /// The layouts collect these before placing any hole, so a shared spacing or count can be
        /// derived from all rows first.
        /// </summary>
        private class RowData
        {
            /// <summary>
            /// Copy of the sample entry taken after its hit was found, so point, point2, director
            /// and staggered are all filled in.
            /// </summary>
            public pointAndVector point;
            public double fullLen;
            /// <summary>
            /// Full length minus both offsets; this is the span between the first and last possible
            /// hole.
            /// </summary>
            public double usableLen;
            public Vector3 dir;
            /// <summary>
            /// Position of the first hole: offsetBurden in from the crest point along dir.
            /// </summary>
            public Vector3 start;
            /// <summary>
            /// Index back into points, so results land on the right entry even though projections
            /// that failed the checks are not in the valid list.
            /// </summary>
            public int originalIndex;
        }

        /// <summary>
        /// Segment from a crest sample (v1) to its hit on a back line (v2).
        /// </summary>
        public struct lineFromCrest
        {
            public Vector3 v1;
            public Vector3 v2;
        }

        /// <summary>
        /// State of one crest sample. point is the crest position and point2 the hit on a back
        /// line. director is the unit direction from point to point2, or null while no hit has been
        /// found. staggered is the unit crest tangent. burden is the formatted spacing text, empty
        /// when no holes were placed.
        /// </summary>
        public struct pointAndVector
        {            
            public Vector3 point;
            public Vector3 point2;
            public Vector3 staggered;
            public Vector3? director;
            public string burden;
            public int line;
        }

        /// <summary>
        /// These properties read and replace the same backing fields the methods also use directly.
        /// Assigning a new list through either form replaces the list the other form sees.
        /// </summary>
        public List<pointAndVector> Points { get => points; set => points = value; }
        public List<Line> ListLine { get => listLine; set => listLine = value; }
        public Vector3 StarterPoint { get => starterPoint; set => starterPoint = value; }
        public Vector3 DirectorVector { get => directorVector; set => directorVector = value; }
        public List<lineFromCrest> Projections { get => projections; set => projections = value; }
        public List<Vector3> Holes { get => holes; set => holes = value; }

        /// <summary>
        /// The order of calls matters. InitializeComponent creates the inputs and labels that the
        /// unit check and start read. start samples the crest and refreshes while ListLine is still
        /// empty, so that refresh stops early. initializeVector then sets the cast direction and,
        /// by changing azimuth, can trigger another refresh.
        /// </summary>
        public HolesBetwennCrestAndLine(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            // In metric mode the factor becomes 1, so every multiplication and division by it has
            // no effect. Otherwise the labels switch to feet and the code divides each input by
            // the factor before using it as a model length.
            if (Main.getConfiguration().IsMetric)
            {
                meter2Feet = 1;
            }
            else
            {
                label1.Text = label1.Text.Replace("(m)", "(ft)");
                label2.Text = label2.Text.Replace("(m)", "(ft)");
                label3.Text = label3.Text.Replace("(m)", "(ft)");
                label5.Text = label5.Text.Replace("(m)", "(ft)");
                label8.Text = label8.Text.Replace("(m)", "(ft)");
            }
            start();
            initializeVector();
        }



        /// <summary>
        /// Derives the default cast direction as the perpendicular to a straight-line fit through
        /// the crest vertices, then mirrors that direction in the azimuth input.
        /// </summary>
        private void initializeVector()
        {
            try
            {
                // The center is stored in StarterPoint only; the direction below does not depend
                // on it.
                Vector3 starterPoint = Mathes.getCenterOfPoints(this.Main.getTerrain().CrestAndToe.Crest);
                StarterPoint = starterPoint;
                // The fit result is used as y = X + Y·x. The code takes the two points at x = 1
                // and x = 2, and their difference is (1, slope, 0). For slope 1 that normalizes to
                // about (0.707, 0.707, 0).
                Vector3 regression = Mathes.RegresionMMQ2D(this.Main.getTerrain().CrestAndToe.Crest);
                Vector3 point1 = new Vector3(1, regression.X + regression.Y * 1, 0);
                Vector3 point2 = new Vector3(2, regression.X + regression.Y * 2, 0);
                directorVector = point2 - point1;
                directorVector.Normalize();
                // Rotating the fitted direction by 90 degrees in the XY plane gives a direction
                // across the crest instead of along it.
                directorVector = Mathes.RotationXYbyAnyDegrees(directorVector, Vector3.Zero, 90f);
                // The angle to +Y is folded into 0–360 by taking 360 minus it when the direction
                // points toward negative X. For example, 90 for a vector pointing to −X becomes
                // 270.
                double angle = Mathes.angleBetweenVectors(new Vector3(0, 1, 0), directorVector);
                if (directorVector.X < 0)
                {
                    angle = 360 - angle;
                }
                // Assigning azimuth raises azimuth_ValueChanged, which rebuilds directorVector
                // from the angle and refreshes the layout. The 0.01 tolerance skips that round
                // trip when the input already shows the same angle.
                if (Math.Abs(angle - azimuth.Value) > 0.01)
                {
                    azimuth.Value = angle;
                }
            }
            catch (Exception e)
            {
                // Any exception here, for example from an empty crest list, is shown in a message
                // box instead of ending the constructor.
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Formats the inputs and outcome of one cast into a text block. It includes both ray
        /// points, both back-line endpoints and, when a hit exists, the hit's distance from the
        /// crest point in 3D and in the XY, XZ and YZ planes.
        /// </summary>
        private void LogIntersectionDebug(
            int index,
            Vector3 crestPoint,
            Vector3 rayEnd,
            Vector3 lineP1,
            Vector3 lineP2,
            Vector3? intersection)
        {
            try
            {
                // The text is built step by step, with one labeled field per line.
                string msg =
                    $"--- DEBUG ROW {index} ---\n" +
                    $"p1 (crest):        {crestPoint}\n" +
                    $"p2 (ray end):      {rayEnd}\n" +
                    $"line p3:           {lineP1}\n" +
                    $"line p4:           {lineP2}\n";

                // A null intersection means the cast was singular for this back line; the block
                // then records NONE instead of distances.
                if (intersection.HasValue)
                {
                    Vector3 interp = intersection.Value;
                    // Each planar distance drops one coordinate of the offset. For a hit at (3, 4,
                    // 12) relative to the crest point, the 3D distance is 13, XY is 5, XZ is about
                    // 12.37 and YZ is about 12.65.
                    double dist3D = (interp - crestPoint).Length();
                    double distXY = new Vector3(interp.X - crestPoint.X,
                                                interp.Y - crestPoint.Y,
                                                0f).Length();
                    double distXZ = new Vector3(interp.X - crestPoint.X,
                                                0f,
                                                interp.Z - crestPoint.Z).Length();
                    double distYZ = new Vector3(0f,
                                                interp.Y - crestPoint.Y,
                                                interp.Z - crestPoint.Z).Length();

                    msg += $"intersection:     {interp}\n" +
                           $"dist 3D:          {dist3D:0.###}\n" +
                           $"dist XY:          {distXY:0.###}\n" +
                           $"dist XZ:          {distXZ:0.###}\n" +
                           $"dist YZ:          {distYZ:0.###}\n";
                }
                else
                {
                    msg += $"intersection:     NONE\n";
                }

                msg += "-----------------------------\n";
            }
            catch
            {
                // não deixa o debug derrubar o fluxo
            }
        }


        /// <summary>
        /// Main layout pass. It casts each crest sample onto the nearest selected line ahead of it
        /// and spaces holes along each projection in plan. Each projection gets its own hole count
        /// and step.
        /// </summary>
        private void update2D()
        {
            try
            {
                // Projections is rebuilt on every pass. With no back line selected the method
                // returns here with Holes and rowNumber emptied, and points keep whatever the
                // previous pass left in them.
                Projections = new List<lineFromCrest> { };
                if (ListLine == null || ListLine.Count == 0)
                {
                    Holes = new List<Vector3> { };
                    rowNumber = new List<int> { };
                    return;
                }

                // -------------------- 1) PROJEÇÃO DOS PONTOS MEDIDOS NAS LINHAS --------------------
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;

                    // The stagger direction is the crest tangent at this point: the vector to the
                    // next point, or, for the last point, the vector from the previous one. That
                    // way every point has a tangent. A lone point has no neighbour, so it takes the
                    // plan direction from the first to the last crest vertex.
                    if (points.Count < 2)
                    {
                        List<Vector3> crests = this.Main.getTerrain().CrestAndToe.Crest;
                        staggeredPoint = new Vector3(crests.Last().X - crests.First().X, crests.Last().Y - crests.First().Y, 0);
                    }
                    else if (i == points.Count - 1)
                        staggeredPoint = points[i].point - points[i - 1].point;
                    else
                        staggeredPoint = points[i + 1].point - points[i].point;

                    // Tangents shorter than 1e-6 become zero instead of being normalized, which
                    // would divide by a near-zero length. A zero tangent gives that sample no
                    // stagger offset.
                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    // The entry is reset before casting. A sample that no longer hits any line
                    // therefore keeps director null and is skipped in the hole pass, instead of
                    // reusing a hit from an earlier refresh.
                    points[i] = new pointAndVector() { point = points[i].point, director = null, burden = string.Empty, staggered = staggeredPoint };

                    Vector3 crestPoint = points[i].point;
                    // The cast runs from the crest point through the point one directorVector
                    // away.
                    Vector3 rayEnd = crestPoint + directorVector;

                    // The unit direction is used to measure how far ahead each hit lies. A
                    // near-zero directorVector falls back to +Y, so the dot product below still
                    // has a direction to measure along.
                    Vector3 dirNorm = (directorVector.Length() > 1e-6f) ? Vector3.Normalize(directorVector) : Vector3.UnitY;

                    // bestDist starts at float.MaxValue, so the first hit that passes the forward
                    // test is always taken.
                    float bestDist = float.MaxValue;
                    Vector3 bestInt = crestPoint;
                    bool found = false;

                    for (int l = 0; l < ListLine.Count; l++)
                    {
                        Vector3 lineP1 = ListLine[l].p1.sphere.Position;
                        Vector3 lineP2 = ListLine[l].p2.sphere.Position;

                        // Each selected line is tried in turn. A result with isSingular set is
                        // treated as no hit on that line.
                        var inter = Mathes.IntersectTwoLinesOnlySegment(crestPoint, rayEnd, lineP1, lineP2);
                        if (inter.isSingular)
                            continue;

                        // t is the signed distance of the hit along the cast direction. Hits at or
                        // behind the crest point (t ≤ 1e-6) are dropped, and the smallest
                        // remaining t wins. For hits at t = 12 and t = 20, the hit at 12 is kept.
                        float t = Vector3.Dot(inter.intersection - crestPoint, dirNorm);
                        if (t > 1e-6f && t < bestDist)
                        {
                            bestDist = t;
                            bestInt = inter.intersection;
                            found = true;
                        }
                    }

                    if (found)
                    {
                        // Only the winning hit is recorded, so each crest sample adds at most one
                        // projection.
                        Projections.Add(new lineFromCrest() { v1 = crestPoint, v2 = bestInt });

                        Vector3 newPointDirector = bestInt - crestPoint;
                        if (newPointDirector.Length() > 1e-6f)
                            newPointDirector = Vector3.Normalize(newPointDirector);
                        else
                            newPointDirector = Vector3.Zero;

                        // director and point2 are filled only here. In the next pass,
                        // director.HasValue therefore marks exactly the samples that found a hit
                        // in this refresh.
                        points[i] = new pointAndVector() { point = crestPoint, director = newPointDirector, point2 = bestInt, staggered = staggeredPoint, burden = String.Empty };
                    }
                }

                // -------------------- 2) GERAÇÃO DOS FUROS (PER ROW) --------------------
                Holes = new List<Vector3> { };
                // Holes and rowNumber are replaced together so their indexes stay paired.
                rowNumber = new List<int> { };

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector rowData = points[i];
                    if (!rowData.director.HasValue)
                        continue;

                    pointAndVector segment = points[i];
                    // The projection length is measured in plan: the height difference between
                    // crest point and hit is dropped. A hit 10 across and 5 below counts as 10.
                    Vector3 segVec2 = new Vector3(segment.point2.X - segment.point.X, segment.point2.Y - segment.point.Y, 0f);
                    double fullSegLen = segVec2.Length();

                    // A hit that coincides with the crest point in plan produces no holes and an
                    // empty burden text.
                    if (fullSegLen <= 1e-6)
                    {
                        points[i] = new pointAndVector() { director = points[i].director, point = points[i].point, point2 = points[i].point2, burden = String.Empty, staggered = points[i].staggered };
                        continue;
                    }

                    // The three distance inputs are converted to model lengths for each
                    // projection. In feet mode a burden input of 10 becomes 3.048.
                    double burden_offset = offsetBurden.Value / meter2Feet;
                    double back_offset = offsetBack.Value / meter2Feet;
                    double desiredBurden = burden.Value / meter2Feet;

                    // The offsets trim the projection at both ends: offsetBurden next to the crest
                    // and offsetBack next to the back line. For a plan length of 14 with offsets
                    // of 2 and 2, usableLen is 10.
                    double usableLen = fullSegLen - (burden_offset + back_offset);

                    // When the offsets use up the whole length, the burden is zero, or there is no
                    // direction, the sample keeps its hit but gets no holes.
                    if (usableLen <= 1e-6 || desiredBurden <= 1e-6 || segment.director.Value.Length() <= 1e-6f)
                    {
                        points[i] = new pointAndVector() { director = points[i].director, point = points[i].point, point2 = points[i].point2, burden = String.Empty, staggered = points[i].staggered };
                        continue;
                    }

                    // The hole count is usable length over burden, rounded, plus one, so holes sit
                    // at both ends of the usable span; it never drops below 2. For usableLen 10
                    // and burden 3: round(3.33) + 1 = 4 holes at a step of 10 / 3 ≈ 3.33.
                    // Math.Round rounds halves to even, so 2.5 becomes 2.
                    int rowsCount = Math.Max(2, (int)Math.Round(usableLen / desiredBurden) + 1);
                    double step = usableLen / (rowsCount - 1);

                    // Holes run along the plan direction of the projection and all keep the crest
                    // point's height. Their final positions are resolved by
                    // FindAltitud.GetXyzPosition when Apply runs.
                    Vector3 dir = Vector3.Normalize(segVec2);
                    Vector3 start = segment.point + (dir * (float)burden_offset);

                    int holeIndex = 1;
                    for (int ri = 0; ri < rowsCount; ri++)
                    {
                        Vector3 position = start + dir * (float)(ri * step);
                        // With the staggered box ticked, every second hole along a projection
                        // (holeIndex 2, 4, …) moves sideways along the crest tangent by half the
                        // converted spacing. A spacing of 3 gives a shift of 1.5.
                        Vector3 staggeredPoint = ((holeIndex % 2 == 0) && checkBoxStaggered.Checked)
                            ? segment.staggered * (float)((spacing.Value / meter2Feet) / 2)
                            : Vector3.Zero;
                        Holes.Add(position + staggeredPoint);
                        // The number records the hole's position along its projection, starting at
                        // 1 next to the crest.
                        rowNumber.Add(holeIndex);
                        holeIndex++;
                    }

                    // The spacing text is converted back to display units as step × meter2Feet. In
                    // feet mode a model step of 3.048 shows as 10.00.
                    points[i] = new pointAndVector() { director = points[i].director, point = points[i].point, point2 = points[i].point2, burden = string.Format("{0:0.00}", step * meter2Feet), staggered = points[i].staggered };
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Same two passes as update2D, with three differences. The kept hit is the one at the
        /// smallest straight 3D distance, whichever side of the crest point it lies on. The
        /// projection length includes the height difference. Holes follow the 3D direction to the
        /// hit. Every sample and line pair is also passed to LogIntersectionDebug.
        /// </summary>
        private void updatePerRow()
        {
            try
            {
                Projections = new List<lineFromCrest> { };
                if (ListLine == null || ListLine.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;
                    // Tangent for the stagger: the vector to the next sample, or from the previous
                    // sample for the last one.
                    if (i == points.Count - 1)
                    {
                        staggeredPoint = points[i].point - points[i - 1].point;
                    }
                    else
                    {
                        staggeredPoint = points[i + 1].point - points[i].point;
                    }
                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;
                    // The entry is reset so a sample without a hit keeps director null for the
                    // hole pass.
                    points[i] = new pointAndVector() { point = points[i].point, director = null, burden = string.Empty, staggered = staggeredPoint };
                    Vector3 crestPoint = points[i].point;
                    Vector3 rayEnd = crestPoint + directorVector;

                    float bestDist = float.MaxValue;
                    Vector3 bestInt = crestPoint;
                    bool found = false;

                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 lineP1 = ListLine[k].p1.sphere.Position;
                        Vector3 lineP2 = ListLine[k].p2.sphere.Position;

                        var inter = Mathes.IntersectTwoLinesOnlySegment(crestPoint, rayEnd, lineP1, lineP2);

                        // Singular results are passed on as null so the text shows NONE for that
                        // pair.
                        LogIntersectionDebug(
                                    i,
                                    crestPoint,
                                    rayEnd,
                                    lineP1,
                                    lineP2,
                                    inter.isSingular ? null : inter.intersection
                                );

                        if (inter.isSingular)
                            continue;

                        // The distance is unsigned 3D length. Among lengths above 1e-6, the
                        // smallest one is kept.
                        float distToLine = (inter.intersection - crestPoint).Length();
                        if (distToLine > 1e-6f && distToLine < bestDist)
                        {
                            bestDist = distToLine;
                            bestInt = inter.intersection;
                            found = true;
                        }
                    }

                    if (found)
                    {
                        Projections.Add(new lineFromCrest() { v1 = crestPoint, v2 = bestInt });

                        Vector3 newPointDirector = bestInt - crestPoint;
                        if (newPointDirector.Length() > 1e-6f)
                            newPointDirector = Vector3.Normalize(newPointDirector);
                        else
                            newPointDirector = Vector3.Zero;

                        points[i] = new pointAndVector()
                        {
                            point = crestPoint,
                            director = newPointDirector,
                            point2 = bestInt,
                            staggered = staggeredPoint,
                            burden = String.Empty
                        };
                    }
                }
                Holes = new List<Vector3> { };
                rowNumber = new List<int> { };

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector rowData = points[i];
                    if (!rowData.director.HasValue)
                        continue;

                    pointAndVector segment = points[i];
                    // Here the length is the full 3D distance from crest point to hit, including
                    // the height difference.
                    double segLen = (segment.point2 - segment.point).Length();

                    double burden_offset = offsetBurden.Value / meter2Feet;
                    double back_offset = offsetBack.Value / meter2Feet;
                    double desiredBurden = burden.Value / meter2Feet;

                    double usableLen = segLen - (burden_offset + back_offset);

                    // Projections whose offsets leave no length, or that have no burden or
                    // direction, keep an empty burden and get no holes.
                    if (usableLen <= 1e-6 || desiredBurden <= 1e-6 || segment.director.Value.Length() <= 1e-6f)
                    {
                        points[i] = new pointAndVector()
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = String.Empty,
                            staggered = points[i].staggered
                        };
                        continue;
                    }

                    // Same count rule as update2D: a 3D length of 10 with burden 3 gives 4 holes,
                    // 3.33 apart.
                    int rowsCount = Math.Max(2, (int)Math.Round(usableLen / desiredBurden) + 1);
                    double step = usableLen / (rowsCount - 1);

                    // Holes follow the 3D direction to the hit, so their heights change along the
                    // projection.
                    Vector3 dir = Vector3.Normalize(segment.director.Value);
                    Vector3 start = segment.point + (dir * (float)burden_offset);

                    int holeIndex = 1;
                    for (int rowShot = 0; rowShot < rowsCount; rowShot++)
                    {
                        Vector3 position = start + dir * (float)(rowShot * step);
                        // Even-numbered holes along the projection move by half the converted
                        // spacing along the crest tangent when the box is ticked.
                        Vector3 staggeredPoint = ((holeIndex % 2 == 0) && checkBoxStaggered.Checked)
                            ? segment.staggered * (float)((spacing.Value / meter2Feet) / 2)
                            : Vector3.Zero;
                        Holes.Add(position + staggeredPoint);
                        rowNumber.Add(holeIndex);
                        holeIndex++;
                    }

                    // The burden text is shown in display units, the same way update2D shows it.
                    points[i] = new pointAndVector()
                    {
                        director = points[i].director,
                        point = points[i].point,
                        point2 = points[i].point2,
                        burden = string.Format("{0:0.00}", step * meter2Feet),
                        staggered = points[i].staggered
                    };
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Per-projection spacing like update2D, but without choosing a nearest hit. Every selected
        /// line that intersects the cast adds a projection and overwrites points[i]. The last line
        /// in ListLine order that gives a hit therefore decides where that sample's holes go.
        /// </summary>
        private void updatePerRow2()
        {
            try
            {
                // Projections is cleared before casting; below it can receive several segments per
                // crest sample, one for each line that is hit.
                Projections = new List<lineFromCrest>();
                if (ListLine == null || ListLine.Count == 0)
                {
                    return;
                }

                // -------------------- 1) PROJEÇÃO DOS PONTOS MEDIDOS NAS LINHAS --------------------
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;

                    if (i == points.Count - 1)
                        staggeredPoint = points[i].point - points[i - 1].point;
                    else
                        staggeredPoint = points[i + 1].point - points[i].point;

                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    // The reset clears director, so samples that hit nothing are skipped in the
                    // hole pass.
                    points[i] = new pointAndVector
                    {
                        point = points[i].point,
                        director = null,
                        burden = string.Empty,
                        staggered = staggeredPoint
                    };

                    Vector3 crestPoint = points[i].point;
                    Vector3 rayEnd = crestPoint + directorVector;

                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 lineP1 = ListLine[k].p1.sphere.Position;
                        Vector3 lineP2 = ListLine[k].p2.sphere.Position;

                        // Unlike update2D, a hit is accepted here without checking which side of
                        // the crest point it lies on.
                        var inter = Mathes.IntersectTwoLinesOnlySegment(crestPoint, rayEnd, lineP1, lineP2);
                        if (inter.isSingular)
                            continue;

                        Projections.Add(new lineFromCrest() { v1 = crestPoint, v2 = inter.intersection });

                        Vector3 newPointDirector = inter.intersection - crestPoint;
                        if (newPointDirector.Length() > 1e-6f)
                            newPointDirector = Vector3.Normalize(newPointDirector);
                        else
                            newPointDirector = Vector3.Zero;

                        points[i] = new pointAndVector
                        {
                            point = crestPoint,
                            director = newPointDirector,
                            point2 = inter.intersection,
                            staggered = staggeredPoint,
                            burden = string.Empty
                        };
                    }
                }

                // -------------------- 2) GERAÇÃO DOS FUROS (PER ROW) --------------------
                Holes = new List<Vector3>();
                rowNumber = new List<int>();

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector rowData = points[i];
                    if (!rowData.director.HasValue)
                        continue;

                    pointAndVector segment = points[i];
                    // The length is the 3D distance to the hit.
                    double fullSegLen = (segment.point2 - segment.point).Length();

                    double burden_offset = offsetBurden.Value / meter2Feet;
                    double back_offset = offsetBack.Value / meter2Feet;
                    double desiredBurden = burden.Value / meter2Feet;

                    double usableLen = fullSegLen - (burden_offset + back_offset);

                    if (usableLen <= 1e-6 || desiredBurden <= 1e-6 || segment.director.Value.Length() <= 1e-6f)
                    {
                        points[i] = new pointAndVector
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = string.Empty,
                            staggered = points[i].staggered
                        };
                        continue;
                    }

                    // Example: a usable length of 7.5 with burden 3 gives round(2.5) = 2 (half to
                    // even) + 1 = 3 holes at a step of 3.75.
                    int rowsCount = Math.Max(2, (int)Math.Round(usableLen / desiredBurden) + 1);
                    double step = usableLen / (rowsCount - 1);

                    Vector3 dir = Vector3.Normalize(segment.director.Value);
                    Vector3 start = segment.point + dir * (float)burden_offset;

                    int holeIndex = 1;
                    for (int ri = 0; ri < rowsCount; ri++)
                    {
                        Vector3 position = start + dir * (float)(ri * step);
                        Vector3 staggeredPoint = ((holeIndex % 2 == 0) && checkBoxStaggered.Checked)
                            ? segment.staggered * (float)((spacing.Value / meter2Feet) / 2)
                            : Vector3.Zero;
                        Holes.Add(position + staggeredPoint);
                        rowNumber.Add(holeIndex);
                        holeIndex++;
                    }

                    // The burden text holds the step as a model length, without multiplying back
                    // by meter2Feet.
                    points[i] = new pointAndVector
                    {
                        director = points[i].director,
                        point = points[i].point,
                        point2 = points[i].point2,
                        burden = string.Format("{0:0.00}", step),
                        staggered = points[i].staggered
                    };
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Column layout. One step is derived from the average usable length of all qualifying
        /// projections and applied to every projection. Each projection then gets as many holes as
        /// fit at that shared step.
        /// </summary>
        private void updatePerColumn()
        {
            try
            {
                Projections = new List<lineFromCrest>();
                if (ListLine == null || ListLine.Count == 0)
                {
                    return;
                }

                // ------------------------------------------------------------
                // 1) PROJEÇÃO DOS PONTOS CORRETAMENTE
                // ------------------------------------------------------------
                for (int i = 0; i < points.Count; i++)
                {
                    // staggered auxiliar
                    Vector3 staggeredPoint;

                    if (i == points.Count - 1)
                        staggeredPoint = points[i].point - points[i - 1].point;
                    else
                        staggeredPoint = points[i + 1].point - points[i].point;

                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    points[i] = new pointAndVector()
                    {
                        point = points[i].point,
                        director = null,
                        burden = "",
                        staggered = staggeredPoint
                    };

                    Vector3 crestPoint = points[i].point;
                    Vector3 rayEnd = crestPoint + directorVector;

                    // As in updatePerRow2, each hit overwrites the entry, so the last intersecting
                    // line in ListLine decides the projection.
                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 lineP1 = ListLine[k].p1.sphere.Position;
                        Vector3 lineP2 = ListLine[k].p2.sphere.Position;

                        var inter = Mathes.IntersectTwoLinesOnlySegment(crestPoint, rayEnd, lineP1, lineP2);
                        if (inter.isSingular)
                            continue;

                        Projections.Add(new lineFromCrest()
                        {
                            v1 = crestPoint,
                            v2 = inter.intersection
                        });

                        Vector3 newPointDirector = inter.intersection - crestPoint;
                        if (newPointDirector.Length() > 1e-6f)
                            newPointDirector = Vector3.Normalize(newPointDirector);
                        else
                            newPointDirector = Vector3.Zero;

                        points[i] = new pointAndVector()
                        {
                            point = crestPoint,
                            director = newPointDirector,
                            point2 = inter.intersection,
                            staggered = staggeredPoint,
                            burden = ""
                        };
                    }
                }

                // ------------------------------------------------------------
                // 2) PRIMEIRO: DETECTAR AS LINHAS VÁLIDAS
                // ------------------------------------------------------------
                Holes = new List<Vector3>();
                rowNumber = new List<int>();

                // Converted once, because these inputs are the same for every projection.
                double burden_offset = offsetBurden.Value / meter2Feet;
                double back_offset = offsetBack.Value / meter2Feet;
                double desiredBurden = burden.Value / meter2Feet;

                // guardaremos dados úteis de cada planta
                var validRows = new List<RowData>();

                // First pass: split the projections into qualifying rows and rows left without
                // holes.
                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector rowData = points[i];
                    if (!rowData.director.HasValue)
                        continue;

                    pointAndVector segment = points[i];
                    double fullSegLen = (segment.point2 - segment.point).Length();
                    double usableLen = fullSegLen - (burden_offset + back_offset);

                    // A projection qualifies when the offsets leave positive length, the burden is
                    // positive and a direction exists. The others get an empty burden and no
                    // holes.
                    if (usableLen > 1e-6 && desiredBurden > 1e-6 && segment.director.Value.Length() > 1e-6f)
                    {
                        Vector3 dir = Vector3.Normalize(segment.director.Value);
                        // start is the first hole, offsetBurden in from the crest point along the
                        // 3D direction to the hit.
                        Vector3 start = segment.point + dir * (float)burden_offset;

                        validRows.Add(new RowData()
                        {
                            point = segment,
                            fullLen = fullSegLen,
                            usableLen = usableLen,
                            dir = dir,
                            start = start,
                            originalIndex = i
                        });
                    }
                    else
                    {
                        points[i] = new pointAndVector()
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = "",
                            staggered = points[i].staggered
                        };
                    }
                }

                // With no qualifying projection, Holes stays empty and the average below is never
                // taken.
                if (validRows.Count == 0)
                    return;

                // ------------------------------------------------------------
                // 3) MÉDIA AUTOMÁTICA DO USABLE LEN
                // ------------------------------------------------------------
                double avgUsableLen = validRows.Average(rd => rd.usableLen);

                // Example: usable lengths 9 and 12 average 10.5. With burden 3, round(3.5) = 4
                // (half to even), plus 1 gives 5 columns at a step of 10.5 / 4 = 2.625.
                int columnsCount = Math.Max(2, (int)Math.Round(avgUsableLen / desiredBurden) + 1);
                double step = avgUsableLen / (columnsCount - 1);

                // ------------------------------------------------------------
                // 4) GERAR FUROS COM ESPAÇAMENTO CONSTANTE (COLUNAS)
                // ------------------------------------------------------------
                for (int i = 0; i < validRows.Count; i++)
                {
                    RowData rd = validRows[i];
                    // Each projection fits its own count at the shared step. 9 / 2.625 ≈ 3.43
                    // gives 4 holes, the last at 7.875 from start. 12 / 2.625 ≈ 4.57 gives 6
                    // holes, the last at 13.125 from start.
                    pointAndVector segment = rd.point;

                    // número de furos = número de colunas
                    int holesInRow = Math.Max(2, (int)Math.Round(rd.usableLen / step) + 1);

                    // The number is the projection's position among qualifying projections, so
                    // skipped projections leave no gap.
                    int rowNumberIndex = i + 1;

                    for (int c = 0; c < holesInRow; c++)
                    {
                        Vector3 pos = rd.start + rd.dir * (float)(c * step);

                        // On even-numbered projections every hole shifts, so the whole row moves
                        // by half the converted spacing along the crest tangent.
                        Vector3 staggeredPoint = ((rowNumberIndex % 2 == 0) && checkBoxStaggered.Checked)
                            ? segment.staggered * (float)((spacing.Value / meter2Feet) / 2)
                            : Vector3.Zero;

                        Holes.Add(pos + staggeredPoint);
                        rowNumber.Add(rowNumberIndex);
                    }

                    // gravar distância real usada
                    points[rd.originalIndex] = new pointAndVector()
                    {
                        director = segment.director,
                        point = segment.point,
                        point2 = segment.point2,
                        burden = string.Format("{0:0.00}", step),
                        staggered = segment.staggered
                    };
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }


        /// <summary>
        /// Column layout with a shared hole count. The count comes from the average usable length,
        /// and each projection divides its own usable length into that many equal gaps. Every row
        /// therefore starts and ends exactly at its margins, with a step that differs from row to
        /// row.
        /// </summary>
        private void updatePerColumnExact()
        {
            try
            {
                Projections = new List<lineFromCrest>();
                if (ListLine == null || ListLine.Count == 0)
                {
                    return;
                }

                // --------------------------------------------------
                // 1) Projeta os pontos nas linhas e cria as direções
                // --------------------------------------------------
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;

                    if (i == points.Count - 1)
                        staggeredPoint = points[i].point - points[i - 1].point;
                    else
                        staggeredPoint = points[i + 1].point - points[i].point;

                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    points[i] = new pointAndVector()
                    {
                        point = points[i].point,
                        director = null,
                        burden = "",
                        staggered = staggeredPoint
                    };

                    Vector3 crestPoint = points[i].point;
                    Vector3 rayEnd = crestPoint + directorVector;

                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 lineP1 = ListLine[k].p1.sphere.Position;
                        Vector3 lineP2 = ListLine[k].p2.sphere.Position;

                        var inter = Mathes.IntersectTwoLinesOnlySegment(crestPoint, rayEnd, lineP1, lineP2);
                        if (inter.isSingular)
                            continue;

                        Projections.Add(new lineFromCrest()
                        {
                            v1 = crestPoint,
                            v2 = inter.intersection
                        });

                        Vector3 newPointDirector = inter.intersection - crestPoint;
                        if (newPointDirector.Length() > 1e-6f)
                            newPointDirector = Vector3.Normalize(newPointDirector);
                        else
                            newPointDirector = Vector3.Zero;

                        points[i] = new pointAndVector()
                        {
                            point = crestPoint,
                            director = newPointDirector,
                            point2 = inter.intersection,
                            staggered = staggeredPoint,
                            burden = ""
                        };
                    }
                }

                // --------------------------------------------------
                // 2) Calcula a média do comprimento útil
                // --------------------------------------------------
                Holes = new List<Vector3>();
                rowNumber = new List<int>();

                double burden_offset = offsetBurden.Value / meter2Feet;
                double back_offset = offsetBack.Value / meter2Feet;
                double desiredBurden = burden.Value / meter2Feet;

                var validRows = new List<RowData>();

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector rowData = points[i];
                    if (!rowData.director.HasValue)
                        continue;

                    pointAndVector segment = points[i];
                    double fullSegLen = (segment.point2 - segment.point).Length();
                    double usableLen = fullSegLen - (burden_offset + back_offset);

                    // Same qualification test as updatePerColumn: positive length after offsets,
                    // positive burden and a direction.
                    if (usableLen > 1e-6 && desiredBurden > 1e-6 && segment.director.Value.Length() > 1e-6f)
                    {
                        Vector3 dir = Vector3.Normalize(segment.director.Value);

                        Vector3 start = segment.point + dir * (float)burden_offset;
                        Vector3 end = segment.point2 - dir * (float)back_offset;

                        validRows.Add(new RowData()
                        {
                            point = segment,
                            fullLen = fullSegLen,
                            usableLen = usableLen,
                            dir = dir,
                            start = start,
                            originalIndex = i
                        });
                    }
                    else
                    {
                        points[i] = new pointAndVector()
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = "",
                            staggered = points[i].staggered
                        };
                    }
                }

                if (validRows.Count == 0)
                    return;

                // ---- cálculo da média após aplicar margens ----
                var weightedUsableLens = new List<double>();

                // The usable length is measured again between the two margin points.
                foreach (var rd in validRows)
                {
                    pointAndVector seg = rd.point;

                    Vector3 dir = Vector3.Normalize(seg.director.Value);
                    Vector3 start = rd.start;
                    // Both margin points lie on the segment from point to point2, so end − start
                    // has the full length minus both offsets, the same value stored in
                    // RowData.usableLen.
                    Vector3 end = seg.point2 - dir * (float)back_offset;

                    double usable = (end - start).Length();
                    weightedUsableLens.Add(usable);
                }

                // The hole count below is taken from this average, not from any single row.
                double avgUsableLen = weightedUsableLens.Average();

                // --------------------------------------------------
                // 3) Média entre espaçamento desejado e usado → colunas
                // --------------------------------------------------
                int columnsCount = Math.Max(
                    2,
                    (int)Math.Round(avgUsableLen / desiredBurden) + 1
                );

                // Example: usable lengths 9 and 12 average 10.5, which with burden 3 gives 5 holes
                // per row and a nominal step of 2.625.
                double step = avgUsableLen / (columnsCount - 1);

                // --------------------------------------------------
                // 4) Gera os furos usando steps iguais
                // --------------------------------------------------
                for (int i = 0; i < validRows.Count; i++)
                {
                    RowData rd = validRows[i];
                    pointAndVector segment = rd.point;

                    Vector3 dir = Vector3.Normalize(segment.director.Value);
                    Vector3 start = rd.start;
                    Vector3 end = segment.point2 - dir * (float)back_offset;

                    double usableLen = (end - start).Length();

                    // Every row gets the same count. Its own step is its usable length over count
                    // − 1, so with 5 holes the 9 row steps 2.25 and the 12 row steps 3.0. That
                    // per-row step is what the burden text shows.
                    int holesInRow = columnsCount;

                    // recalcula o step real de cada linha
                    double rowStep = usableLen / (holesInRow - 1);

                    int rowIdx = i + 1;

                    for (int c = 0; c < holesInRow; c++)
                    {
                        Vector3 pos = start + dir * (float)(c * rowStep);

                        // The tangent is scaled by the converted spacing and then halved, the same
                        // half-spacing shift as in the other layouts. It is applied to every hole
                        // of even-numbered projections.
                        Vector3 staggeredPoint = ((rowIdx % 2 == 0) && checkBoxStaggered.Checked)
                            ? segment.staggered * (float)(spacing.Value / meter2Feet) / 2
                            : Vector3.Zero;

                        Holes.Add(pos + staggeredPoint);
                        rowNumber.Add(rowIdx);
                    }

                    // grava na row o espaçamento real usado
                    points[rd.originalIndex] = new pointAndVector()
                    {
                        director = segment.director,
                        point = segment.point,
                        point2 = segment.point2,
                        burden = string.Format("{0:0.00}", rowStep),
                        staggered = segment.staggered
                    };
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Each qualifying projection gets its own count and step from its own usable length. All
        /// holes of a projection share one number, its position among the qualifying projections.
        /// The stagger moves whole even-numbered projections.
        /// </summary>
        private void updatePerColumnTargetBurden()
        {
            try
            {
                Projections = new List<lineFromCrest>();
                if (ListLine == null || ListLine.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;
                    if (i == points.Count - 1)
                    {
                        staggeredPoint = points[i].point - points[i - 1].point;
                    }
                    else
                    {
                        staggeredPoint = points[i + 1].point - points[i].point;
                    }
                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;
                    points[i] = new pointAndVector() { point = points[i].point, director = null, burden = "", staggered = staggeredPoint };
                    Vector3 point1 = points[i].point;
                    Vector3 point2 = point1 + directorVector;
                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 line1 = ListLine[k].p1.sphere.Position;
                        Vector3 line2 = ListLine[k].p2.sphere.Position;
                        Mathes.intersectionTwoLines intersec = Mathes.IntersectTwoLinesOnlySegment(point1, point2, line1, line2);
                        // Each successful intersection overwrites the entry, so the last line in
                        // ListLine that is hit is the one used.
                        if (!intersec.isSingular)
                        {
                            Projections.Add(new lineFromCrest() { v1 = point1, v2 = intersec.intersection });
                            Vector3 directorVectorIntersec = intersec.intersection - point1;
                            if (directorVectorIntersec.Length() > 1e-6f)
                                directorVectorIntersec = Vector3.Normalize(directorVectorIntersec);
                            else
                                directorVectorIntersec = Vector3.Zero;
                            points[i] = new pointAndVector() { point = point1, director = directorVectorIntersec, point2 = intersec.intersection, staggered = staggeredPoint, burden = "" };
                        }
                    }
                }

                Holes = new List<Vector3> { };
                rowNumber = new List<int> { };

                // The existing inline notes name each distance. All three are converted with
                // meter2Feet before use.
                double burden_offset = offsetBurden.Value / meter2Feet;   // desde a crista
                double back_offset = offsetBack.Value / meter2Feet;     // desde o final
                double desiredBurden = burden.Value / meter2Feet;       // burden desejado perpendicular

                var validRows = new List<RowData>();

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector rowData = points[i];
                    if (!rowData.director.HasValue)
                        continue;

                    pointAndVector segment = points[i];
                    double fullSegLen = (segment.point2 - segment.point).Length();
                    double usableLen = fullSegLen - (burden_offset + back_offset);

                    // Projections that fail the checks are written back with an empty burden and
                    // produce no holes.
                    if (usableLen > 1e-6 && desiredBurden > 1e-6 && segment.director.Value.Length() > 1e-6f)
                    {
                        Vector3 dir = Vector3.Normalize(segment.director.Value);

                        Vector3 start = segment.point + dir * (float)burden_offset;

                        validRows.Add(new RowData()
                        {
                            point = segment,
                            fullLen = fullSegLen,
                            usableLen = usableLen,
                            dir = dir,
                            start = start,
                            originalIndex = i
                        });
                    }
                    else
                    {
                        points[i] = new pointAndVector()
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = "",
                            staggered = points[i].staggered
                        };
                    }
                }

                // Nothing is generated when no projection qualifies.
                if (validRows.Count == 0)
                    return;

                // agora não há média, cada row calcula o seu próprio rowsCount e step
                for (int i = 0; i < validRows.Count; i++)
                {
                    RowData rd = validRows[i];
                    pointAndVector segment = rd.point;

                    Vector3 dir = Vector3.Normalize(segment.director.Value);
                    Vector3 start = rd.start;
                    Vector3 end = segment.point2 - dir * (float)back_offset;

                    double usableLen = (end - start).Length();

                    // Examples: usable 10 with burden 3 gives 4 holes 3.33 apart, and usable 7
                    // gives round(2.33) + 1 = 3 holes 3.5 apart.
                    int rowsCount = Math.Max(2, (int)Math.Round(usableLen / desiredBurden) + 1);
                    double step = usableLen / (rowsCount - 1);

                    // Numbering follows the order of the qualifying list, starting at 1.
                    int rowNumber_ = i + 1;

                    for (int r = 0; r < rowsCount; r++)
                    {
                        Vector3 position = start + dir * (float)(r * step);

                        // Every hole of an even-numbered projection shifts by half the converted
                        // spacing along the crest tangent when the box is ticked.
                        Vector3 staggeredPoint = ((rowNumber_ % 2 == 0) && checkBoxStaggered.Checked)
                            ? segment.staggered * (float)((spacing.Value / meter2Feet) / 2)
                            : Vector3.Zero;

                        Holes.Add(position + staggeredPoint);
                        rowNumber.Add(rowNumber_);
                    }


                    points[rd.originalIndex] = new pointAndVector()
                    {
                        director = segment.director,
                        point = segment.point,
                        point2 = segment.point2,
                        burden = string.Format("{0:0.00}", step),
                        staggered = segment.staggered
                    };
                }


            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        // Processa cada linha de forma independente (rowsCount e step por linha).
        private void updatePerColumnTargetBurdenCorrected()
        {
            // Per-projection count and step, as in updatePerColumnTargetBurden. Here, though,
            // numbering and stagger parity follow each sample's index in points, so samples
            // without holes still use up a number.
            try
            {
                Projections = new List<lineFromCrest>();
                if (ListLine == null || ListLine.Count == 0)
                {
                    return;
                }

                // ------------------------ 1) PROJEÇÃO DOS PONTOS ------------------------
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;
                    if (i == points.Count - 1)
                    {
                        staggeredPoint = points[i].point - points[i - 1].point;
                    }
                    else
                    {
                        staggeredPoint = points[i + 1].point - points[i].point;
                    }
                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    points[i] = new pointAndVector() { point = points[i].point, director = null, burden = "", staggered = staggeredPoint };

                    Vector3 point1 = points[i].point;
                    Vector3 point2 = point1 + directorVector;

                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 line1 = ListLine[k].p1.sphere.Position;
                        Vector3 line2 = ListLine[k].p2.sphere.Position;
                        // Each successful intersection replaces the entry, so the last line hit in
                        // ListLine order is kept.
                        Mathes.intersectionTwoLines intersec = Mathes.IntersectTwoLinesOnlySegment(point1, point2, line1, line2);
                        if (!intersec.isSingular)
                        {
                            Projections.Add(new lineFromCrest() { v1 = point1, v2 = intersec.intersection });
                            Vector3 directorVectorIntersec = intersec.intersection - point1;
                            if (directorVectorIntersec.Length() > 1e-6f)
                                directorVectorIntersec = Vector3.Normalize(directorVectorIntersec);
                            else
                                directorVectorIntersec = Vector3.Zero;
                            points[i] = new pointAndVector() { point = point1, director = directorVectorIntersec, point2 = intersec.intersection, staggered = staggeredPoint, burden = "" };
                        }
                    }
                }

                Holes = new List<Vector3> { };
                rowNumber = new List<int> { };

                // ------------------------ 2) GERAÇÃO DOS FUROS: cada linha independente ------------------------
                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector rowData = points[i];
                    if (!rowData.director.HasValue)
                        continue;

                    pointAndVector segment = points[i];

                    double burden_offset = offsetBurden.Value / meter2Feet;   // distancia da crista ao primeiro furo (m)
                    double back_offset = offsetBack.Value / meter2Feet;       // distancia do fim ao último furo (m)
                    double desiredBurden = burden.Value / meter2Feet;         // burden alvo perpendicular (m)

                    double fullSegLen = (segment.point2 - segment.point).Length();
                    double usableLen = fullSegLen - (burden_offset + back_offset);

                    // Samples that fail the checks keep their hit but get an empty burden and no
                    // holes.
                    if (usableLen <= 1e-6 || desiredBurden <= 1e-6 || segment.director.Value.Length() <= 1e-6f)
                    {
                        points[i] = new pointAndVector()
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = "",
                            staggered = points[i].staggered
                        };
                        continue;
                    }

                    // Número de furos nesta linha só para respeitar o burden desejado
                    int rowsCount = Math.Max(2, (int)Math.Round(usableLen / desiredBurden) + 1);
                    // Example: usable 10 with burden 3 gives 4 holes at a step of 3.33.
                    double step = usableLen / (rowsCount - 1);

                    Vector3 dir = Vector3.Normalize(segment.director.Value);
                    Vector3 start = segment.point + (dir * (float)burden_offset);

                    for (int r = 0; r < rowsCount; r++)
                    {
                        Vector3 position = start + dir * (float)(r * step);

                        // i + 1 counts every crest sample, including those without holes. When
                        // sample 3 has no hole, samples 1, 2 and 4 keep those numbers, and 4 is
                        // still treated as even.
                        int currentRowNumber = i + 1; // número da linha start->end (começa em 1)
                        Vector3 staggeredPoint = ((currentRowNumber % 2 == 0) && checkBoxStaggered.Checked)
                            ? segment.staggered * (float)((spacing.Value / meter2Feet) / 2)
                            : Vector3.Zero;

                        Holes.Add(position + staggeredPoint);
                        rowNumber.Add(currentRowNumber);
                    }

                    // guarda o burden real desta linha (m)
                    points[i] = new pointAndVector()
                    {
                        director = points[i].director,
                        point = points[i].point,
                        point2 = points[i].point2,
                        burden = string.Format("{0:0.00}", step),
                        staggered = points[i].staggered
                    };
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        // - respeita margens (back/front)
        // - calcula rowsCount por linha com base em desiredBurden
        // - não desenha furos se usableLen <= 0
        private void updatePerColumnTargetBurdenFixed()
        {
            // Places holes the same way as updatePerColumnTargetBurden. Qualifying projections are
            // collected first and numbered by their order in that list, so the numbering skips
            // over samples without holes.
            try
            {
                Projections = new List<lineFromCrest>();
                if (ListLine == null || ListLine.Count == 0)
                {
                    return;
                }

                // 1) PROJEÇÃO DOS PONTOS
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;
                    if (i == points.Count - 1)
                    {
                        staggeredPoint = points[i].point - points[i - 1].point;
                    }
                    else
                    {
                        staggeredPoint = points[i + 1].point - points[i].point;
                    }
                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    points[i] = new pointAndVector() { point = points[i].point, director = null, burden = "", staggered = staggeredPoint };

                    Vector3 point1 = points[i].point;
                    Vector3 point2 = point1 + directorVector;

                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 line1 = ListLine[k].p1.sphere.Position;
                        Vector3 line2 = ListLine[k].p2.sphere.Position;
                        // Each intersection found overwrites the entry; the last line hit in
                        // ListLine decides the projection.
                        Mathes.intersectionTwoLines intersec = Mathes.IntersectTwoLinesOnlySegment(point1, point2, line1, line2);
                        if (!intersec.isSingular)
                        {
                            Projections.Add(new lineFromCrest() { v1 = point1, v2 = intersec.intersection });
                            Vector3 directorVectorIntersec = intersec.intersection - point1;
                            if (directorVectorIntersec.Length() > 1e-6f)
                                directorVectorIntersec = Vector3.Normalize(directorVectorIntersec);
                            else
                                directorVectorIntersec = Vector3.Zero;
                            points[i] = new pointAndVector() { point = point1, director = directorVectorIntersec, point2 = intersec.intersection, staggered = staggeredPoint, burden = "" };
                        }
                    }
                }

                Holes = new List<Vector3> { };
                rowNumber = new List<int> { };

                double burden_offset = offsetBurden.Value / meter2Feet;
                double back_offset = offsetBack.Value / meter2Feet;
                double desiredBurden = burden.Value / meter2Feet;

                // 2) PRIMEIRO: DETECTAR AS LINHAS UTEIS
                var validRows = new List<RowData>();

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector rowData = points[i];
                    if (!rowData.director.HasValue)
                        continue;

                    pointAndVector segment = points[i];
                    double fullSegLen = (segment.point2 - segment.point).Length();
                    double usableLen = fullSegLen - (burden_offset + back_offset);

                    // Projections that pass get a RowData with their start; the rest are written
                    // back with an empty burden.
                    if (usableLen > 1e-6 && desiredBurden > 1e-6 && segment.director.Value.Length() > 1e-6f)
                    {
                        Vector3 dir = Vector3.Normalize(segment.director.Value);
                        Vector3 start = segment.point + dir * (float)burden_offset;

                        validRows.Add(new RowData()
                        {
                            point = segment,
                            fullLen = fullSegLen,
                            usableLen = usableLen,
                            dir = dir,
                            start = start,
                            originalIndex = i
                        });
                    }
                    else
                    {
                        points[i] = new pointAndVector()
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = "",
                            staggered = points[i].staggered
                        };
                    }
                }

                // Holes stays empty when no projection qualifies.
                if (validRows.Count == 0)
                    return;

                // 3) GERAR FUROS — DE FORMA INDEPENDENTE POR LINHA
                for (int i = 0; i < validRows.Count; i++)
                {
                    RowData rd = validRows[i];
                    pointAndVector segment = rd.point;

                    Vector3 dir = Vector3.Normalize(segment.director.Value);
                    Vector3 start = rd.start;
                    // end is offsetBack short of the hit. On a straight segment the distance from
                    // start to end equals the full length minus both offsets.
                    Vector3 end = segment.point2 - dir * (float)back_offset;

                    double usableLen = (end - start).Length();

                    // Each projection is sized on its own: usable 10 with burden 3 gives 4 holes
                    // at 3.33, and usable 6 gives 3 holes at 3.0.
                    int rowsCount = Math.Max(2, (int)Math.Round(usableLen / desiredBurden) + 1);
                    double step = usableLen / (rowsCount - 1);

                    int rowNumber_ = i + 1;

                    for (int r = 0; r < rowsCount; r++)
                    {
                        Vector3 position = start + dir * (float)(r * step);

                        Vector3 staggeredPoint = ((rowNumber_ % 2 == 0) && checkBoxStaggered.Checked)
                            ? segment.staggered * (float)((spacing.Value / meter2Feet) / 2)
                            : Vector3.Zero;

                        Holes.Add(position + staggeredPoint);
                        rowNumber.Add(rowNumber_);
                    }

                    points[rd.originalIndex] = new pointAndVector()
                    {
                        director = segment.director,
                        point = segment.point,
                        point2 = segment.point2,
                        burden = string.Format("{0:0.00}", step),
                        staggered = segment.staggered
                    };
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Per-projection layout numbered by crest index. The stagger direction is corrected to lie
        /// across the projection instead of along the crest.
        /// </summary>
        private void updatePerColumnFinal()
        {
            try
            {
                Projections = new List<lineFromCrest>();
                if (ListLine == null || ListLine.Count == 0)
                {
                    return;
                }

                // 1) PROJEÇÃO DOS PONTOS
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;
                    if (i == points.Count - 1)
                    {
                        staggeredPoint = points[i].point - points[i - 1].point;
                    }
                    else
                    {
                        staggeredPoint = points[i + 1].point - points[i].point;
                    }
                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    points[i] = new pointAndVector() { point = points[i].point, director = null, burden = "", staggered = staggeredPoint };

                    Vector3 point1 = points[i].point;
                    Vector3 point2 = point1 + directorVector;

                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 line1 = ListLine[k].p1.sphere.Position;
                        Vector3 line2 = ListLine[k].p2.sphere.Position;
                        // Each intersection found replaces the entry, so the last line hit in
                        // ListLine wins.
                        Mathes.intersectionTwoLines intersec = Mathes.IntersectTwoLinesOnlySegment(point1, point2, line1, line2);
                        if (!intersec.isSingular)
                        {
                            Projections.Add(new lineFromCrest() { v1 = point1, v2 = intersec.intersection });
                            Vector3 directorVectorIntersec = intersec.intersection - point1;
                            if (directorVectorIntersec.Length() > 1e-6f)
                                directorVectorIntersec = Vector3.Normalize(directorVectorIntersec);
                            else
                                directorVectorIntersec = Vector3.Zero;
                            points[i] = new pointAndVector() { point = point1, director = directorVectorIntersec, point2 = intersec.intersection, staggered = staggeredPoint, burden = "" };
                        }
                    }
                }

                Holes = new List<Vector3> { };
                rowNumber = new List<int> { };

                // 2) FURAÇÃO POR LINHA
                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector rowData = points[i];
                    if (!rowData.director.HasValue)
                        continue;

                    pointAndVector segment = points[i];
                    double fullSegLen = (segment.point2 - segment.point).Length();

                    double burden_offset = offsetBurden.Value / meter2Feet;
                    double back_offset = offsetBack.Value / meter2Feet;
                    double desiredBurden = burden.Value / meter2Feet;

                    double usableLen = fullSegLen - (burden_offset + back_offset);

                    // Samples that fail the checks keep an empty burden and get no holes.
                    if (usableLen <= 1e-6 || desiredBurden <= 1e-6 || segment.director.Value.Length() <= 1e-6f)
                    {
                        points[i] = new pointAndVector()
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = "",
                            staggered = points[i].staggered
                        };
                        continue;
                    }

                    Vector3 dir = Vector3.Normalize(segment.director.Value);
                    Vector3 start = segment.point + dir * (float)burden_offset;
                    // lineLen is measured between the two margin points and, on a straight
                    // segment, equals usableLen. The count uses usableLen and the step uses
                    // lineLen.
                    double lineLen = (segment.point2 - dir * (float)back_offset - start).Length();

                    int rowsCount = Math.Max(2, (int)Math.Round(usableLen / desiredBurden) + 1);
                    double step = lineLen / (rowsCount - 1);

                    int currentRowNumber = i + 1;
                    // Parity follows the index in points, so a sample with no holes still affects
                    // which later rows count as even.
                    bool isEvenRow = currentRowNumber % 2 == 0;
                    // Removing the tangent's component along the hole direction leaves only the
                    // sideways part, so staggered holes move across the row and not along it. A
                    // tangent of (0.6, 0.8, 0) with dir (0, 1, 0) gives (0.6, 0, 0), which
                    // normalizes to (1, 0, 0).
                    Vector3 baseStagger = segment.staggered - dir * Vector3.Dot(segment.staggered, dir);
                    // A tangent parallel to the row leaves nothing sideways, so those holes get no
                    // shift.
                    if (baseStagger.Length() > 1e-6f)
                        baseStagger = Vector3.Normalize(baseStagger);
                    else
                        baseStagger = Vector3.Zero;

                    for (int r = 0; r < rowsCount; r++)
                    {
                        Vector3 position = start + dir * (float)(r * step);

                        Vector3 staggeredPoint = (isEvenRow && checkBoxStaggered.Checked)
                            ? baseStagger * (float)(spacing.Value / meter2Feet) / 2
                            : Vector3.Zero;

                        Holes.Add(position + staggeredPoint);
                        rowNumber.Add(currentRowNumber);
                    }

                    // guarda o burden real desta linha (m)
                    points[i] = new pointAndVector()
                    {
                        director = points[i].director,
                        point = points[i].point,
                        point2 = points[i].point2,
                        burden = string.Format("{0:0.00}", step),
                        staggered = points[i].staggered
                    };
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Single refresh entry used by start, addLine and every input handler. Whatever layout it
        /// runs decides what each input change produces; it currently runs update2D.
        /// </summary>
        private void update()
        {
            update2D();
        }

        /// <summary>
        /// Shared-grid layout. The shortest usable projection sets the step, chosen by searching
        /// over hole counts for the step closest to the burden. Every valid projection places holes
        /// at the same distances from its crest point, and rowNumber holds each hole's index along
        /// its row.
        /// </summary>
        private void updatePerColumnFinal6()
        {
            try
            {
                Projections = new List<lineFromCrest>();
                // Besides the missing-line case, an empty or null sample list also returns before
                // any work.
                if (ListLine == null || ListLine.Count == 0 || points == null || points.Count == 0)
                    return;

                // ---------------------------------------------------------
                // 1) PROJEÇÃO
                // ---------------------------------------------------------
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;
                    if (i == points.Count - 1)
                        staggeredPoint = points[i].point - points[i - 1].point;
                    else
                        staggeredPoint = points[i + 1].point - points[i].point;

                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    points[i] = new pointAndVector()
                    {
                        point = points[i].point,
                        director = null,
                        burden = "",
                        staggered = staggeredPoint
                    };

                    Vector3 point1 = points[i].point;
                    Vector3 point2 = point1 + directorVector;

                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 line1 = ListLine[k].p1.sphere.Position;
                        Vector3 line2 = ListLine[k].p2.sphere.Position;

                        // Each intersection found overwrites the entry, so the last line hit in
                        // ListLine decides the projection.
                        var intersec = Mathes.IntersectTwoLinesOnlySegment(point1, point2, line1, line2);
                        if (!intersec.isSingular)
                        {
                            Projections.Add(new lineFromCrest() { v1 = point1, v2 = intersec.intersection });

                            Vector3 newDir = intersec.intersection - point1;
                            if (newDir.Length() > 1e-6f)
                                newDir = Vector3.Normalize(newDir);
                            else
                                newDir = Vector3.Zero;

                            points[i] = new pointAndVector()
                            {
                                point = point1,
                                director = newDir,
                                point2 = intersec.intersection,
                                staggered = staggeredPoint,
                                burden = ""
                            };
                        }
                    }
                }

                // ---------------------------------------------------------
                // 2) FURAÇÃO POR-LINHA
                // ---------------------------------------------------------
                Holes = new List<Vector3>();
                rowNumber = new List<int>();

                // offsetBurden is converted with the other inputs, but the start below is the
                // crest point itself.
                double burden_offset = offsetBurden.Value / meter2Feet;
                double back_offset = offsetBack.Value / meter2Feet;
                double desiredBurden = burden.Value / meter2Feet;

                // Half the converted spacing, the size of the sideways shift for staggered holes.
                double halfSpacing = spacing.Value / meter2Feet / 2.0;

                // cache por linha
                Vector3[] lineDir = new Vector3[points.Count];
                // These arrays are indexed like points. Invalid samples get a zero direction,
                // which the generation loop uses to skip them.
                Vector3[] lineStart = new Vector3[points.Count];
                double[] lineUsable = new double[points.Count];
                var validRows = new List<int>();

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector row = points[i];

                    // Besides a missing hit or direction, a hit exactly at the origin is also
                    // treated as no hit.
                    if (!row.director.HasValue ||
                        row.point2 == Vector3.Zero ||
                        row.director.Value.Length() <= 1e-6f)
                    {
                        lineDir[i] = Vector3.Zero;
                        lineStart[i] = row.point;
                        lineUsable[i] = 0;

                        points[i] = new pointAndVector()
                        {
                            director = row.director,
                            point = row.point,
                            point2 = row.point2,
                            burden = "",
                            staggered = row.staggered
                        };
                        continue;
                    }

                    Vector3 dir = Vector3.Normalize(row.director.Value);
                    // The first hole sits at the crest point, and only offsetBack trims the far
                    // end, so usable is the full length minus offsetBack.
                    Vector3 start = row.point;
                    Vector3 end = row.point2 - dir * (float)back_offset;

                    double usable = (end - start).Length();
                    // A row with no usable length, or a zero burden, is marked invalid with an
                    // empty burden.
                    if (usable <= 1e-6 || desiredBurden <= 1e-6)
                    {
                        lineDir[i] = Vector3.Zero;
                        lineStart[i] = row.point;
                        lineUsable[i] = 0;

                        points[i] = new pointAndVector()
                        {
                            director = row.director,
                            point = row.point,
                            point2 = row.point2,
                            burden = "",
                            staggered = row.staggered
                        };
                        continue;
                    }

                    lineDir[i] = dir;
                    lineStart[i] = start;
                    lineUsable[i] = usable;
                    validRows.Add(i);
                }

                if (validRows.Count == 0)
                    return;

                // ---------- calcular N pelo menor comprimento útil ----------
                double maxUsable = double.MaxValue;
                // maxUsable ends up holding the smallest usable length among valid rows, which
                // sets the grid for all of them.
                foreach (int idx in validRows)
                    if (lineUsable[idx] > 1e-6)
                        maxUsable = Math.Min(maxUsable, lineUsable[idx]);

                // It only stays at double.MaxValue when no valid row has length above 1e-6; then
                // nothing is placed.
                if (maxUsable == double.MaxValue) return;

                // N_target baseado em maxUsable/desiredBurden
                int N_target = Math.Max(2, (int)Math.Round(maxUsable / desiredBurden) + 1);

                // busca o melhor N entre N_target-12 .. N_target+8
                int chosenN = 2;
                // The search starts from the two-hole case, with step equal to the shortest length
                // and its error against the burden.
                double bestStep = maxUsable;
                double bestErr = Math.Abs(bestStep - desiredBurden);
                // Counts from max(2, N_target − 12) to N_target + 8 are tried, and the step
                // closest to the burden is kept; ties keep the earlier count. For a shortest
                // length of 10 with burden 3, N_target is 4: n = 4 gives 3.33 (error 0.33) and n =
                // 5 gives 2.5 (error 0.5), so 4 holes at 3.33 win.
                for (int n = Math.Max(2, N_target - 12); n <= Math.Max(2, N_target + 8); n++)
                {
                    double step = maxUsable / (n - 1);
                    double err = Math.Abs(step - desiredBurden);
                    if (err < bestErr)
                    {
                        bestErr = err;
                        bestStep = step;
                        chosenN = n;
                    }
                }

                // pré-calcular posições (em distância ao longo de cada linha)
                int N = chosenN;
                double cell = bestStep;
                double[] rel = new double[N];
                // rel[c] is the distance of hole c from its row start; the last one, (N − 1) ×
                // cell, equals the shortest usable length.
                for (int c = 0; c < N; c++) rel[c] = c * cell;

                // gerar furos para cada linha usando rel[]
                for (int i = 0; i < points.Count; i++)
                {
                    // Rows marked invalid in the first pass have a zero direction and are skipped
                    // here.
                    if (lineDir[i] == Vector3.Zero) continue; // linha inválida

                    pointAndVector row = points[i];
                    Vector3 dir = lineDir[i];
                    Vector3 start = lineStart[i];

                    bool isEven = (i + 1) % 2 == 0;
                    // The tangent is projected across the row, as in updatePerColumnFinal, and
                    // normalized, or set to zero when nothing is left.
                    Vector3 baseStagger = row.staggered - dir * Vector3.Dot(row.staggered, dir);
                    if (baseStagger.Length() > 1e-6f)
                        baseStagger = Vector3.Normalize(baseStagger);
                    else
                        baseStagger = Vector3.Zero;

                    double endRel = lineUsable[i];

                    for (int f = 0; f < N; f++)
                    {
                        double t = rel[f];
                        // Holes stop at the first offset that lies beyond this row's usable length
                        // by more than 1e-6.
                        if (t > endRel + 1e-6) break; // se salta além da linha, interrompe a partir deste f

                        Vector3 pos = start + dir * (float)t;
                        // The first hole of a row never moves. On samples whose index + 1 is even,
                        // the others shift sideways by half the converted spacing when the box is
                        // ticked.
                        Vector3 stag = (f == 0) ? Vector3.Zero : (isEven && checkBoxStaggered.Checked)
                            ? baseStagger * (float)halfSpacing
                            : Vector3.Zero;

                        Holes.Add(pos + stag);
                        // Numbering is by position along the row, so hole f is number f + 1 on
                        // every row.
                        rowNumber.Add(f + 1);
                    }

                    // Every row's burden text shows the same shared step.
                    points[i] = new pointAndVector()
                    {
                        director = row.director,
                        point = row.point,
                        point2 = row.point2,
                        burden = string.Format("{0:0.00}", bestStep),
                        staggered = row.staggered
                    };
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        // ------------------------------------------------------------
        // 2) FURAÇÃO POR-LINHA (primeiro in-line das linhas úteis)
        // ------------------------------------------------------------
        private void updatePerColumnFinal5()
        {
            // Shared-grid layout. The shortest usable projection fixes the step, chosen among hole
            // counts within one of the rounded estimate. Every valid projection gets that many
            // holes from its own start, numbered by column. The first hole of each row is never
            // shifted.
            try
            {
                Projections = new List<lineFromCrest>();
                // An empty sample list returns early, as does the case with no selected line.
                if (ListLine == null || ListLine.Count == 0 || points == null || points.Count == 0)
                    return;

                // 1) PROJEÇÃO
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;
                    if (i == points.Count - 1)
                        staggeredPoint = points[i].point - points[i - 1].point;
                    else
                        staggeredPoint = points[i + 1].point - points[i].point;

                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    points[i] = new pointAndVector() { point = points[i].point, director = null, burden = "", staggered = staggeredPoint };

                    Vector3 point1 = points[i].point;
                    Vector3 point2 = point1 + directorVector;

                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 line1 = ListLine[k].p1.sphere.Position;
                        Vector3 line2 = ListLine[k].p2.sphere.Position;
                        // Each intersection found overwrites the entry, so the last line hit in
                        // ListLine is kept.
                        Mathes.intersectionTwoLines intersec = Mathes.IntersectTwoLinesOnlySegment(point1, point2, line1, line2);
                        if (!intersec.isSingular)
                        {
                            Projections.Add(new lineFromCrest() { v1 = point1, v2 = intersec.intersection });
                            Vector3 directorVectorIntersec = intersec.intersection - point1;
                            if (directorVectorIntersec.Length() > 1e-6f)
                                directorVectorIntersec = Vector3.Normalize(directorVectorIntersec);
                            else
                                directorVectorIntersec = Vector3.Zero;
                            points[i] = new pointAndVector() { point = point1, director = directorVectorIntersec, point2 = intersec.intersection, staggered = staggeredPoint, burden = "" };
                        }
                    }
                }

                Holes = new List<Vector3>();
                rowNumber = new List<int>();

                double burden_offset = offsetBurden.Value;
                double back_offset = offsetBack.Value;
                double desiredBurden = burden.Value;

                // --- PASSO 1: detectar linhas úteis (in-line) e calcular usable ---
                //           cache por linha
                var validRows = new List<int>();
                // Arrays indexed like points. A zero direction marks a sample that gets no holes.
                Vector3[] lineDir = new Vector3[points.Count];
                Vector3[] lineStart = new Vector3[points.Count];
                double[] lineUsable = new double[points.Count];

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector row = points[i];
                    // A missing hit, a hit at the origin or a zero direction marks the sample
                    // invalid.
                    if (!row.director.HasValue || row.point2 == Vector3.Zero || row.director.Value.Length() <= 1e-6f)
                    {
                        // linha sem alvo (não tem plano) → marca como inválida com usable = 0
                        lineDir[i] = Vector3.Zero;
                        lineStart[i] = row.point;
                        lineUsable[i] = 0;
                        points[i] = new pointAndVector() { director = row.director, point = row.point, point2 = row.point2, burden = "", staggered = row.staggered };
                        continue;
                    }

                    Vector3 dir = Vector3.Normalize(row.director.Value);
                    Vector3 start = row.point + dir * (float)burden_offset;
                    Vector3 end = row.point2 - dir * (float)back_offset;
                    double usable = (end - start).Length();

                    // Validity is judged on the full length minus both offsets, while usable is
                    // measured between the margin points; on a straight segment these agree.
                    if ((row.point2 - row.point).Length() - (burden_offset + back_offset) <= 1e-6 || desiredBurden <= 1e-6)
                    {
                        // linha entra em área sem solo → ignorar para cálculo in-line
                        lineDir[i] = Vector3.Zero;
                        lineStart[i] = row.point;
                        lineUsable[i] = 0;
                        points[i] = new pointAndVector() { director = row.director, point = row.point, point2 = row.point2, burden = "", staggered = row.staggered };
                        continue;
                    }

                    lineDir[i] = dir;
                    lineStart[i] = start;
                    lineUsable[i] = usable;
                    validRows.Add(i);
                }

                if (validRows.Count == 0)
                    return;

                // 2) escolher MENOR usable entre linhas válidas (target)
                double maxUsable = double.MaxValue;
                // The minimum usable length among valid rows decides the step for all rows.
                foreach (int idx in validRows)
                    if (lineUsable[idx] > 1e-6)
                        maxUsable = Math.Min(maxUsable, lineUsable[idx]);

                if (maxUsable == double.MaxValue) return;

                // baseline N a partir do maxUsable
                int baseN = Math.Max(2, (int)Math.Round(maxUsable / desiredBurden) + 1);

                // 3) escolher N que minimiza diferença entre step_target e desiredBurden
                int bestN = baseN;
                // The rounded estimate is the starting candidate, and a neighbour replaces it only
                // when its error is strictly smaller.
                double bestStep = maxUsable / (bestN - 1);
                double bestErr = Math.Abs(bestStep - desiredBurden);

                // Only the counts one below and one above are tried. For a shortest length of 10
                // with burden 3, the estimate 4 gives 3.33 (error 0.33), 3 gives 5 (error 2) and 5
                // gives 2.5 (error 0.5), so 4 stays.
                for (int n = Math.Max(2, baseN - 1); n <= baseN + 1; n++)
                {
                    double step = maxUsable / (n - 1);
                    double err = Math.Abs(step - desiredBurden);
                    if (err < bestErr)
                    {
                        bestErr = err;
                        bestStep = step;
                        bestN = n;
                    }
                }

                // 4) pre-calcular rel positions (distâncias ao longo da linha até cada furo)
                int N = bestN;
                // rel holds each hole's distance from its row start, multiples of the chosen step.
                double cell = bestStep;
                double[] rel = new double[N];
                for (int c = 0; c < N; c++)
                    rel[c] = c * cell;

                // 5) gerar furos por linha (pula linhas inválidas)
                for (int i = 0; i < points.Count; i++)
                {
                    if (lineDir[i] == Vector3.Zero)
                    {
                        // linha inválida -> deixa burden vazio e continua
                        continue;
                    }

                    pointAndVector row = points[i];
                    Vector3 dir = lineDir[i];
                    Vector3 start = lineStart[i];

                    // Parity follows the sample's index in points.
                    bool isEven = (i + 1) % 2 == 0;
                    Vector3 baseStagger = row.staggered - dir * Vector3.Dot(row.staggered, dir);
                    if (baseStagger.Length() > 1e-6f)
                        baseStagger = Vector3.Normalize(baseStagger);
                    else
                        baseStagger = Vector3.Zero;

                    for (int f = 0; f < N; f++)
                    {
                        double t = rel[f];

                        Vector3 pos = start + dir * (float)t;
                        // Column 0 always stays in place; the other columns on even samples shift
                        // across the row when the box is ticked.
                        Vector3 st = (f == 0) ? Vector3.Zero : ((isEven && checkBoxStaggered.Checked)
                                    ? baseStagger * (float)spacing.Value / 2
                                    : Vector3.Zero);

                        Holes.Add(pos + st);
                        // Holes are numbered by column, 1 to N, the same on every row.
                        rowNumber.Add(f + 1);
                    }

                    // guarda file com o step real que escolhemos
                    points[i] = new pointAndVector()
                    {
                        director = row.director,
                        point = row.point,
                        point2 = row.point2,
                        burden = string.Format("{0:0.00}", bestStep),
                        staggered = row.staggered
                    };
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Shared-grid layout from the shortest usable projection. Every valid projection gets the
        /// same number of holes at the same step from its own start, so all rows cover the same
        /// distance as the shortest one and line up in columns. rowNumber holds the column index.
        /// </summary>
        private void updatePerColumnFinal4()
        {
            try
            {
                Projections = new List<lineFromCrest>();
                if (ListLine == null || ListLine.Count == 0 || points == null || points.Count == 0)
                    return;

                // 1) PROJEÇÃO
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;
                    if (i == points.Count - 1)
                        staggeredPoint = points[i].point - points[i - 1].point;
                    else
                        staggeredPoint = points[i + 1].point - points[i].point;

                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    points[i] = new pointAndVector() { point = points[i].point, director = null, burden = "", staggered = staggeredPoint };

                    Vector3 point1 = points[i].point;
                    Vector3 point2 = point1 + directorVector;

                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 line1 = ListLine[k].p1.sphere.Position;
                        Vector3 line2 = ListLine[k].p2.sphere.Position;
                        // Each intersection found replaces the entry, so the last line hit in
                        // ListLine order wins.
                        Mathes.intersectionTwoLines intersec = Mathes.IntersectTwoLinesOnlySegment(point1, point2, line1, line2);
                        if (!intersec.isSingular)
                        {
                            Projections.Add(new lineFromCrest() { v1 = point1, v2 = intersec.intersection });
                            Vector3 directorVectorIntersec = intersec.intersection - point1;
                            if (directorVectorIntersec.Length() > 1e-6f)
                                directorVectorIntersec = Vector3.Normalize(directorVectorIntersec);
                            else
                                directorVectorIntersec = Vector3.Zero;
                            points[i] = new pointAndVector() { point = point1, director = directorVectorIntersec, point2 = intersec.intersection, staggered = staggeredPoint, burden = "" };
                        }
                    }
                }

                Holes = new List<Vector3>();
                rowNumber = new List<int>();

                double burden_offset = offsetBurden.Value / meter2Feet;
                double back_offset = offsetBack.Value / meter2Feet;
                double desiredBurden = burden.Value / meter2Feet;

                // ---------------------------------------------------------------
                // 2) PRIMEIRO: EXTRAIR DADOS DE TODAS AS LINHAS VÁLIDAS
                // ---------------------------------------------------------------
                var validLines = new List<int>();
                // These lists are filled in step with points. Every branch below appends exactly
                // one entry to each, so they can be indexed by a sample's index in points.
                List<Vector3> lineDirs = new List<Vector3>(points.Count);
                List<Vector3> lineStarts = new List<Vector3>(points.Count);
                List<double> usableLens = new List<double>(points.Count);

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector row = points[i];
                    // A missing hit, or a hit exactly at the origin, makes the sample invalid with
                    // a zero direction and zero length.
                    if (!row.director.HasValue || points[i].point2 == Vector3.Zero)
                    {
                        lineDirs.Add(Vector3.Zero);
                        lineStarts.Add(points[i].point);
                        usableLens.Add(0);

                        points[i] = new pointAndVector()
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = "",
                            staggered = points[i].staggered
                        };
                        continue;
                    }

                    pointAndVector segment = points[i];
                    double usableLen = (segment.point2 - segment.point).Length()
                                       - (burden_offset + back_offset);

                    // Samples whose offsets use up the length, or with no burden or direction, are
                    // excluded from the shortest-length search and get no holes.
                    if (usableLen <= 1e-6 || desiredBurden <= 1e-6 || segment.director.Value.Length() <= 1e-6f)
                    {
                        // linha entra em área sem solo → não entra na média
                        lineDirs.Add(Vector3.Zero);
                        lineStarts.Add(points[i].point);
                        usableLens.Add(0);
                        points[i] = new pointAndVector()
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = "",
                            staggered = points[i].staggered
                        };
                        continue;
                    }

                    // guarda dado da linha válida
                    Vector3 dir = Vector3.Normalize(segment.director.Value);
                    // The first hole lies offsetBurden in from the crest point along the direction
                    // to the hit.
                    Vector3 start = segment.point + dir * (float)burden_offset;

                    lineDirs.Add(dir);
                    lineStarts.Add(start);
                    usableLens.Add(usableLen);
                    validLines.Add(i);
                }

                if (validLines.Count == 0)
                    return;

                // ---------------------------------------------------------------
                // 3) GERAR FUROS DE CADA LINHA USANDO AS COLUNAS
                // ---------------------------------------------------------------
                // 1) Encontrar o menor usableLen entre todas as linhas válidas
                double maxUsableLen = double.MaxValue;
                // maxUsableLen ends as the shortest usable length among valid samples.
                foreach (int idx in validLines)
                {
                    if (usableLens[idx] > 1e-6)
                        maxUsableLen = Math.Min(maxUsableLen, usableLens[idx]);
                }

                if (maxUsableLen == double.MaxValue)
                    return;

                // 2) Usar ESTE como alvo do espaçamento in-line
                int columnsCount = Math.Max(
                    2,
                    (int)Math.Round(maxUsableLen / desiredBurden) + 1
                );

                // Example: usable lengths 9 and 12 with burden 3. The shortest, 9, gives 4 columns
                // at a step of 3, so the 12 row also stops 9 from its start.
                double targetStep = maxUsableLen / (columnsCount - 1);

                for (int i = 0; i < points.Count; i++)
                {
                    // A zero direction marks a sample left invalid in the first pass.
                    if (lineDirs[i] == Vector3.Zero)
                        continue; // linha inválida

                    Vector3 dir = lineDirs[i];
                    Vector3 start = lineStarts[i];
                    pointAndVector row = points[i];
                    bool iseven = false;
                    if((i + 1) % 2 == 0)
                        iseven = true;
                    
                    // The tangent is projected across the row and normalized, so shifted holes
                    // move sideways; a tangent parallel to the row gives no shift.
                    Vector3 staggeredPoint = row.staggered - dir * Vector3.Dot(row.staggered, dir);
                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    // 3) Gerar furos alinhados com o mesmo targetStep
                    for (int c = 0; c < columnsCount; c++)
                    {
                        Vector3 pos = start + dir * (float)(c * targetStep);

                        // On even samples only columns after the first shift, by half the
                        // converted spacing.
                        Vector3 st = (c == 0)
                            ? Vector3.Zero                                   // primeira coluna nunca staggered
                            : ((iseven && checkBoxStaggered.Checked)
                                ? staggeredPoint * (float)(spacing.Value / meter2Feet) / 2
                                : Vector3.Zero);

                                Holes.Add(pos + st);
                                // Numbered by column, 1 to columnsCount, the same on every row.
                                rowNumber.Add(c + 1);
                    }

                    // The burden text of each valid row shows the shared step.
                    points[i] = new pointAndVector()
                    {
                        director = row.director,
                        point = row.point,
                        point2 = row.point2,
                        burden = string.Format("{0:0.00}", targetStep),
                        staggered = row.staggered
                    };
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }


        /// <summary>
        /// Shared-grid layout. The hole count is the smallest per-projection count, and the step is
        /// the shortest usable length divided among those holes. Every valid projection gets that
        /// many holes from its own start, numbered by column, with whole even samples shifted
        /// across the row.
        /// </summary>
        private void updatePerColumnFinal3()
        {
            try
            {
                Projections = new List<lineFromCrest>();
                if (ListLine == null || ListLine.Count == 0 || points == null || points.Count == 0)
                    return;

                // ------------------------------------------------------------
                // 1) PROJEÇÃO DOS PONTOS E DIREÇÕES
                // ------------------------------------------------------------
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;
                    if (i == points.Count - 1)
                        staggeredPoint = points[i].point - points[i - 1].point;
                    else
                        staggeredPoint = points[i + 1].point - points[i].point;

                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    points[i] = new pointAndVector()
                    {
                        point = points[i].point,
                        director = null,
                        burden = "",
                        staggered = staggeredPoint
                    };

                    Vector3 point1 = points[i].point;
                    Vector3 point2 = point1 + directorVector;

                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 line1 = ListLine[k].p1.sphere.Position;
                        Vector3 line2 = ListLine[k].p2.sphere.Position;

                        Mathes.intersectionTwoLines intersec = Mathes.IntersectTwoLinesOnlySegment(point1, point2, line1, line2);
                        if (!intersec.isSingular)
                        {
                            Projections.Add(new lineFromCrest() { v1 = point1, v2 = intersec.intersection });

                            Vector3 directorVectorIntersec = intersec.intersection - point1;
                            if (directorVectorIntersec.Length() > 1e-6f)
                                directorVectorIntersec = Vector3.Normalize(directorVectorIntersec);
                            else
                                directorVectorIntersec = Vector3.Zero;

                            points[i] = new pointAndVector()
                            {
                                point = point1,
                                director = directorVectorIntersec,
                                point2 = intersec.intersection,
                                staggered = staggeredPoint,
                                burden = ""
                            };
                        }
                    }
                }

                // saída final
                Holes = new List<Vector3>();
                rowNumber = new List<int>();

                // ------------------------------------------------------------
                // PASSO A: gerar lista de linhas VÁLIDAS
                // ------------------------------------------------------------
                var validLines = new List<int>();      // índices (em points) das linhas válidas
                // The four lists gain one entry per sample in every branch, so they stay indexable
                // by the sample's index in points.
                var dirs = new List<Vector3>();        // direção unitária de cada row
                var starts = new List<Vector3>();      // ponto de início após margem
                var usables = new List<double>();      // tamanho útil em cada linha
                var nPossibleList = new List<int>();   // número de furos de cada linha

                // margens e parâmetros
                double burden_offset = offsetBurden.Value / meter2Feet;
                double back_offset = offsetBack.Value / meter2Feet;
                double desiredBurden = burden.Value / meter2Feet; // target

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector row = points[i];
                    // A missing hit, or a hit at the origin, gives zero entries; the sample's
                    // entry in points is left as the projection pass set it.
                    if (!row.director.HasValue || points[i].point2 == Vector3.Zero)
                    {
                        // linha fora do modelo ou sem target
                        dirs.Add(Vector3.Zero); starts.Add(points[i].point); usables.Add(0); nPossibleList.Add(0);
                        continue;
                    }

                    pointAndVector seg = points[i];
                    double usableLen = (seg.point2 - seg.point).Length() - (burden_offset + back_offset);

                    if (usableLen <= 1e-6 || desiredBurden <= 1e-6 || seg.director.Value.Length() <= 1e-6f)
                    {
                        // dado inválido: ignora a linha
                        dirs.Add(Vector3.Zero); starts.Add(seg.point); usables.Add(0); nPossibleList.Add(0);
                        points[i] = new pointAndVector() { director = seg.director, point = seg.point, point2 = seg.point2, burden = "", staggered = seg.staggered };
                        continue;
                    }

                    Vector3 dir = Vector3.Normalize(seg.director.Value);
                    Vector3 start = seg.point + dir * (float)burden_offset;
                    // usable is measured between the margin points, while the fit count below uses
                    // usableLen computed from the full length.
                    double usable = (seg.point2 - dir * (float)back_offset - start).Length();

                    // número de furos que caberiam nessa linha
                    int nFit = Math.Max(2, (int)Math.Round(usableLen / desiredBurden) + 1);

                    // Only samples that pass every check enter validLines and get a nonzero count.
                    validLines.Add(i);
                    dirs.Add(dir);
                    starts.Add(start);
                    usables.Add(usable);
                    nPossibleList.Add(nFit);
                }

                if (validLines.Count == 0)
                    return; // nenhuma linha pode receber furo

                // ------------------------------------------------------------
                // PASSO B: menor N entre as linhas e menor comprimento útil
                // ------------------------------------------------------------
                int globalN = int.MaxValue;
                // Invalid samples hold 0 in nPossibleList, and the > 0 test skips them.
                foreach (int nFit in nPossibleList)
                {
                    if (nFit > 0)
                        globalN = Math.Min(globalN, nFit);
                }

                // Valid counts are at least 2, so this return only happens when no count was
                // recorded.
                if (globalN == int.MaxValue || globalN < 2)
                    return;

                double minUsable = double.MaxValue;
                foreach (int idx in validLines)
                {
                    if (usables[idx] > 1e-6)
                        minUsable = Math.Min(minUsable, usables[idx]);
                }

                if (minUsable == double.MaxValue)
                    return;

                // globalN and minUsable can come from different samples. Usable lengths 9 and 12
                // with burden 3 give counts 4 and 5, so globalN is 4, minUsable is 9 and the step
                // is 3.
                double step = minUsable / (globalN - 1);
                double[] rel = new double[globalN];
                for (int c = 0; c < globalN; c++)
                    rel[c] = c * step;

                // ------------------------------------------------------------
                // PASSO C: gerar furos para todas as linhas VÁLIDAS usando globalN
                // ------------------------------------------------------------
                for (int i = 0; i < points.Count; i++)
                {
                    // Samples with a zero direction or a count below 2 are skipped.
                    if (nPossibleList[i] < 2 || dirs[i] == Vector3.Zero)
                        continue;

                    pointAndVector row = points[i];
                    Vector3 dir = dirs[i];
                    Vector3 start = starts[i];

                    bool isEvenRow = (i + 1) % 2 == 0;
                    Vector3 baseStagger = row.staggered - dir * Vector3.Dot(row.staggered, dir);
                    if (baseStagger.Length() > 1e-6f)
                        baseStagger = Vector3.Normalize(baseStagger);
                    else
                        baseStagger = Vector3.Zero;

                    for (int hole = 0; hole < globalN; hole++)
                    {
                        Vector3 pos = start + dir * (float)rel[hole];

                        // On even samples every hole shifts, the first one included, when the box
                        // is ticked.
                        Vector3 staggeredPoint = (isEvenRow && checkBoxStaggered.Checked)
                            ? baseStagger * (float)(spacing.Value / meter2Feet) / 2
                            : Vector3.Zero;

                        Holes.Add(pos + staggeredPoint);
                        // Numbered by position along the row.
                        rowNumber.Add(hole + 1);
                    }

                    // guarda burden efetivo desta linha (step)
                    points[i] = new pointAndVector()
                    {
                        director = points[i].director,
                        point = points[i].point,
                        point2 = points[i].point2,
                        burden = string.Format("{0:0.00}", step),
                        staggered = points[i].staggered
                    };
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Per-projection layout. Each row gets its own count and step from its usable length.
        /// Holes are numbered by their position along the row, and whole even-numbered samples
        /// shift across the row.
        /// </summary>
        private void updatePerColumnFinal2()
        {
            try
            {
                Projections = new List<lineFromCrest>();
                if (ListLine == null || ListLine.Count == 0 || points == null || points.Count == 0)
                    return;

                // ------------------------------------------------------------
                // 1) PROJEÇÃO
                // ------------------------------------------------------------
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint;
                    if (i == points.Count - 1)
                    {
                        staggeredPoint = points[i].point - points[i - 1].point;
                    }
                    else
                    {
                        staggeredPoint = points[i + 1].point - points[i].point;
                    }

                    if (staggeredPoint.Length() > 1e-6f)
                        staggeredPoint = Vector3.Normalize(staggeredPoint);
                    else
                        staggeredPoint = Vector3.Zero;

                    points[i] = new pointAndVector()
                    {
                        point = points[i].point,
                        director = null,
                        burden = "",
                        staggered = staggeredPoint
                    };

                    Vector3 point1 = points[i].point;
                    Vector3 point2 = point1 + directorVector;

                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 line1 = ListLine[k].p1.sphere.Position;
                        Vector3 line2 = ListLine[k].p2.sphere.Position;

                        // Each intersection found overwrites the entry; the last line hit in
                        // ListLine decides the projection.
                        Mathes.intersectionTwoLines intersec = Mathes.IntersectTwoLinesOnlySegment(point1, point2, line1, line2);
                        if (!intersec.isSingular)
                        {
                            Projections.Add(new lineFromCrest() { v1 = point1, v2 = intersec.intersection });

                            Vector3 directorVectorIntersec = intersec.intersection - point1;
                            if (directorVectorIntersec.Length() > 1e-6f)
                                directorVectorIntersec = Vector3.Normalize(directorVectorIntersec);
                            else
                                directorVectorIntersec = Vector3.Zero;

                            points[i] = new pointAndVector()
                            {
                                point = point1,
                                director = directorVectorIntersec,
                                point2 = intersec.intersection,
                                staggered = staggeredPoint,
                                burden = ""
                            };
                        }
                    }
                }

                // ------------------------------------------------------------
                // FASE DE FURAÇÃO: simular linha a linha, planejando N antecipadamente
                // ------------------------------------------------------------
                Holes = new List<Vector3>();
                rowNumber = new List<int>();

                double burden_offset = offsetBurden.Value / meter2Feet;    // m
                double back_offset = offsetBack.Value / meter2Feet;      // m
                double desiredBurden = burden.Value / meter2Feet;        // m (target / alvo regulado pelo usuário)

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector row = points[i];
                    if (!row.director.HasValue)
                        continue;

                    pointAndVector segment = points[i];

                    double fullSegLen = (segment.point2 - segment.point).Length();
                    double usableLen = fullSegLen - (burden_offset + back_offset);

                    // Samples whose offsets use up the length, or with no burden or direction,
                    // keep an empty burden.
                    if (usableLen <= 1e-6 || desiredBurden <= 1e-6 || segment.director.Value.Length() <= 1e-6f)
                    {
                        points[i] = new pointAndVector()
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = "",
                            staggered = points[i].staggered
                        };
                        continue;
                    }

                    // Decide N (número de furos na linha) planejando a partir do furo 0
                    int rowsCount = Math.Max(2, (int)Math.Round(usableLen / desiredBurden) + 1);

                    // Example: usable 10 with burden 3 gives 4 holes at 3.33 apart.
                    double targetStep = usableLen / (rowsCount - 1);

                    Vector3 dir = Vector3.Normalize(segment.director.Value);
                    Vector3 start = segment.point + (dir * (float)burden_offset);

                    // Parity follows the index in points, so a sample without holes still counts.
                    bool isEvenRow = (i + 1) % 2 == 0;
                    Vector3 baseStagger = segment.staggered - dir * Vector3.Dot(segment.staggered, dir);
                    if (baseStagger.Length() > 1e-6f)
                        baseStagger = Vector3.Normalize(baseStagger);
                    else
                        baseStagger = Vector3.Zero;

                    for (int r = 0; r < rowsCount; r++)
                    {
                        Vector3 position = start + dir * (float)(r * targetStep);

                        // The shift is the perpendicular tangent times half the converted spacing,
                        // applied to every hole of even samples when the box is ticked.
                        Vector3 staggeredPoint = (isEvenRow && checkBoxStaggered.Checked)    ? baseStagger * (float)(spacing.Value / meter2Feet) / 2 : Vector3.Zero;                           
                        Holes.Add(position + staggeredPoint);
                        // Numbering restarts at 1 on each row.
                        rowNumber.Add(r + 1);
                    }

                    points[i] = new pointAndVector()
                    {
                        director = points[i].director,
                        point = points[i].point,
                        point2 = points[i].point2,
                        burden = string.Format("{0:0.00}", targetStep),
                        staggered = points[i].staggered
                    };
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }



        /// <summary>
        /// Stepping layout. Instead of using a fixed count, it walks from the first hole in steps
        /// of distanceEach for as long as the distance from the first hole stays within the usable
        /// distance plus 0.1.
        /// </summary>
        private void updateOLD()
        {
            try
            {
                Projections = new List<lineFromCrest> { };
                // Reads the field directly, so an empty list stops the pass.
                if(listLine.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < points.Count; i++)
                {
                    Vector3 staggeredPoint = new Vector3();
                    if (i == points.Count-1)
                    {
                        staggeredPoint = points[i].point - points[i-1].point;
                    }
                    else
                    {
                        staggeredPoint = points[i+1].point - points[i].point;
                    }
                    staggeredPoint.Normalize();
                    points[i] = new pointAndVector() { point = points[i].point, director = null, burden = "", staggered = staggeredPoint };
                    Vector3 point1 = points[i].point;
                    Vector3 point2 = point1 + directorVector;
                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 line1 = ListLine[k].p1.sphere.Position;
                        Vector3 line2 = ListLine[k].p2.sphere.Position;
                        // Each intersection found overwrites the entry, so the last line hit in
                        // ListLine is used.
                        Mathes.intersectionTwoLines intersec = Mathes.IntersectTwoLinesOnlySegment(point1, point2, line1, line2);
                        if (!intersec.isSingular)
                        {
                            Projections.Add(new lineFromCrest() { v1 = point1, v2 = intersec.intersection });
                            Vector3 directorVectorIntersec = intersec.intersection - point1;
                            directorVectorIntersec.Normalize();
                            points[i] = new pointAndVector() { point = point1, director = directorVectorIntersec, point2 = intersec.intersection, staggered = staggeredPoint, burden = "" };
                        }
                    }
                }
                holes = new List<Vector3> { };
                rowNumber = new List<int> { };
                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector row = points[i];
                    if (row.director.HasValue)
                    {
                        pointAndVector segment = points[i];
                        // Usable distance: the 3D length to the hit minus both converted offsets.
                        double distance = (segment.point2 - segment.point).Length() - offsetBurden.Value / meter2Feet - offsetBack.Value / meter2Feet;
                        // Example: distance 10 with burden 3 gives round(3.33) = 3 gaps, so
                        // distanceEach is 3.33. Holes land at 0, 3.33, 6.67 and 10 (10 ≤ 10.1);
                        // the next, at 13.33, ends the loop, giving 4 holes.
                        double numberOfBalsts = Math.Round(distance / (burden.Value / meter2Feet), 0);
                        double distanceEach = distance / numberOfBalsts;
                        Vector3 position = segment.point + (segment.director.Value * (float)(offsetBurden.Value / meter2Feet));
                        // end holds the first hole's position and stays fixed; the loop measures
                        // each new position from it.
                        Vector3 end = segment.point + (segment.director.Value * (float)(offsetBurden.Value / meter2Feet));
                        int rowShot = 1;
                        while (Vector3.Distance(end, position) <= (float)distance + 0.1f)
                        {
                            // Even-numbered holes along the projection shift by half the converted
                            // spacing along the crest tangent when the box is ticked.
                            Holes.Add(position + ( (rowShot%2 == 0 && checkBoxStaggered.Checked) ?  segment.staggered * (float)((spacing.Value / meter2Feet) / 2) : Vector3.Zero));
                            rowNumber.Add(rowShot);
                            position += (segment.director.Value * (float)distanceEach);
                            rowShot++;
                        }
                        points[i] = new pointAndVector()
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = string.Format("{0:0.00}", distanceEach),
                            staggered = points[i].staggered
                        };
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        //geral
        private void start()
        {
            // Resamples the crest polyline in plan into points spaced by the spacing input, the
            // first one offsetSpacing along the first segment, then refreshes the layout. Leftover
            // distance carries across vertices. With segments of 10, spacing 3 and no offset,
            // samples fall at 0, 3, 6 and 9; the next step overshoots by 2, so the following
            // sample lands 2 along the next segment.
            try
            {
                Projections = new List<lineFromCrest> { };
                List<Vector3> crests = this.Main.getTerrain().CrestAndToe.Crest;
                // The sample list is replaced, so any hit, direction or burden text from earlier
                // refreshes is dropped.
                Points = new List<pointAndVector> { };
                // Spacing converted to model length, for example 10 ft to 3.048.
                float space = (float)(spacing.Value / meter2Feet);
                float completeSpaceIfIsMinor = 0;
                Vector3 actualPoint = crests.First();
                for (int i = 0; i < crests.Count - 1; i++)
                {
                    Vector3 direction = crests[i + 1] - crests[i];
                    direction = new Vector3(direction.X, direction.Y, 0);
                    // Segment direction flattened to XY, so samples move in plan and keep the
                    // height of the vertex their segment starts from.
                    Vector3 midlePoint = crests[i + 1] - crests[i];
                    midlePoint = new Vector3(midlePoint.X, midlePoint.Y, 0);
                    // Zero-length segments in plan are skipped.
                    if (midlePoint.Length() > 0)
                    {
                        midlePoint.Normalize();
                        // The walk continues while the current point is closer to the segment's
                        // start vertex than the segment's end vertex is.
                        while (Vector3.Distance(crests[i], actualPoint) < Vector3.Distance(crests[i], crests[i + 1]))
                        {
                            // The first sample is offsetSpacing along the first segment from the
                            // first vertex, and the walk continues from it.
                            if (points.Count == 0)
                            {
                                Points.Add(new pointAndVector() { point = actualPoint + (midlePoint * (float)(offsetSpacing.Value / meter2Feet)), burden = "" });
                                actualPoint = points.First().point;
                            }
                            // A carry above 0.01 from the previous segment replaces one full
                            // spacing step, keeping the spacing continuous around the vertex.
                            if (completeSpaceIfIsMinor > 0.01f)
                                actualPoint += (midlePoint * completeSpaceIfIsMinor);
                            else
                                actualPoint += (midlePoint * space);
                            completeSpaceIfIsMinor = 0;
                            // A step that stays inside the segment in plan becomes a new sample.
                            if (Vector3.Distance(actualPoint, crests[i]) < direction.Length())
                            {
                                Points.Add(new pointAndVector() { point = actualPoint, burden = "" });
                            }
                            else
                            {
                                // A step past the end stores the overshoot as the carry and jumps
                                // to the next vertex. That makes the distance equal to the segment
                                // length, which ends this segment's loop.
                                completeSpaceIfIsMinor = Vector3.Distance(actualPoint, crests[i]) - direction.Length();
                                actualPoint = crests[i + 1];
                            }
                        }
                    }
                }

                // The refresh uses the new samples with the current back lines and direction.
                update();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        //geral
        public void addLine(System.Drawing.Point e)
        {
            // Selects or deselects the terrain line under the click. The first line found within
            // tolerance is added, or removed if it is already selected, and the layout is
            // refreshed.
            try
            {
                // With no terrain lines there is nothing to pick; the layout is only refreshed.
                if (this.Main.getTerrain().GeometricalLines.Count == 0)
                {
                    update();
                    return;
                }
                for (int i = 0; i < this.Main.getTerrain().GeometricalLines.Count; i++)
                {
                    Line line = this.Main.getTerrain().GeometricalLines[i];
                    Vector3 line1 = line.p1.sphere.Position;
                    Vector3 line2 = line.p2.sphere.Position;
                    // Lines shorter than 0.01 are not tested.
                    if (Vector3.Distance(line1, line2) > 0.01f)
                    {
                        // Both endpoints are projected to screen coordinates, and the click is
                        // tested against the resulting 2D segment.
                        line1 = this.Main.getXNA().getProjectedPointFromRealToScreen(line1);
                        line2 = this.Main.getXNA().getProjectedPointFromRealToScreen(line2);
                        // Only lines whose projected Z is below 1 at both ends are tested.
                        if (line1.Z < 1 && line2.Z < 1)
                        {
                            // The hit test uses screen X and Y only, with a tolerance of 15.
                            if (Mathes.verifyIfPointIsInsideLineSegment(
                                    new Vector3(line1.X, line1.Y, 0),
                                    new Vector3(line2.X, line2.Y, 0),
                                    new Vector3(e.X, e.Y, 0),
                                    15
                                ))
                            {
                                // The first selection is simply added.
                                if (ListLine.Count == 0)
                                {
                                    ListLine.Add(line);
                                    update();
                                    break;
                                }
                                // A line that is already selected is removed by building a new
                                // list without it.
                                if (ListLine.Any(x => x == line))
                                {
                                    ListLine = ListLine.Where(x => x != line).ToList();
                                    break;
                                }
                                else
                                {
                                    // Otherwise the line joins the selection. The break keeps one
                                    // click from changing more than one line.
                                    listLine.Add(line);
                                    update();
                                    break;
                                }
                            }
                        }
                    }
                }
                // Refreshes after the loop on every path, including a removal or a click that
                // matched nothing.
                update();
            }
            catch
            {
                // Any failure during picking still refreshes the layout with the current
                // selection.
                update();
            }
        }

        //geral
        private void spacing_ValueChanged(object sender, EventArgs e)
        {
            // Spacing moves where the crest samples fall and also sets the stagger shift, so the
            // samples are rebuilt, not only the holes.
            start();
        }

        //geral
        private void offsetSpacing_ValueChanged(object sender, EventArgs e)
        {
            // The offset moves the first sample and every sample after it, so the crest is
            // resampled.
            start();
        }

        //geral
        private void azimuth_ValueChanged(object sender, EventArgs e)
        {
            // Rebuilds the cast direction by rotating +Y in the XY plane by the negated azimuth,
            // then refreshes. This also runs when initializeVector sets the value.
            try
            {
                Vector3 directorVector = Mathes.RotationXYbyAnyDegrees(new Vector3(0, 1, 0), Vector3.Zero, -(float)(azimuth.Value));
                DirectorVector = directorVector;
                update();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace);
            }       
        }

        /// <summary>
        /// Burden only changes how projections are divided, so the existing samples are reused.
        /// </summary>
        private void burden_ValueChanged(object sender, EventArgs e)
        {
            update();
        }

        /// <summary>
        /// The crest-side offset moves the first hole of each projection; samples are reused.
        /// </summary>
        private void offsetBurden_ValueChanged(object sender, EventArgs e)
        {
            update();
        }

        /// <summary>
        /// Runs however the form closes, including after Apply, and puts the terrain back in free
        /// camera mode with the ribbon enabled.
        /// </summary>
        private void HolesBetwennCrestAndLine_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Main.getConfiguration().setStatusTerrain(StatusTerrain.FreeCam);
            this.Main.setEnableRibbonControl(true);
        }

        /// <summary>
        /// The worker raises this event on the UI thread that started it from the click, so the
        /// progress bar can be set here.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Main.getProgressBarItem().Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Walks Holes in order and adds a borehole for each position FindAltitud resolves.
        /// Positions it cannot resolve are skipped but still count toward progress. Any exception
        /// ends the loop silently, and RunWorkerCompleted still runs and closes the form.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int numberOfBoreholes = this.Main.getTerrain().BoreholesList.Count;
                // The default configuration is read once and passed to every new borehole.
                Borehole.DefaultBoreholeConfig config = DatabaseExtraction.getDefaultBoreholesConfig(this.Main);
                // Stored as double, so i / total below divides without truncating.
                double total = holes.Count;
                for (int i = 0; i < holes.Count; i++)
                {
                    FindAltitud.boolPlusPosition result = FindAltitud.GetXyzPosition(this.Main, holes[i]);
                    if (result.founded)
                    {
                        int row = 1;
                        // When the terrain has no boreholes at the moment of this check, the hole
                        // gets row 1. Otherwise it gets its own rowNumber entry, raised to 1 if it
                        // is lower.
                        if (this.Main.getTerrain().BoreholesList.Count > 0)
                        {
                            row = rowNumber[i];
                            if (row < 1)
                            {
                                row = 1;
                            }
                        }

                        MouseEventsLeftButtonUp.AddBorehole(this.Main.getXNA(), result, false, row, config);
                    }
                    // Reported before moving on, so the last report is 100 × (n − 1) / n. With 4
                    // holes the reports are 0, 25, 50 and 75.
                    BackgroundWorker.ReportProgress((int)(100 * (i / total)));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clears the progress bar, refreshes line boreholes and closes the form, which runs the
        /// FormClosed cleanup.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Main.getProgressBarItem().Value = 0;
            LineBorehole.updateAll(this.Main);
            Close();
        }

        /// <summary>
        /// Saves an undo state before any borehole is added, then starts a new worker. The button
        /// is disabled so a second click cannot start another worker while the first runs.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            this.Main.UndoRedoClass.save();
            BackgroundWorker = new BackgroundWorker();
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            BackgroundWorker.WorkerReportsProgress = true;
            BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            this.buttonX1.Enabled = false;
            BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The back-side offset only trims the far end of each projection, so the samples are
        /// reused.
        /// </summary>
        private void offsetBack_ValueChanged(object sender, EventArgs e)
        {
            update();
        }

        /// <summary>
        /// Toggling the stagger moves holes sideways without changing counts; the layout is
        /// recomputed.
        /// </summary>
        private void checkBoxStaggered_CheckedChanged(object sender, EventArgs e)
        {
            update();
        }
    }
}
