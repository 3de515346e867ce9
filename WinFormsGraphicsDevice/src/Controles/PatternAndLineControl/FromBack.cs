/*
 * Turns a chain of terrain lines picked by the user into rows of hole positions, and on Apply adds
 * boreholes at them. addLine grows or trims ListLine from screen clicks, and every change to the
 * chain or to any input control calls calculate. calculate rebuilds TempPoints (one list per row)
 * and the flat Points list using the mode of the checked radio button. Mode 1 offsets rows
 * sideways from the chain; mode 2 moves the chain's endpoints toward Position1; mode 3 moves them
 * toward points spread along Position1–Position2. Burden and spacing come from the per-row grids
 * when they have entries, otherwise from the single inputs, and are divided by m2ft so imperial
 * entries become metres. Apply runs a BackgroundWorker that places boreholes row by row, can label
 * them from PatternLabelAux, then refreshes borehole lines and closes the form; calculate returns
 * at once while that worker is busy.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Controles.Pattern;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    /// <summary>
    /// Creation of irregular patterns based on lines drawn on the scenario
    /// </summary>
    public partial class FromBack : Form
    {
        /// <summary>
        /// Owning main window, reached for the terrain, the XNA projection, configuration, undo,
        /// the progress bar and as dialog owner.
        /// </summary>
        Main Main;

        /// <summary>
        /// Chain of selected terrain lines in pick order; addLine only lets a line in when it
        /// touches the chain's free end, and every mode of calculate walks the lines in this order.
        /// </summary>
        private List<Line> listLine = new List<Line>();
        /// <summary>
        /// Reference points for modes 2 and 3: mode 2 moves line endpoints toward position1, mode 3
        /// toward points between position1 and position2. They are not assigned in this class, only
        /// through the Position1 and Position2 properties.
        /// </summary>
        private Vector3 position1, position2;
        public List<Vector3> Points { get => points; set => points = value; }
        /// <summary>
        /// Every hole position of the current pattern in one list, rows concatenated in TempPoints
        /// order; replaced on each calculate run.
        /// </summary>
        private List<Vector3> points = new List<Vector3>();
        /// <summary>
        /// Worker created by Apply; while it is busy calculate returns at once, so TempPoints stays
        /// fixed while the worker reads it.
        /// </summary>
        private BackgroundWorker BackgroundWorker = null;
        public Vector3 Position1 { get => position1; set => position1 = value; }
        public List<Line> ListLine { get => listLine; set => listLine = value; }
        public List<List<Vector3>> TempPoints { get => tempPoints; set => tempPoints = value; }
        public int SelectedMode { get => selectedMode; set => selectedMode = value; }
        public Vector3 DirectorBurdenMode1 { get => directorBurdenMode1; set => directorBurdenMode1 = value; }
        public Vector3 Position2 { get => position2; set => position2 = value; }
        public bool IsCreatingLine { get => isCreatingLine; set => isCreatingLine = value; }
        public List<Vector3> ListMode3 { get => listMode3; set => listMode3 = value; }
        /// <summary>
        /// Mode 3 target points, two per chain line (for that line's p1 and p2), filled by
        /// calculate.
        /// </summary>
        private List<Vector3> listMode3 = new List<Vector3>();
        private bool isMetric = true;
        /// <summary>
        /// Divisor applied to every entered length: it stays 3.281 when the configuration is
        /// imperial, so feet are turned into metres, and FromBack_Load sets it to 1 in metric mode.
        /// </summary>
        private double m2ft = 3.281;
        private bool isCreatingLine;
        /// <summary>
        /// Collapsed form height captured on Load; the resize animation grows from it and shrinks
        /// back to it.
        /// </summary>
        private int initialHeight = 300;
        /// <summary>
        /// True when the next animation run should expand the form; timer1_Tick flips it when each
        /// run ends.
        /// </summary>
        private bool resizeDown = true;
        public List<patternLabelAux> PatternLabelAux { get => patternLabelAux; set => patternLabelAux = value; }

        /// <summary>
        /// Per-row label settings (row text and hole numbers) built by fillPatternLabel and applied
        /// by the worker when Use label is checked. calculate discards the list whenever its count
        /// differs from rows.Value.
        /// </summary>
        private List<patternLabelAux> patternLabelAux = new List<patternLabelAux>();
        private Vector3 directorBurdenMode1 = Vector3.UnitY;
        /// <summary>
        /// Mode 1 only: the offset polyline computed for each row, one list per row.
        /// </summary>
        public List<List<Vector3>> LinesProjection = new List<List<Vector3>>();
        /// <summary>
        /// Label grid passed in through fillDatagridLabel; column 1 holds the row text and column 2
        /// the first hole number.
        /// </summary>
        private DataGridView dataGridViewLabel;  //data grid view labels
        /// <summary>
        /// Hole positions per row, index 0 being the first row computed; the worker derives row
        /// numbers from this order.
        /// </summary>
        private List<List<Vector3>> tempPoints = new List<List<Vector3>>();
        /// <summary>
        /// Pattern mode 1 to 3, mirrored from the checked radio button.
        /// </summary>
        private int selectedMode = 1;
        public FromBack(Main Main)
        {
            this.Main = Main;
            InitializeComponent();

        }

        /// <summary>
        /// Add a line  to a list of lines
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool addLine(System.Drawing.Point e)
        {
            // Returns true only when the click changed the chain. Every exit path, the catch
            // included, calls calculate first, so Points and TempPoints always match ListLine
            // afterwards.
            try
            {
                // With no lines on the terrain nothing can be picked, but calculate still runs for
                // the current chain.
                if (Main.getTerrain().GeometricalLines.Count == 0)
                {
                    calculate();
                    return false;
                }


                // Terrain lines are tested in list order and the first hit that fits the chain
                // rules is taken; a hit line that does not connect is usually skipped and the
                // search goes on.
                for (int i = 0; i < Main.getTerrain().GeometricalLines.Count; i++)
                {
                    Line m = Main.getTerrain().GeometricalLines[i];
                    Vector3 point1 = m.p1.sphere.Position;
                    Vector3 point2 = m.p2.sphere.Position;

                    // Lines of length 0.01 or less are never picked.
                    if (Vector3.Distance(point1, point2) > 0.01)
                    {
                        // Both endpoints are projected to screen space so the click position,
                        // given in screen coordinates, can be tested against the drawn segment.
                        point1 = Main.getXNA().getProjectedPointFromRealToScreen(point1);
                        point2 = Main.getXNA().getProjectedPointFromRealToScreen(point2);
                        // A segment is hit-tested only when both projected Z values are below 1.
                        if (point1.Z < 1 && point2.Z < 1)
                        {
                            // Hit test in 2D with Z set to 0 on all three points and a tolerance
                            // of 15 passed to Mathes, so the cursor need not lie exactly on the
                            // line.
                            if (Mathes.verifyIfPointIsInsideLineSegment(new Vector3(point1.X, point1.Y, 0),
                                                                        new Vector3(point2.X, point2.Y, 0),
                                                                        new Vector3(e.X, e.Y, 0),
                                                                        15f))
                            {
                                // First pick: any line starts the chain.
                                if (listLine.Count == 0)
                                {
                                    listLine.Add(m);
                                    calculate();
                                    return true;
                                }
                                // Clicking a line already in the chain removes it and every line
                                // picked after it; e.g. for chain A, B, C, a click on B leaves
                                // only A.
                                if (listLine.Any(x => x == m))
                                {
                                    List<Line> temp1 = new List<Line>();
                                    for (int j = 0; j < ListLine.Count; j++)
                                    {
                                        if (ListLine[j] == m)
                                        {
                                            break;
                                        }
                                        temp1.Add(ListLine[j]);
                                    }

                                    listLine = temp1;
                                    calculate();
                                    return true;
                                }

                                // With one line in the chain either of its ends may be extended,
                                // so the new line only has to share an endpoint with it within
                                // 0.01.
                                if (ListLine.Count == 1)
                                {
                                    Line t1 = ListLine[0];
                                    if (Vector3.Distance(m.p1.sphere.Position, t1.p1.sphere.Position) < 0.01 ||
                                        Vector3.Distance(m.p1.sphere.Position, t1.p2.sphere.Position) < 0.01 ||
                                        Vector3.Distance(m.p2.sphere.Position, t1.p1.sphere.Position) < 0.01 ||
                                        Vector3.Distance(m.p2.sphere.Position, t1.p2.sphere.Position) < 0.01)
                                    {
                                        listLine.Add(m);
                                        calculate();
                                        return true;
                                    }


                                    else
                                    {
                                        continue;
                                    }
                                }

                                // With two or more lines only the last line's free end may be
                                // extended. The end it shares with the line before it (within
                                // 0.015) is found, and otherPoint is set to its opposite end.
                                Line tl = ListLine.Last();
                                Line ntl = ListLine[ListLine.Count - 2];
                                bool verify = false;
                                Vector3 otherPoint = new Vector3();
                                if (Vector3.Distance(ntl.p1.sphere.Position, tl.p1.sphere.Position) < 0.015)
                                {
                                    otherPoint = tl.p2.sphere.Position;
                                    verify = true;
                                }
                                if (Vector3.Distance(ntl.p1.sphere.Position, tl.p2.sphere.Position) < 0.015)
                                {
                                    otherPoint = tl.p1.sphere.Position;
                                    verify = true;
                                }
                                if (Vector3.Distance(ntl.p2.sphere.Position, tl.p1.sphere.Position) < 0.015)
                                {
                                    otherPoint = tl.p2.sphere.Position;
                                    verify = true;
                                }
                                if (Vector3.Distance(ntl.p2.sphere.Position, tl.p2.sphere.Position) < 0.015)
                                {
                                    otherPoint = tl.p1.sphere.Position;
                                    verify = true;
                                }

                                // If the last two lines do not touch, the chain cannot be
                                // extended, so the search ends here with false.
                                if (!verify)
                                {
                                    calculate();
                                    return false;
                                }

                                // The new line joins if either of its endpoints lies within 0.015
                                // of that free end; otherwise the loop goes on to the next terrain
                                // line.
                                if (Vector3.Distance(m.p1.sphere.Position, otherPoint) < 0.015 ||
                                    Vector3.Distance(m.p2.sphere.Position, otherPoint) < 0.015)
                                {
                                    listLine.Add(m);
                                    calculate();
                                    return true;
                                }
                            }


                        }
                    }
                }
                calculate();
                return false;
            }
            catch
            {
                calculate();
                return false;
            }
        }
        /// <summary>
        /// Calculates the points for a line parallel to the selected line
        /// </summary>
        /// <returns></returns>
        private List<Vector3> calculatePointsType1(float offset)
        {
            // Builds the chain's polyline moved sideways by offset in the XY plane; mode 1 of
            // calculate calls it once per row with that row's accumulated burden. An empty chain,
            // fewer than two ordered vertices or any exception yields an empty list.
            try
            {
                if (ListLine.Count == 0)
                {
                    return new List<Vector3>();
                }
                List<Vector3> temp1 = new List<Vector3>();
                List<Vector3> temp2 = new List<Vector3>();



                // temp2 becomes the chain as an ordered vertex list; a single line gives p1 then
                // p2 as stored.
                if (ListLine.Count == 1)
                {
                    temp2.Add(ListLine.First().p1.sphere.Position);
                    temp2.Add(ListLine.First().p2.sphere.Position);
                }
                else
                {
                    for (int i = 0; i < ListLine.Count; i++)
                    {
                        Line cl = ListLine[i];


                        if (i == 0)
                        {
                            Line nl = ListLine[1];
                            if (Vector3.Distance(ListLine[i].p1.sphere.Position, nl.p1.sphere.Position) < 0.015 ||
                                Vector3.Distance(ListLine[i].p1.sphere.Position, nl.p2.sphere.Position) < 0.015)
                            {

                                temp2.Add(ListLine[i].p2.sphere.Position);
                                temp2.Add(ListLine[i].p1.sphere.Position);
                            }
                            else
                            {
                                temp2.Add(ListLine[i].p1.sphere.Position);
                                temp2.Add(ListLine[i].p2.sphere.Position);
                            }
                        }
                        else
                        {
                            // Each later line adds only its endpoint not shared with the previous
                            // line (0.015 tolerance); e.g. A (0,0)-(5,0) followed by B (5,0)-(5,4)
                            // gives temp2 = (0,0), (5,0), (5,4).
                            Line pl = ListLine[i - 1];

                            if (Vector3.Distance(cl.p1.sphere.Position, pl.p1.sphere.Position) < 0.015)
                            {
                                temp2.Add(cl.p2.sphere.Position);
                            }

                            if (Vector3.Distance(cl.p2.sphere.Position, pl.p1.sphere.Position) < 0.015)
                            {
                                temp2.Add(cl.p1.sphere.Position);
                            }

                            if (Vector3.Distance(cl.p1.sphere.Position, pl.p2.sphere.Position) < 0.015)
                            {
                                temp2.Add(cl.p2.sphere.Position);
                            }

                            if (Vector3.Distance(cl.p2.sphere.Position, pl.p2.sphere.Position) < 0.015)
                            {
                                temp2.Add(cl.p1.sphere.Position);
                            }
                        }
                    }
                }
                // A chain whose lines do not connect can leave fewer than two vertices, and then
                // no points are produced.
                if (temp2.Count < 2)
                {
                    return new List<Vector3>();
                }
                // lastPoint and currentPoint hold the previous offset segment; they start as
                // segment 0 so its offset copy seeds the result.
                Vector3 lastPoint = new Vector3(temp2[0].X, temp2[0].Y, temp2[0].Z);
                Vector3 currentPoint = new Vector3(temp2[1].X, temp2[1].Y, temp2[1].Z);

                // Calculate the direction vector between the two current points
                Vector3 directionVector = currentPoint - lastPoint;
                // Z is removed before normalising so the offset stays horizontal; the unit
                // direction is then rotated 90 degrees in the XY plane to point sideways.
                directionVector = new Vector3(directionVector.X, directionVector.Y, 0);
                directionVector.Normalize();
                directionVector = Mathes.RotationXYbyAnyDegrees(directionVector, Vector3.Zero, 90);

                // Reverse moves the offset to the other side of the chain.
                if (checkBoxReverse.Checked)
                {
                    directionVector *= -1;
                }


                float perpendicularDistanceFromLine = offset;


                lastPoint += directionVector * perpendicularDistanceFromLine;
                currentPoint += directionVector * perpendicularDistanceFromLine;


                // Each segment is offset by the same distance and intersected with the previous
                // offset segment, so consecutive offset segments meet at one corner instead of
                // overlapping or leaving a gap.
                Mathes.intersectionTwoLines intersection = new Mathes.intersectionTwoLines();
                for (int i = 0; i < temp2.Count - 1; i++)
                {
                    Vector3 lastTemp = new Vector3(temp2[i % temp2.Count].X, temp2[i % temp2.Count].Y, temp2[i % temp2.Count].Z);
                    Vector3 CurrentPoint = new Vector3(temp2[(i + 1) % temp2.Count].X, temp2[(i + 1) % temp2.Count].Y, temp2[(i + 1) % temp2.Count].Z);

                    // Calculate the direction vector between the two current points
                    Vector3 CurrentDirectionVector = CurrentPoint - lastTemp;
                    CurrentDirectionVector = new Vector3(CurrentDirectionVector.X, CurrentDirectionVector.Y, 0);
                    CurrentDirectionVector.Normalize();
                    CurrentDirectionVector = Mathes.RotationXYbyAnyDegrees(CurrentDirectionVector, Vector3.Zero, 90);

                    if (checkBoxReverse.Checked)
                    {
                        CurrentDirectionVector *= -1;
                    }
                    lastTemp += CurrentDirectionVector * perpendicularDistanceFromLine;
                    CurrentPoint += CurrentDirectionVector * perpendicularDistanceFromLine;
                    // On the first pass both lines are the offset copy of segment 0.
                    intersection = Mathes.getIntersectionTwoLines2D(lastPoint, currentPoint, lastTemp, CurrentPoint);
                    // A singular result means no single crossing point: the polyline is just
                    // extended, by replacing its last point with the new segment's end, or by
                    // writing the first two points if nothing is stored yet.
                    if (intersection.isSingular)
                    {

                        if (temp1.Count == 0)
                        {
                            temp1.AddRange(new List<Vector3> { lastPoint, CurrentPoint });
                        }
                        else
                        {
                            temp1[temp1.Count - 1] = CurrentPoint;
                        }
                    }
                    else
                    {
                        // Otherwise the last stored point becomes the crossing point and the new
                        // segment's end is appended. For example, (0,0)-(5,0) and (5,0)-(5,4)
                        // offset by 1 meet at (4,1) on one side or at (6,-1) on the other.
                        if (temp1.Count == 0)
                        {
                            temp1.AddRange(new List<Vector3> { lastPoint, intersection.intersection, CurrentPoint });
                        }
                        else
                        {
                            temp1[temp1.Count - 1] = intersection.intersection;
                            temp1.AddRange(new List<Vector3> { CurrentPoint });
                        }
                    }

                    lastPoint = lastTemp;
                    currentPoint = CurrentPoint;
                }

                // Heights are set to 0 here; real positions are looked up through FindAltitud when
                // the worker places the holes. Distinct then drops exactly repeated vertices.
                temp1 = temp1.Select(x => new Vector3(x.X, x.Y, 0)).ToList();

                return temp1.Distinct().ToList();
            }


            catch (Exception)
            {
                return new List<Vector3>();
            }
        }







        /// <summary>
        /// Calculates the pattern for Rows without staggered, with staggered, with diagonal and other in other  modes
        /// </summary>
        public void calculate()
        {
            // Rebuilds TempPoints and Points from ListLine and the inputs for the mode of the
            // checked radio button; it runs after every pick and every input change. Any exception
            // is swallowed, leaving the lists as they were at that moment.
            try
            {
                // Skipped while the Apply worker runs, because the worker reads TempPoints.
                if (BackgroundWorker != null && BackgroundWorker.IsBusy)
                {
                    return;
                }
                // Label settings are tied to the row count; when rows changes they are dropped,
                // and Edit label then starts again from rows.Value.
                if (PatternLabelAux.Count != rows.Value)
                {
                    PatternLabelAux = new List<patternLabelAux>();
                }



                // No chain: all outputs are emptied so no holes remain in the pattern.
                if (ListLine.Count == 0)
                {
                    points = new List<Vector3>();
                    TempPoints = new List<List<Vector3>>();
                    LinesProjection = new List<List<Vector3>>();
                    return;
                }


                // Mode 1: each row is the chain offset sideways, and rows are stacked outward by
                // the burdens.
                if (radioButton1.Checked)
                {
                    TempPoints = new List<List<Vector3>>();
                    List<double> valueBurden = new List<double>();
                    List<double> valueSpacing = new List<double>();
                    LinesProjection = new List<List<Vector3>>();


                    // Per-row values: an empty grid means the single input is used; a grid shorter
                    // than rows repeats its last value. E.g. burden grid 2, 3 with rows = 4 gives
                    // 2, 3, 3, 3. Every value is divided by m2ft.
                    for (int i = 0; i < rows.Value; i++)
                    {
                        valueBurden.Add(allBurdens.Rows.Count == 0 ? burden.Value / m2ft :
                            i < allBurdens.Rows.Count ? Convert.ToDouble(allBurdens[1, i].Value) / m2ft :
                            Convert.ToDouble(allBurdens[1, allBurdens.Rows.Count - 1].Value) / m2ft);
                        valueSpacing.Add(allSpacings.Rows.Count == 0 ? spacing.Value / m2ft :
                            i < allSpacings.Rows.Count ? Convert.ToDouble(allSpacings[1, i].Value) / m2ft :
                            Convert.ToDouble(allSpacings[1, allSpacings.Rows.Count - 1].Value) / m2ft);
                    }

                    // accburden is the current row's distance from the chain. It starts at offset,
                    // so e.g. offset 1 and burden 3 put the rows at 1, 4 and 7.
                    float accburden = (float)(offset.Value / m2ft);
                    for (int i = 0; i < rows.Value; i++)
                    {
                        TempPoints.Add(new List<Vector3>());
                        float CurrentSpacing = 0;
                        // Staggered: odd rows (second, fourth, …) start half their own spacing
                        // further along. offSetSpacing then shifts the first hole of every row.
                        float borUms = stagged.Checked ? ((i % 2) == 1 ? (float)valueSpacing[i] / 2.0f : 0) : 0;
                        borUms += (float)(offSetSpacing.Value / m2ft); //Add offset value by param
                        CurrentSpacing += borUms;
                        List<Vector3> v = calculatePointsType1(accburden);
                        LinesProjection.Add(v);
                        // Holes are placed every valueSpacing[i] along the polyline, and the
                        // leftover distance carries across vertices. E.g. segments 4 and 10 long,
                        // spacing 3, start 0: the first segment gets holes at 0 and 3, the next
                        // step overshoots by 2, so the second segment gets 2, 5 and 8, and 1
                        // carries on.
                        for (int j = 0; j < v.Count - 1; j++)
                        {
                            // A segment shorter than the remaining distance gets no hole; its
                            // length is just taken off that distance.
                            if (Vector3.Distance(v[j], v[j + 1]) < CurrentSpacing)
                            {
                                CurrentSpacing -= Vector3.Distance(v[j], v[j + 1]);
                            }
                            else
                            {
                                Vector3 s = new Vector3();
                                Vector3 e = new Vector3();
                                s = v[j];
                                e = v[j + 1];

                                Vector3 dir = new Vector3();
                                Vector3 aux = e - s; aux.Normalize();
                                dir = s + (aux * CurrentSpacing);
                                float distA = Vector3.Distance(v[j], v[j + 1]);
                                while (Vector3.Distance(s, dir) < distA)
                                {
                                    TempPoints.Last().Add(dir);
                                    dir += aux * (float)valueSpacing[i];
                                }

                                // dir has stepped past e, so this overshoot becomes the starting
                                // distance on the next segment.
                                CurrentSpacing = Vector3.Distance(e, dir);
                            }
                        }

                        // The burden is added after the row is placed, so valueBurden[i] is the
                        // gap between row i and row i+1, and the last row's burden is never used.
                        accburden += (float)valueBurden[i];
                    }

                    // Rows are concatenated in order into Points.
                    Points = new List<Vector3>();
                    for (int i = 0; i < TempPoints.Count; i++)
                    {
                        for (int j = 0; j < TempPoints[i].Count; j++)
                        {
                            Points.Add(TempPoints[i][j]);
                        }
                    }
                }

                // Mode 2: each row is the chain with every endpoint moved toward Position1 by the
                // burdens, so the rows close in on that point.
                if (radioButton2.Checked)
                {
                    TempPoints = new List<List<Vector3>>();
                    List<double> valueBurden = new List<double>();
                    List<double> valueSpacing = new List<double>();
                    for (int i = 0; i < rows.Value; i++)
                    {
                        valueBurden.Add(allBurdens.Rows.Count == 0 ? burden.Value / m2ft :
                           i < allBurdens.Rows.Count ? Convert.ToDouble(allBurdens[1, i].Value) / m2ft :
                           Convert.ToDouble(allBurdens[1, allBurdens.Rows.Count - 1].Value) / m2ft);
                        valueSpacing.Add(allSpacings.Rows.Count == 0 ? spacing.Value / m2ft :
                            i < allSpacings.Rows.Count ? Convert.ToDouble(allSpacings[1, i].Value) / m2ft :
                            Convert.ToDouble(allSpacings[1, allSpacings.Rows.Count - 1].Value) / m2ft);
                    }
                    float accburden = (float)(offset.Value / m2ft);
                    // Endpoint moves below are made on these copies returned by getCopy, one per
                    // chain line, in chain order.
                    List<Line> TempLineTop = ListLine.Select(x => x.getCopy()).ToList(); //Lines copy
                    // The first row is moved toward Position1 by offset; an offset of 0.01 or less
                    // leaves it on the chain.
                    if (accburden > 0.01)
                    {
                        for (int i = 0; i < TempLineTop.Count; i++)
                        {
                            Vector3 dir = position1 - TempLineTop[i].p1.sphere.Position;
                            dir.Normalize();
                            TempLineTop[i].p1.sphere.Position += dir * (float)accburden;
                            dir = position1 - TempLineTop[i].p2.sphere.Position;
                            dir.Normalize();
                            TempLineTop[i].p2.sphere.Position += dir * (float)accburden;
                        }
                    }

                    // ang stores, per line, the angle between +Y and the direction from p1 to
                    // Position1, rounded to a whole number; later rows are checked against it.
                    List<double> ang = new List<double>();
                    for (int i = 0; i < TempLineTop.Count; i++)
                    {
                        ang.Add(Math.Round(Mathes.angleBetweenVectors(new Vector3(0, 1, 0), position1 - TempLineTop[i].p1.sphere.Position), 0));
                    }
                    for (int i1 = 0; i1 < rows.Value; i1++)
                    {
                        TempPoints.Add(new List<Vector3>());
                        float CurrentSpacing = 0;
                        // Mode 2 applies the stagger but not offSetSpacing.
                        float borUms = stagged.Checked ? ((i1 % 2) == 1 ? (float)valueSpacing[i1] / 2.0f : 0) : 0;

                        CurrentSpacing += borUms;

                        for (int j = 0; j < TempLineTop.Count; j++)
                        {
                            Line l = TempLineTop[j];
                            if (Vector3.Distance(l.p1.sphere.Position, l.p2.sphere.Position) < CurrentSpacing)
                            {
                                CurrentSpacing -= Vector3.Distance(l.p1.sphere.Position, l.p2.sphere.Position);
                            }
                            else
                            {
                                Vector3 s = new Vector3();
                                Vector3 e = new Vector3();
                                // Each line is walked toward the end it shares with the next line
                                // (0.01 tolerance), so leftover spacing carries over the joint. A
                                // line touching neither way, and the last line, are walked from p1
                                // to p2.
                                if (j < TempLineTop.Count - 1)
                                    if (Vector3.Distance(l.p2.sphere.Position, TempLineTop[j + 1].p1.sphere.Position) < 0.01 || Vector3.Distance(l.p2.sphere.Position, TempLineTop[j + 1].p2.sphere.Position) < 0.01)
                                    {
                                        s = l.p1.sphere.Position;
                                        e = l.p2.sphere.Position;
                                    }
                                    else if (Vector3.Distance(l.p1.sphere.Position, TempLineTop[j + 1].p1.sphere.Position) < 0.01 || Vector3.Distance(l.p1.sphere.Position, TempLineTop[j + 1].p2.sphere.Position) < 0.01)
                                    {
                                        s = l.p2.sphere.Position;
                                        e = l.p1.sphere.Position;
                                    }
                                    else
                                    {
                                        s = l.p1.sphere.Position;
                                        e = l.p2.sphere.Position;
                                    }
                                else
                                {
                                    s = l.p1.sphere.Position;
                                    e = l.p2.sphere.Position;
                                }

                                Vector3 dir = new Vector3();
                                Vector3 aux = e - s; aux.Normalize();
                                dir = s + (aux * CurrentSpacing);

                                // The walk stops once a hole would lie a full line length or more
                                // from s.
                                float distA = Vector3.Distance(l.p1.sphere.Position, l.p2.sphere.Position);
                                while (Vector3.Distance(s, dir) < distA)
                                {
                                    TempPoints.Last().Add(dir);
                                    dir += aux * (float)valueSpacing[i1];
                                }

                                CurrentSpacing = Vector3.Distance(e, dir);
                            }
                        }

                        // After a row is placed, every endpoint moves toward Position1 by that
                        // row's burden, which gives the next row.
                        for (int j = 0; j < TempLineTop.Count; j++)
                        {
                            Vector3 dir = position1 - TempLineTop[j].p1.sphere.Position;
                            dir.Normalize();
                            TempLineTop[j].p1.sphere.Position += dir * (float)valueBurden[i1];
                            dir = position1 - TempLineTop[j].p2.sphere.Position;
                            dir.Normalize();
                            TempLineTop[j].p2.sphere.Position += dir * (float)valueBurden[i1];
                        }
                        accburden += 0;


                        // Rows stop early once any line's rounded angle differs from its value in
                        // ang, e.g. when an endpoint has stepped past Position1 and the direction
                        // to it has turned around. Fewer rows than rows.Value can therefore be
                        // produced.
                        List<double> tang = new List<double>();
                        bool break1 = false;
                        for (int j = 0; j < TempLineTop.Count; j++)
                        {
                            tang.Add(Math.Round(Mathes.angleBetweenVectors(new Vector3(0, 1, 0), position1 - TempLineTop[j].p1.sphere.Position), 0));
                        }

                        for (int j = 0; j < tang.Count; j++)
                        {
                            if (Math.Abs(ang[j] - tang[j]) > 0.001)
                            {
                                break1 = true;
                                break;
                            }
                        }
                        if (break1)
                        {
                            break;
                        }

                    }

                    Points = new List<Vector3>();
                    for (int i = 0; i < TempPoints.Count; i++)
                    {
                        for (int j = 0; j < TempPoints[i].Count; j++)
                        {
                            Points.Add(TempPoints[i][j]);
                        }
                    }
                }

                // Mode 3: like mode 2, but each endpoint moves toward its own point on the segment
                // from Position1 to Position2.
                if (radioButton3.Checked)
                {
                    TempPoints = new List<List<Vector3>>();
                    List<double> valueBurden = new List<double>();
                    List<double> valueSpacing = new List<double>();
                    for (int i = 0; i < rows.Value; i++)
                    {
                        valueBurden.Add(allBurdens.Rows.Count == 0 ? burden.Value / m2ft :
                            i < allBurdens.Rows.Count ? Convert.ToDouble(allBurdens[1, i].Value) / m2ft :
                            Convert.ToDouble(allBurdens[1, allBurdens.Rows.Count - 1].Value) / m2ft);
                        valueSpacing.Add(allSpacings.Rows.Count == 0 ? spacing.Value / m2ft :
                            i < allSpacings.Rows.Count ? Convert.ToDouble(allSpacings[1, i].Value) / m2ft :
                            Convert.ToDouble(allSpacings[1, allSpacings.Rows.Count - 1].Value) / m2ft);
                    }
                    float accburden = (float)(offset.Value / m2ft);
                    List<Line> TempLineTop = ListLine.Select(x => x.getCopy()).ToList(); //Lines copy
                    float totalLength = TempLineTop.Sum(x => Vector3.Distance(x.p1.sphere.Position, x.p2.sphere.Position));
                    listMode3 = new List<Vector3>();
                    float acc = 0;
                    Vector3 dir1 = (Position2 - Position1);
                    for (int i = 0; i < TempLineTop.Count; i++)
                    {
                        listMode3.Add(position1 + (dir1 * acc) / totalLength);
                        acc += Vector3.Distance(TempLineTop[i].p1.sphere.Position, TempLineTop[i].p2.sphere.Position);
                        listMode3.Add(position1 + (dir1 * acc) / totalLength);
                    }
                    // The offset moves each endpoint toward its own target, again only when it
                    // exceeds 0.01.
                    if (accburden > 0.01)
                    {
                        for (int i = 0; i < TempLineTop.Count; i++)
                        {
                            Vector3 dir = listMode3[2 * i] - TempLineTop[i].p1.sphere.Position;
                            dir.Normalize();
                            TempLineTop[i].p1.sphere.Position += dir * (float)accburden;
                            dir = listMode3[2 * i + 1] - TempLineTop[i].p2.sphere.Position;
                            dir.Normalize();
                            TempLineTop[i].p2.sphere.Position += dir * (float)accburden;
                        }
                    }

                    // Two angles per line (p1, then p2), in the same order that tang is built in
                    // below, so the two lists compare index by index.
                    List<double> ang = new List<double>();
                    for (int i = 0; i < TempLineTop.Count; i++)
                    {
                        ang.Add(Math.Round(Mathes.angleBetweenVectors(new Vector3(0, 1, 0), listMode3[2 * i] - TempLineTop[i].p1.sphere.Position), 0));
                        ang.Add(Math.Round(Mathes.angleBetweenVectors(new Vector3(0, 1, 0), listMode3[2 * i + 1] - TempLineTop[i].p2.sphere.Position), 0));


                    }
                    for (int i1 = 0; i1 < rows.Value; i1++)
                    {
                        TempPoints.Add(new List<Vector3>());
                        float CurrentSpacing = 0;
                        float borUms = stagged.Checked ? ((i1 % 2) == 1 ? (float)valueSpacing[i1] / 2.0f : 0) : 0;

                        // Unlike mode 2, offSetSpacing is added to the starting distance of every
                        // row.
                        CurrentSpacing += borUms + (float)(offSetSpacing.Value / m2ft);

                        for (int j = 0; j < TempLineTop.Count; j++)
                        {
                            Line l = TempLineTop[j];
                            if (Vector3.Distance(l.p1.sphere.Position, l.p2.sphere.Position) < CurrentSpacing)
                            {
                                CurrentSpacing -= Vector3.Distance(l.p1.sphere.Position, l.p2.sphere.Position);
                            }
                            else
                            {
                                Vector3 s = new Vector3();
                                Vector3 e = new Vector3();
                                if (j < TempLineTop.Count - 1)
                                    if (Vector3.Distance(l.p2.sphere.Position, TempLineTop[j + 1].p1.sphere.Position) < 0.01 || Vector3.Distance(l.p2.sphere.Position, TempLineTop[j + 1].p2.sphere.Position) < 0.01)
                                    {
                                        s = l.p1.sphere.Position;
                                        e = l.p2.sphere.Position;
                                    }
                                    else if (Vector3.Distance(l.p1.sphere.Position, TempLineTop[j + 1].p1.sphere.Position) < 0.01 || Vector3.Distance(l.p1.sphere.Position, TempLineTop[j + 1].p2.sphere.Position) < 0.01)
                                    {
                                        s = l.p2.sphere.Position;
                                        e = l.p1.sphere.Position;
                                    }
                                    else
                                    {
                                        s = l.p1.sphere.Position;
                                        e = l.p2.sphere.Position;
                                    }
                                else
                                {
                                    s = l.p1.sphere.Position;
                                    e = l.p2.sphere.Position;
                                }

                                Vector3 dir = new Vector3();
                                Vector3 aux = e - s; aux.Normalize();
                                dir = s + (aux * CurrentSpacing);

                                float distA = Vector3.Distance(l.p1.sphere.Position, l.p2.sphere.Position);
                                while (Vector3.Distance(s, dir) < distA)
                                {
                                    TempPoints.Last().Add(dir);
                                    dir += aux * (float)valueSpacing[i1];
                                }

                                CurrentSpacing = Vector3.Distance(e, dir);
                            }
                        }

                        // Each endpoint moves toward its own target by this row's burden to form
                        // the next row.
                        for (int j = 0; j < TempLineTop.Count; j++)
                        {
                            Vector3 dir = listMode3[2 * j] - TempLineTop[j].p1.sphere.Position;
                            dir.Normalize();
                            TempLineTop[j].p1.sphere.Position += dir * (float)valueBurden[i1];
                            dir = listMode3[2 * j + 1] - TempLineTop[j].p2.sphere.Position;
                            dir.Normalize();
                            TempLineTop[j].p2.sphere.Position += dir * (float)valueBurden[i1];

                        }
                        accburden += 0;


                        // Same early stop as mode 2, checked for both endpoints of every line.
                        List<double> tang = new List<double>();
                        bool break1 = false;
                        for (int j = 0; j < TempLineTop.Count; j++)
                        {
                            tang.Add(Math.Round(Mathes.angleBetweenVectors(new Vector3(0, 1, 0), listMode3[2 * j] - TempLineTop[j].p1.sphere.Position), 0));
                            tang.Add(Math.Round(Mathes.angleBetweenVectors(new Vector3(0, 1, 0), listMode3[2 * j + 1] - TempLineTop[j].p2.sphere.Position), 0));


                        }

                        for (int j = 0; j < tang.Count; j++)
                        {
                            if (Math.Abs(ang[j] - tang[j]) > 0.001)
                            {
                                break1 = true;
                                break;
                            }
                        }
                        if (break1)
                        {
                            break;
                        }

                    }

                    Points = new List<Vector3>();
                    for (int i = 0; i < TempPoints.Count; i++)
                    {
                        for (int j = 0; j < TempPoints[i].Count; j++)
                        {
                            Points.Add(TempPoints[i][j]);
                        }
                    }
                }



            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Closing, including the Close after Apply, returns the view to free camera and re-enables
        /// the ribbon.
        /// </summary>
        private void FromBack_FormClosed(object sender, FormClosedEventArgs e)
        {
            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
            Main.setEnableRibbonControl(true);
        }

        /// <summary>
        /// Each input that shapes the pattern recalculates it at once, so Points and TempPoints
        /// follow the controls.
        /// </summary>
        private void burden_ValueChanged(object sender, EventArgs e)
        {
            calculate();
        }

        private void spacing_ValueChanged(object sender, EventArgs e)
        {
            calculate();
        }

        private void angle_ValueChanged(object sender, EventArgs e)
        {
            calculate();
        }

        private void rows_ValueChanged(object sender, EventArgs e)
        {
            calculate();
        }

        private void offset_ValueChanged(object sender, EventArgs e)
        {
            calculate();
        }

        private void stagged_CheckedChanged(object sender, EventArgs e)
        {
            calculate();
        }

        /// <summary>
        /// Reverse only affects mode 1's offset polyline, so the check box is enabled only in that
        /// mode.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxReverse.Enabled = true;
            selectedMode = 1;
            calculate();

        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxReverse.Enabled = false;
            selectedMode = 2;
            calculate();
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxReverse.Enabled = false;
            selectedMode = 3;
            calculate();
        }

        /// <summary>
        /// Adds a burden row: column 0 holds its 1-based number and column 1 the burden2 value as
        /// text with two decimals. calculate reads column 1 for the row of the same index.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            allBurdens.Rows.Add();
            allBurdens[0, allBurdens.Rows.Count - 1].Value = string.Format("{0:0}", allBurdens.Rows.Count);
            allBurdens[1, allBurdens.Rows.Count - 1].Value = string.Format("{0:0.00}", burden2.Value);
            allBurdens.ForeColor = System.Drawing.Color.Black;
            calculate();
        }

        /// <summary>
        /// With the grid cleared, every row falls back to the single burden input.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            allBurdens.Rows.Clear();
            calculate();
        }

        /// <summary>
        /// Adds a spacing row the same way, using spacing2.
        /// </summary>
        private void buttonX4_Click(object sender, EventArgs e)
        {
            allSpacings.Rows.Add();
            allSpacings[0, allSpacings.Rows.Count - 1].Value = string.Format("{0:0}", allSpacings.Rows.Count);
            allSpacings[1, allSpacings.Rows.Count - 1].Value = string.Format("{0:0.00}", spacing2.Value);
            allSpacings.ForeColor = System.Drawing.Color.Black;
            calculate();
        }

        /// <summary>
        /// With the grid cleared, every row falls back to the single spacing input.
        /// </summary>
        private void buttonX5_Click(object sender, EventArgs e)
        {
            allSpacings.Rows.Clear();
            calculate();
        }

        /// <summary>
        /// Checks an edited burden cell (column 0 is read-only). Empty or unparsable text is
        /// replaced by the single burden input; otherwise the magnitude is clamped to 0.1–100 and
        /// the sign kept. E.g. 0.05 becomes 0.10, -250 becomes -100.00, and 0 becomes -0.10.
        /// </summary>
        private void allBurdens_CellEndEdit(object sender, DataGridViewCellEventArgs a)
        {
            try
            {
                if (allBurdens[1, a.RowIndex].Value == null)
                {
                    allBurdens[1, a.RowIndex].Value = string.Format("{0:0.00}", burden.Value);
                }
                else
                {
                    if (!double.TryParse(allBurdens[1, a.RowIndex].Value.ToString(), out double auxVal1))
                    {
                        allBurdens[1, a.RowIndex].Value = string.Format("{0:0.00}", burden.Value);
                    }
                    else
                    {
                        // TryParse only decides the branch; the number actually kept comes from
                        // NumberComaDotChoose.DotComaSelection.
                        double val1 = NumberComaDotChoose.DotComaSelection(allBurdens[1, a.RowIndex].Value.ToString());


                        if (Math.Abs(val1) < 0.1)
                        {
                            if (val1 > 0)
                            {
                                val1 = 0.1;
                            }
                            else
                            {
                                val1 = -0.1;
                            }
                        }
                        else if (val1 > 100)
                        {
                            val1 = 100;
                        }
                        else if (val1 < -100)
                        {
                            val1 = -100;
                        }
                        allBurdens[1, a.RowIndex].Value = string.Format("{0:0.00}", val1);
                    }
                }
                calculate();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Only column 1 is checked. Values below 0.1, negatives included, become 0.1 and values
        /// above 100 become 100; e.g. -5 gives 0.10 and 120 gives 100.00. calculate's placement
        /// loop steps forward by this spacing, so it has to stay positive.
        /// </summary>
        private void allSpacings_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 1)
                {
                    if (allSpacings[1, e.RowIndex].Value == null)
                    {
                        allSpacings[1, e.RowIndex].Value = string.Format("{0:0.00}", spacing.Value);
                    }
                    else
                    {
                        if (!double.TryParse(allSpacings[1, e.RowIndex].Value.ToString(), out double auxVal1))
                        {
                            allSpacings[1, e.RowIndex].Value = string.Format("{0:0.00}", spacing.Value);
                        }
                        else
                        {
                            double val1 = NumberComaDotChoose.DotComaSelection(allSpacings[1, e.RowIndex].Value.ToString());


                            if (Math.Abs(val1) < 0.1)
                            {
                                val1 = 0.1;
                            }
                            else if (val1 > 100)
                            {
                                val1 = 100;
                            }
                            else if (val1 < 0.1)
                            {
                                val1 = 0.1;
                            }
                            allSpacings[1, e.RowIndex].Value = string.Format("{0:0.00}", val1);
                        }
                    }
                }
                calculate();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Apply calls Main.UndoRedoClass.save() before any borehole is added, then runs placement
        /// on a worker with Apply disabled; the form closes when the worker completes.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                Main.UndoRedoClass.save();
                BackgroundWorker = new BackgroundWorker();
                BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
                BackgroundWorker.DoWork += BackgroundWorker_DoWork;
                BackgroundWorker.WorkerReportsProgress = true;
                BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
                buttonX1.Enabled = false;
                BackgroundWorker.RunWorkerAsync();
            }
            catch
            { }
        }

        /// <summary>
        /// Mirrors the worker's percentage on the main progress bar.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Main.getProgressBarItem().Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Places a borehole at every pattern point that FindAltitud reports as found; points not
        /// found are skipped but still count toward progress.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Borehole count before placement; list entries from this index onward are the
                // ones considered for labelling.
                int count = Main.getTerrain().BoreholesList.Count;
                DefaultBoreholeConfig aux = DatabaseExtraction.getDefaultBoreholesConfig(Main);
                double total = TempPoints.Select(x => x.Count).Sum();
                double current = 0;
                // Rows are walked from the last computed to the first, each passed row number
                // TempPoints.Count - i; e.g. with 3 rows, TempPoints[2] becomes row 1 and
                // TempPoints[0] row 3.
                for (int i = TempPoints.Count - 1; i >= 0; i--)
                {
                    for (int ii = 0; ii < TempPoints[i].Count; ii++)
                    {
                        FindAltitud.boolPlusPosition z = FindAltitud.GetXyzPosition(Main, TempPoints[i][ii]);
                        if (z.founded)
                        {
                            MouseEventsLeftButtonUp.AddBorehole(Main.getXNA(), z, false, (TempPoints.Count - i), aux);
                        }

                        current++;
                        // Progress is current out of total as a percentage; e.g. 5 of 20 points
                        // reports 25.
                        BackgroundWorker.ReportProgress((int)((100 * current) / total));
                    }
                }


                // The new boreholes are grouped by LineNumber in order of first appearance and
                // sorted by Number, and group i takes PatternLabelAux[i]. Each label is the Row
                // text followed by the first hole number plus the borehole's position in its
                // group; e.g. Row "A" with holeLabels[0] = 5 gives A5, A6, A7.
                if (PatternLabelAux.Count > 0 && checkBoxUseLabel.Checked)
                {

                    List<Borehole> listBorehole = new List<Borehole>();
                    for (int i = count; i < Main.getTerrain().BoreholesList.Count; i++)
                    {
                        listBorehole.Add(Main.getTerrain().BoreholesList[i]);
                    }

                    List<int> allRows = listBorehole.Select(x => x.LineNumber).Distinct().ToList();
                    for (int i = 0; i < allRows.Count; i++)
                    {
                        List<Borehole> sortByRow = listBorehole.Where(x => x.LineNumber == allRows[i]).OrderBy(x => x.Number).ToList();
                        // Groups beyond the label list stay unlabelled.
                        if (i >= PatternLabelAux.Count)
                        {
                            break;
                        }

                        patternLabelAux pl = PatternLabelAux[i];
                        for (int j = 0; j < sortByRow.Count; j++)
                        {
                            if (pl.holeLabels.Count == 0)
                            {
                                break;
                            }
                            sortByRow[j].Label = pl.Row + Convert.ToString(pl.holeLabels[0] + j);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Resets the progress bar, refreshes borehole lines for the new holes and closes the form,
        /// which also runs FromBack_FormClosed.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.getProgressBarItem().Value = 0;
            Class.Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(Main);
            Close();
        }

        /// <summary>
        /// Each help button opens InstructionsUseLaser modally over Main with its own argument (6,
        /// 7 or 8).
        /// </summary>
        private void buttonVolumeCalculationHelp_Click(object sender, EventArgs e)
        {
            InstructionsUseLaser i = new InstructionsUseLaser(6);
            i.ShowDialog(this.Main);
        }

        private void buttonX6_Click(object sender, EventArgs e)
        {
            InstructionsUseLaser i = new InstructionsUseLaser(7);
            i.ShowDialog(this.Main);
        }

        private void buttonX7_Click(object sender, EventArgs e)
        {
            InstructionsUseLaser i = new InstructionsUseLaser(8);
            i.ShowDialog(this.Main);
        }

        /// <summary>
        /// Metric keeps entries as metres (m2ft = 1). Otherwise the unit labels switch to ft, m2ft
        /// stays 3.281, and the defaults become 9.84252 ft, the same 3 m the designer sets.
        /// </summary>
        private void FromBack_Load(object sender, EventArgs e)
        {
            try
            {
                if (Main.getConfiguration().IsMetric)
                {
                    m2ft = 1;
                }
                else
                {
                    label1.Text = label1.Text.Replace("m", "ft");
                    label2.Text = label2.Text.Replace("m", "ft");
                    label5.Text = label5.Text.Replace("m", "ft");
                    label6.Text = label6.Text.Replace("m", "ft");
                    burden.Value = 9.84252;
                    burden2.Value = 9.84252;
                    spacing.Value = 9.84252;
                    spacing2.Value = 9.84252;
                }
                // Taken after the unit setup and before any animation, so it is the collapsed
                // height.
                initialHeight = this.Size.Height;
            }
            catch
            { }

        }

        /// <summary>
        /// Collapse button: resizeDown is false while expanded, so the timer shrinks the form.
        /// </summary>
        private void buttonResize_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// Expand button: the grid panel is shown first, then the timer grows the form to reveal
        /// it.
        /// </summary>
        private void buttonResizeDown_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
            panel.Visible = true;
        }

        /// <summary>
        /// Each tick changes the height by initialHeight / 25 (integer division). Expanding grows
        /// the form while it is below 2.3 × initialHeight, then settles it at 2.14 ×; e.g. 300
        /// grows by 12 to 696, then is set to 642. Collapsing shrinks it to initialHeight and hides
        /// the panel. Each run brings the other resize button to the front; both sit at the same
        /// spot.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            double empy = initialHeight / 25;
            if (resizeDown)
            {
                if (this.Size.Height < initialHeight * 2.3)
                {
                    this.Size = new Size(this.Size.Width, (int)(this.Size.Height + empy));
                }
                else
                {
                    this.Size = new Size(this.Size.Width, (int)(initialHeight * 2.14));
                    resizeDown = false;
                    timer1.Enabled = false;
                    buttonResizeUp.BringToFront();
                }
            }
            else
            {
                if (this.Size.Height > initialHeight)
                {
                    this.Size = new Size(this.Size.Width, (int)(this.Size.Height - empy));
                }
                else
                {
                    this.Size = new Size(this.Size.Width, initialHeight);
                    resizeDown = true;
                    timer1.Enabled = false;
                    buttonResizeDown.BringToFront();
                    panel.Visible = false;
                }
            }
        }






        /// <summary>
        /// The spacing offset shifts the first hole of each row in modes 1 and 3, so the pattern is
        /// rebuilt.
        /// </summary>
        private void offSetSpacing_ValueChanged(object sender, EventArgs e)
        {
            calculate();
        }

        /// <summary>
        /// Edit label opens EditLabels with the existing label list when there is one, otherwise
        /// with the current row count.
        /// </summary>
        private void buttonX8_Click(object sender, EventArgs e)
        {
            try
            {
                if (PatternLabelAux.Count > 0)
                {
                    EditLabels el = new EditLabels(this, Main, PatternLabelAux);
                    el.ShowDialog(this);
                }
                else
                {
                    EditLabels el = new EditLabels(this, Main, this.rows.Value);
                    el.ShowDialog(this);
                }
            }
            catch { }
        }

        /// <summary>
        /// Takes a label grid, enables and checks Use label, and rebuilds PatternLabelAux from that
        /// grid.
        /// </summary>
        public void fillDatagridLabel(DataGridView DataGridView)
        {
            try
            {
                dataGridViewLabel = DataGridView;
                checkBoxUseLabel.Enabled = true;
                fillPatternLabel();
                this.checkBoxUseLabel.Checked = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// One entry per label grid row: Row comes from column 1, and holeLabels holds rows.Value
        /// numbers starting at the column 2 value; e.g. start 10 with 3 rows gives 10, 11, 12. A
        /// null or non-numeric cell ends the loop, keeping the entries built so far.
        /// </summary>
        public void fillPatternLabel()
        {
            try
            {
                PatternLabelAux = new List<patternLabelAux>();
                int count = dataGridViewLabel.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    PatternLabelAux.Add(new patternLabelAux() { Row = dataGridViewLabel[1, i].Value.ToString() });
                    PatternLabelAux.Last().holeLabels = new List<int>();
                    int x = Convert.ToInt32(dataGridViewLabel[2, i].Value.ToString());
                    for (int j = 0; j < rows.Value; j++)
                    {
                        PatternLabelAux.Last().holeLabels.Add(j + x);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reverse changes the offset side in mode 1, so the pattern is rebuilt.
        /// </summary>
        private void checkBoxReverse_CheckedChanged(object sender, EventArgs e)
        {
            calculate();
        }
    }
}
