/*
 * Lets the user lay out blast holes between a crest polyline and back lines chosen from the edges
 * of the terrain's geometrical zones. A click near an edge either chains it into the crest
 * polyline or toggles it as a back line, depending on which radio button is checked. From the
 * crest the form samples points at a fixed spacing and projects each one along a direction vector
 * onto the back lines. Holes are then placed along each projection at a burden interval,
 * optionally staggered. Every selection change or control edit reruns this pipeline through update
 * or the ValueChanged handlers, which share the field lists. The confirm button adds one borehole
 * per hole on a background worker, refreshes lines and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Borehole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    public partial class HolesBackUsingPolygon : Form
    {
        /// <summary>
        /// Supplies the terrain, the 3D view used for screen projection, the undo store and the
        /// progress bar.
        /// </summary>
        private readonly Main Main;
        
        /// <summary>
        /// Back lines chosen in line-back mode. Each entry is a two-point list holding one polygon
        /// edge in world coordinates, matched in either direction with a 0.01 tolerance.
        /// </summary>
        private List<List<Vector3>> listLine    = new List<List<Vector3>>();
        /// <summary>
        /// One segment per sample point that hit a back line, running from the point to the hit.
        /// </summary>
        private List<lineFromCrest> projections = new List<lineFromCrest>();
        /// <summary>
        /// Crest sample points: rebuilt by start, then given tangents, directors and burden labels
        /// by updateLineSelection.
        /// </summary>
        private List<pointAndVector> points     = new List<pointAndVector>();
        /// <summary>
        /// Hole positions. rowNumber holds, at the same index, the 1-based position of each hole
        /// along its projection, which BackgroundWorker_DoWork reads by index.
        /// </summary>
        private List<Vector3> holes             = new List<Vector3>();
        private List<int> rowNumber             = new List<int>();
        /// <summary>
        /// Crest polyline as an ordered chain of vertices. Consecutive pairs are the selected
        /// edges, and new edges can join only at either end.
        /// </summary>
        private List<Vector3> crestPoints       = new List<Vector3>();
        /// <summary>
        /// Each newly chained crest edge is compared against consecutive pairs here, and a match
        /// removes those points.
        /// </summary>
        private List<Vector3> backPoints        = new List<Vector3>();
        private Vector3 starterPoint;
        /// <summary>
        /// Direction in which every sample point is projected toward the back lines.
        /// initializeVector sets it from the terrain crest; the azimuth handler then resets it from
        /// the control's angle.
        /// </summary>
        private Vector3 directorVector;
        private Vector3 staggeredVector;
        private System.ComponentModel.BackgroundWorker BackgroundWorker;

        /// <summary>
        /// Segment from a crest sample point (v1) to its intersection with a back line (v2).
        /// </summary>
        public struct lineFromCrest
        {
            public Vector3 v1;
            public Vector3 v2;
        }

        /// <summary>
        /// Per-sample state. staggered is the unit tangent along the crest, used to shift staggered
        /// holes. director is the unit vector toward point2, or null when no back line was hit.
        /// burden is the actual hole interval formatted with two decimals.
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
        /// The methods use the field and property forms interchangeably, so both always refer to
        /// the same list or vector.
        /// </summary>
        public List<pointAndVector> Points { get => points; set => points = value; }
        public List<List<Vector3>> ListLine { get => listLine; set => listLine = value; }
        public Vector3 StarterPoint { get => starterPoint; set => starterPoint = value; }
        public Vector3 DirectorVector { get => directorVector; set => directorVector = value; }
        public List<lineFromCrest> Projections { get => projections; set => projections = value; }
        public List<Vector3> Holes { get => holes; set => holes = value; }
        public List<Vector3> CrestPoints { get => crestPoints; set => crestPoints = value; }
        public List<Vector3> BackPoints { get => backPoints; set => backPoints = value; }

        public HolesBackUsingPolygon(Main Main)
        {
            // Main is assigned before InitializeComponent because setting designer values such as
            // spacing and burden can raise ValueChanged handlers, and initializeVector reads
            // Main.getTerrain().
            this.Main = Main;

            InitializeComponent();
        }

        /// <summary>
        /// Hit-tests the screen position e against every zone edge projected to the screen. The
        /// matching edge is then edited in either the back-line list or the crest chain.
        /// </summary>
        public void addLine(System.Drawing.Point e)
        {
            Vector3 p1 = new Vector3(), p2 = new Vector3();

            // Line-back mode toggles the clicked edge in ListLine.
            if (rBLineBack.Checked)
            {
                try
                {
                    if (Main.getTerrain().GeometricalZone.Count == 0)
                    {
                        update();
                        return;
                    }

                    for(int n = 0; n < Main.getTerrain().GeometricalZone.Count; n++)
                    {
                        GeometricalZone peripheryPolygon = Main.getTerrain().GeometricalZone[n];

                        for(int i = 0; i < peripheryPolygon.Drawpoints.Count; i++)
                        {
                            // The modulo wraps the last index to 0, so the closing edge from the
                            // last vertex back to the first is also tested.
                            p1 = peripheryPolygon.Drawpoints[(i + 0) % peripheryPolygon.Drawpoints.Count].sphere.Position;
                            p2 = peripheryPolygon.Drawpoints[(i + 1) % peripheryPolygon.Drawpoints.Count].sphere.Position;

                            // Edges shorter than 0.01 are skipped, which ignores repeated
                            // vertices.
                            if (Vector3.Distance(p1, p2) > 0.01f )
                            {
                                // Both ends must project with Z below 1. The 2D test then accepts
                                // a click within 15 pixels of the projected segment.
                                p1 = Main.getXNA().getProjectedPointFromRealToScreen(p1);
                                p2 = Main.getXNA().getProjectedPointFromRealToScreen(p2);

                                if (p1.Z < 1 && p2.Z < 1 && Mathes.verifyIfPointIsInsideLineSegment(new Vector3(p1.X, p1.Y, 0), new Vector3(p2.X, p2.Y, 0), new Vector3(e.X, e.Y, 0), 15))
                                {
                                    // p1 and p2 now hold screen coordinates, so the world
                                    // positions are read again before they are stored.
                                    p1 = peripheryPolygon.Drawpoints[(i + 0) % peripheryPolygon.Drawpoints.Count].sphere.Position;
                                    p2 = peripheryPolygon.Drawpoints[(i + 1) % peripheryPolygon.Drawpoints.Count].sphere.Position;

                                    // An edge already in the crest chain cannot also become a back
                                    // line, so the click is ignored.
                                    for(int h = 0; h < crestPoints.Count - 1; h++)
                                    {
                                        if ((Vector3.Distance(crestPoints[h], p1) < 0.01f && Vector3.Distance(crestPoints[h + 1], p2) < 0.01f) || (Vector3.Distance(crestPoints[h + 1], p1) < 0.01f && Vector3.Distance(crestPoints[h], p2) < 0.01f))
                                        {
                                            return;
                                        }
                                    }

                                    if (ListLine.Count == 0)
                                    {
                                        ListLine.Add(new List<Vector3>() { p1, p2 });
                                        update();
                                        break;
                                    }

                                    // Clicking an existing back line removes it.
                                    if(ListLine.Any(x => (Vector3.Distance(x[0], p1) < 0.01f && Vector3.Distance(x[1], p2) < 0.01f) || (Vector3.Distance(x[1], p1) < 0.01f && Vector3.Distance(x[0], p2) < 0.01f)))
                                    {
                                        // The first pass drops matches stored in the same
                                        // direction, the second those stored reversed.
                                        ListLine = ListLine.Where(x => !(Vector3.Distance(x[0], p1) < 0.01f) || !(Vector3.Distance(x[1], p2) < 0.01f)).ToList();
                                        ListLine = ListLine.Where(x => !(Vector3.Distance(x[1], p1) < 0.01f) || !(Vector3.Distance(x[0], p2) < 0.01f)).ToList();
                                        update();
                                        break;
                                    }

                                    // break only ends this zone's edge scan. Later zones are still
                                    // tested, so one click can toggle edges in several zones.
                                    listLine.Add(new List<Vector3>() { p1, p2 });
                                    update();
                                    break;
                                }
                            }
                        }
                    }
                    
                    update();
                }
                catch
                {
                    update();
                }
            }

            // Crest mode grows the chain at either end, or cuts it at a clicked edge that is
            // already chained.
            if (rBCredstLine.Checked)
            {
                try
                {
                    if (Main.getTerrain().GeometricalZone.Count == 0)
                    {
                        crestPoints = new List<Vector3>();
                        return;
                    }

                    for (int n = 0; n < Main.getTerrain().GeometricalZone.Count; n++)
                    {
                        GeometricalZone peripheryPolygon = Main.getTerrain().GeometricalZone[n];

                        for(int i = 0; i < peripheryPolygon.Drawpoints.Count; i++)
                        {
                            p1 = peripheryPolygon.Drawpoints[(i + 0) % peripheryPolygon.Drawpoints.Count].sphere.Position;
                            p2 = peripheryPolygon.Drawpoints[(i + 1) % peripheryPolygon.Drawpoints.Count].sphere.Position;

                            if (Vector3.Distance(p1, p2) > 0.01f)
                            {
                                p1 = Main.getXNA().getProjectedPointFromRealToScreen(p1);
                                p2 = Main.getXNA().getProjectedPointFromRealToScreen(p2);

                                if (p1.Z < 1 && p2.Z < 1)
                                {
                                    // This local list shadows the points field. It receives the
                                    // two chain vertices of the edge just added.
                                    List<Vector3> points = new List<Vector3>();

                                    if (Mathes.verifyIfPointIsInsideLineSegment(new Vector3(p1.X, p1.Y, 0), new Vector3(p2.X, p2.Y, 0), new Vector3(e.X, e.Y, 0), 15))
                                    {
                                        bool generate = false;

                                        p1 = peripheryPolygon.Drawpoints[(i + 0) % peripheryPolygon.Drawpoints.Count].sphere.Position;
                                        p2 = peripheryPolygon.Drawpoints[(i + 1) % peripheryPolygon.Drawpoints.Count].sphere.Position;

                                        // An edge already chosen as a back line cannot join the
                                        // crest.
                                        if(ListLine.Any(x => (Vector3.Distance(x[0], p1) < 0.01f && Vector3.Distance(x[1], p2) < 0.01f) || (Vector3.Distance(x[1], p1) < 0.01f && Vector3.Distance(x[0], p2) < 0.01f)))
                                        {
                                            return;
                                        }

                                        // Clicking a chained edge keeps vertices 0..k and drops
                                        // the rest. For example, with [A,B,C,D], clicking B–C
                                        // (k=1) leaves [A,B].
                                        for(int k = 0; k < crestPoints.Count - 1; k++)
                                        {
                                            if ((Vector3.Distance(crestPoints[k], p1) < 0.01f && Vector3.Distance(crestPoints[k + 1], p2) < 0.01f) || (Vector3.Distance(crestPoints[k], p2) < 0.01f && Vector3.Distance(crestPoints[k + 1], p1) < 0.01f))
                                            {
                                                List<Vector3> listNewCrestPoints = new List<Vector3>(crestPoints);
                                                crestPoints = new List<Vector3>();
                                                for(int h = 0; h <= k; h++)
                                                {
                                                    crestPoints.Add(listNewCrestPoints[h]);
                                                } 
                                                
                                                // Clicking the first edge leaves one vertex, which
                                                // is no edge, so the chain is cleared.
                                                if(crestPoints.Count == 1)
                                                {
                                                    crestPoints = new List<Vector3>();
                                                }

                                                update();

                                                return;
                                            }
                                        }

                                        // With an empty chain, the edge becomes the whole chain.
                                        if (crestPoints.Count == 0)
                                        {
                                            crestPoints.Add(p1);
                                            crestPoints.Add(p2);

                                            points.AddRange(new List<Vector3>() { p1, p2 });

                                            generate = true;
                                        }
                                        else
                                        {
                                            // The four end matches are tried in order, and
                                            // generate lets only the first one apply. For example,
                                            // with chain [A,B] and edge C–A (p1=C, p2=A), only the
                                            // p2-equals-first case matches, giving [C,A,B].
                                            if (Vector3.Distance(p1, crestPoints.Last()) < 0.01f)
                                            {
                                                crestPoints.Add(p2);

                                                points.AddRange(new List<Vector3>() { crestPoints[crestPoints.Count - 2], crestPoints[crestPoints.Count - 1] });

                                                generate = true;
                                            }

                                            if (Vector3.Distance(p1, crestPoints.First()) < 0.01f && !generate)
                                            {
                                                List<Vector3> temp = crestPoints.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();

                                                crestPoints = new List<Vector3>() { p2 };

                                                crestPoints.AddRange(temp);

                                                points.AddRange(new List<Vector3>() { crestPoints[0], crestPoints[1] });

                                                generate = true;
                                            }

                                            if (Vector3.Distance(p2, crestPoints.Last()) < 0.01f && !generate)
                                            {
                                                crestPoints.Add(p1);

                                                points.AddRange(new List<Vector3>() { crestPoints[crestPoints.Count - 2], crestPoints[crestPoints.Count - 1] });

                                                generate = true;
                                            }

                                            if (Vector3.Distance(p2, crestPoints.First()) < 0.01f && !generate)
                                            {
                                                List<Vector3> temp = crestPoints.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();

                                                crestPoints = new List<Vector3>() { p1 };

                                                crestPoints.AddRange(temp);

                                                points.AddRange(new List<Vector3>() { crestPoints[0], crestPoints[1] });

                                                generate = true;
                                            }
                                        }

                                        // An edge that touches neither end of the chain ends this
                                        // zone's scan with no change.
                                        if (!generate)
                                        {
                                            break;
                                        }

                                        // Removes both endpoint values, by exact equality,
                                        // wherever they occur in backPoints, once the new edge
                                        // matches one of its consecutive pairs.
                                        for (int j = 0; j < backPoints.Count - 1; j++)
                                        {
                                            if ((Vector3.Distance(backPoints[j], points[0]) < 0.01f && Vector3.Distance(backPoints[j + 1], points[1]) < 0.01f) || (Vector3.Distance(backPoints[j], points[1]) < 0.01f && Vector3.Distance(backPoints[j + 1], points[0]) < 0.01f))
                                            {
                                                backPoints = backPoints.Where(x => x != backPoints[j] && x != backPoints[j + 1]).ToList();
                                                break;
                                            }
                                        }

                                        update();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Line-back changes only need the holes recomputed. Crest changes must first resample the
        /// crest and recompute the direction, because updateLineSelection reads both.
        /// </summary>
        private void update()
        {
            if (rBLineBack.Checked)
            {
                updateLineSelection();
            }

            if (rBCredstLine.Checked)
            {
                start();

                initializeVector();

                updateLineSelection();
            }
        }

        /// <summary>
        /// Gives each sample a tangent, projects it along directorVector onto the back lines, then
        /// fills every hit projection with holes at the burden interval.
        /// </summary>
        private void updateLineSelection()
        {
            try
            {
                Projections = new List<lineFromCrest>();

                // With no back lines there are no projections, so the holes are cleared.
                if(listLine.Count == 0)
                {
                    Holes = new List<Vector3>();
                    return;
                }

                for(int i = 0; i < points.Count; i++)
                {
                    Vector3 v1 = new Vector3();

                    // A lone sample takes the flattened first-to-last crest direction. The last
                    // sample uses a backward difference and all others a forward one.
                    if(points.Count == 1)
                    {
                        v1 = crestPoints.Last() - crestPoints.First();
                        v1.Z = 0;
                    }
                    else if(i == points.Count - 1)
                    {
                        v1 = points[i].point - points[i - 1].point;
                    }
                    else
                    {
                        v1 = points[i + 1].point - points[i].point;
                    }

                    v1.Normalize();

                    // director is reset to null, so a sample that hits no back line in this pass
                    // gets no holes.
                    points[i] = new pointAndVector
                    {
                        point = points[i].point,
                        director = null,
                        burden = "",
                        staggered = v1
                    };

                    Vector3 p1 = points[i].point;
                    // p2 lies one unit along directorVector, so p1–p2 defines the projection line.
                    Vector3 p2 = p1 + directorVector;

                    // Each hit overwrites the previous one, so the last back line in ListLine that
                    // the line meets decides the projection.
                    for (int k = 0; k < ListLine.Count; k++)
                    {
                        Vector3 l1 = ListLine[k][0];
                        Vector3 l2 = ListLine[k][1];

                        Mathes.intersectionTwoLines result = Mathes.IntersectTwoLinesOnlySegment(p1,p2,l1,l2);

                        if (!result.isSingular)
                        {
                            Projections.Add(new lineFromCrest { v1 = p1, v2 = result.intersection });
                            Vector3 director = result.intersection - p1;
                            director.Normalize();

                            points[i] = new pointAndVector
                            {
                                point = p1,
                                director = director,
                                point2 = result.intersection,
                                staggered = v1,
                                burden = ""
                            };
                        }
                    }
                    
                }

                holes = new List<Vector3>();

                rowNumber = new List<int>();

                for (int i = 0; i < points.Count; i++)
                {
                    pointAndVector pv = points[i];

                    if (pv.director.HasValue)
                    {
                        pointAndVector current = points[i];

                        // length is the distance left after both offsets, n the rounded count of
                        // intervals, and b the actual interval. For example, with a distance of
                        // 20, offsets 2 and 1 and burden 3: length = 17, n = round(5.67) = 6, b ≈
                        // 2.83. That gives 7 holes, with iterator 1 to 7.
                        double length = (current.point2 - current.point).Length() - offsetBurden.Value - offsetBack.Value;
                        double n = Math.Round(length / burden.Value, 0);
                        double b = length / n;

                        Vector3 start = current.point + current.director.Value * (float)offsetBurden.Value;
                        Vector3 circulador = current.point + current.director.Value * (float)offsetBurden.Value;
                        int iterator = 1;

                        // The 0.1 allowance keeps float drift from dropping the hole at the far
                        // end.
                        while (Vector3.Distance(circulador, start) <= (float)length + 0.1f)
                        {
                            // When staggering is on, every even row is shifted half a spacing
                            // along the crest tangent.
                            holes.Add(start + (iterator % 2 == 0 && checkBoxStaggered.Checked ? current.staggered * (float)spacing.Value / 2 : Vector3.Zero));

                            rowNumber.Add(iterator);

                            start += current.director.Value * (float)b;

                            iterator += 1;
                        }

                        // The real interval b is stored as text because rounding n usually makes
                        // it differ from the requested burden.
                        points[i] = new pointAndVector
                        {
                            director = points[i].director,
                            point = points[i].point,
                            point2 = points[i].point2,
                            burden = string.Format("{0:0.00}", b),
                            staggered = points[i].staggered,
                        };
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Walks the crest chain in the XY plane. It places the first sample offsetSpacing from the
        /// first vertex, then one every spacing units, carrying leftover distance across vertices.
        /// </summary>
        private void start()
        {
            try
            {
                Projections = new List<lineFromCrest>();

                var crestPoints = CrestPoints;

                // This replaces the points field too, so the emptiness check below sees the new
                // list.
                Points = new List<pointAndVector> { };

                float spacing = (float)this.spacing.Value;
                float guardar = 0;

                if (crestPoints.Count == 0)
                {
                    return;
                }

                Vector3 start = crestPoints.First();

                for (int i = 0; i < crestPoints.Count - 1; i++)
                {
                    // verify and vector are both the horizontal part of the edge. verify's length
                    // is the segment's horizontal length.
                    Vector3 verify = crestPoints[i + 1] - crestPoints[i];
                    verify = new Vector3(verify.X, verify.Y, 0);
                    Vector3 vector = crestPoints[i + 1] - crestPoints[i];
                    vector = new Vector3(vector.X, vector.Y, 0);

                    // Segments with no horizontal extent are skipped.
                    if (vector.Length() > 0)
                    {
                        vector.Normalize();

                        while (Vector3.Distance(crestPoints[i], start) < Vector3.Distance(crestPoints[i], crestPoints[i + 1]))
                        {
                            if (points.Count == 0)
                            {
                                Points.Add(new pointAndVector { point = start + vector * (float)offsetSpacing.Value, burden = "" });
                                start = Points.First().point;
                            }

                            // guardar carries an overshoot into the next segment. For example, on
                            // a 10-unit segment with spacing 3 and samples at 0, 3, 6 and 9, the
                            // next step reaches 12. That stores guardar = 2 and jumps to the next
                            // vertex, so the next sample sits 2 units into the following segment.
                            if (guardar > 0.01f)
                            {
                                start += vector * guardar;
                                guardar = 0;
                            }
                            else
                            {
                                start += vector * spacing;
                            }

                            if (Vector3.Distance(start, crestPoints[i]) < verify.Length())
                            {
                                Points.Add(new pointAndVector { point = start, burden = "" });
                            }
                            else
                            {
                                guardar = Vector3.Distance(start, crestPoints[i]) - verify.Length();
                                start = crestPoints[i + 1];
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Sets StarterPoint to the crest centroid. It derives the projection direction from a line
        /// fitted to the terrain crest, then writes that direction's azimuth into the control.
        /// </summary>
        private void initializeVector()
        {
            try
            {
                Vector3 center = Mathes.getCenterOfPoints(CrestPoints);
                StarterPoint = center;

                Vector3 mmq = Mathes.RegresionMMQ2D(Main.getTerrain().CrestAndToe.Crest);
                // Both points lie on y = mmq.X + mmq.Y·x, so their difference is (1, mmq.Y, 0),
                // the direction of the fitted line.
                Vector3 v1 = new Vector3(1, (mmq.X + mmq.Y * 1),0);
                Vector3 v2 = new Vector3(2, (mmq.X+ mmq.Y * 2),0);

                DirectorVector = v2 - v1;
                DirectorVector.Normalize();

                // A 90° rotation gives a direction perpendicular to the fitted crest.
                DirectorVector = Mathes.RotationXYbyAnyDegrees(DirectorVector, Vector3.Zero, 90);

                double angle = Mathes.angleBetweenVectors(new Vector3(0, 1, 0), DirectorVector);

                // The angle is measured from +Y. A vector pointing to -X is 90 away from +Y and is
                // stored as 270, giving a 0–360 range.
                if (DirectorVector.X < 0)
                {
                    angle = 360 - angle;
                }

                // The control is written only on a real change. The azimuth handler then rebuilds
                // DirectorVector from this angle.
                if (Math.Abs(angle - azimuth.Value) > 0.01)
                {
                    azimuth.Value = angle;
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Spacing changes move the samples themselves, so the whole pipeline reruns in the same
        /// order as update's crest branch.
        /// </summary>
        private void spacing_ValueChanged(object sender, EventArgs e)
        {
            start();
            initializeVector();
            updateLineSelection();
        }

        private void offsetSpacing_ValueChanged(object sender, EventArgs e)
        {
            this.start();
            this.initializeVector();
            this.updateLineSelection();
        }

        /// <summary>
        /// Burden only affects hole placement along the existing projections.
        /// </summary>
        private void burden_ValueChanged(object sender, EventArgs e)
        {
            updateLineSelection();
        }

        private void offsetBurden_ValueChanged(object sender, EventArgs e)
        {
            updateLineSelection();
        }

        private void azimuth_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // DirectorVector is rebuilt from the angle by rotating +Y by the negated azimuth.
                Vector3 vector = Mathes.RotationXYbyAnyDegrees(new Vector3(0, 1, 0),Vector3.Zero, (float)-azimuth.Value);

                DirectorVector = vector;

                staggeredVector = Mathes.RotationXYbyAnyDegrees(DirectorVector, Vector3.Zero, -90);

                updateLineSelection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void checkBoxStaggered_CheckedChanged(object sender, EventArgs e)
        {
            updateLineSelection();
        }

        private void HolesBackUsingPolygon_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Restores the free camera and re-enables the ribbon, including when the form closes
            // after the boreholes are created.
            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
            Main.setEnableRibbonControl(true);
        }

        private void offsetBack_ValueChanged(object sender, EventArgs e)
        {
            updateLineSelection();
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // The undo state is saved before any borehole is added, so the whole batch follows
            // that snapshot.
            Main.UndoRedoClass.save();
            BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            BackgroundWorker.WorkerReportsProgress = true;
            BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            // The button stays disabled until the form closes, so only one worker runs.
            buttonX1.Enabled = false;
            BackgroundWorker.RunWorkerAsync();
        }

        private void BackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            Main.getProgressBarItem().Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the worker thread. Each hole is dropped onto the terrain, and holes where no
        /// altitude is found are skipped.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                Borehole.DefaultBoreholeConfig defaultConfigurationBorehole = DatabaseExtraction.getDefaultBoreholesConfig(Main);

                double count = holes.Count;

                for (int i = 0; i < holes.Count; i++)
                {
                    FindAltitud.boolPlusPosition final = FindAltitud.GetXyzPosition(Main, holes[i]);

                    if (final.founded)
                    {
                        int rowNumber = 1;

                        // While the terrain has no boreholes the row is 1. Otherwise the hole's
                        // own row from rowNumber is used, raised to at least 1.
                        if (Main.getTerrain().BoreholesList.Count > 0)
                        {
                            rowNumber = this.rowNumber[i];

                            if (rowNumber < 1)
                            {
                                rowNumber = 1;
                            }
                        }

                        MouseEventsLeftButtonUp.AddBorehole(Main.getXNA(), final, false, rowNumber, defaultConfigurationBorehole);
                    }

                    // count is a double, so the division is not integer division. With 4 holes the
                    // reports are 0, 25, 50 and 75.
                    BackgroundWorker.ReportProgress((int)(((i * 100) / count)));
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs after the loop ends. It resets the progress bar, refreshes borehole lines and
        /// closes the form.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Main.getProgressBarItem().Value = 0;

            LineBorehole.updateAll(Main);

            Close();
        }
    }
}
