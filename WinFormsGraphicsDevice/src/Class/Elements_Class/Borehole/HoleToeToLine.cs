/*
 * Implements a click tool that retargets boreholes so that each one ends on the nearest of a set
 * of user-selected terrain lines. Clicks near a line on screen toggle it in the selection. Holes
 * given to the constructor are all retargeted whenever a line is clicked; without such holes,
 * clicking a borehole while lines are selected retargets that hole alone. Retargeting sets the
 * hole's dip, azimuth and length from the vector between its position and its projection on the
 * closest selected line.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public class HoleToeToLine
    {
        private Main Main;
        private List<Line> lines = new List<Line>();
        public List<Line> SelectedLines
        {
            get { return lines; }
            set { lines = value; }
        }
        private List<Borehole> holes = new List<Borehole>();
        public List<Borehole> Holes
        {
            get { return holes; }
            set { holes = value; }
        }

        public HoleToeToLine(Main Main)
        {
            this.Main = Main;
        }
        /// <summary>
        /// One undo snapshot is taken here for the whole preset group, before any hole is changed.
        /// </summary>
        public HoleToeToLine(Main Main, List<Borehole> holes)
        {
            Main.UndoRedoClass.save();
            this.Main = Main;
            Holes = holes;
        }
        public void LeftClick(System.Drawing.Point e)
        {
            try
            {
                if (Main.getTerrain().GeometricalLines.Count == 0)
                {
                    return;
                }
                bool verif = false;
                for (int i = 0; i < Main.getTerrain().GeometricalLines.Count; i++)
                {
                    Line line = Main.getTerrain().GeometricalLines[i];
                    Vector3 pos1 = line.p1.sphere.Position;
                    Vector3 pos2 = line.p2.sphere.Position;
                    // Lines whose endpoints are within 0.01 of each other are skipped.
                    if (Vector3.Distance(pos1, pos2) > 0.01)
                    {
                        pos1 = Main.getXNA().getProjectedPointFromRealToScreen(pos1);
                        pos2 = Main.getXNA().getProjectedPointFromRealToScreen(pos2);

                        // Both projected endpoints must have depth below 1 before the 15-pixel hit
                        // test in screen space is tried.
                        if (pos1.Z < 1 && pos2.Z < 1)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(new Vector3(pos1.X, pos1.Y, 0), new Vector3(pos2.X, pos2.Y, 0), new Vector3(e.X, e.Y, 0), 15))
                            {
                                verif = true;
                                if (this.SelectedLines.Any(x => x == line))
                                {
                                    SelectedLines = SelectedLines.Where(x => x != line).ToList();
                                }
                                else
                                    SelectedLines.Add(line);
                                if (SelectedLines.Count > 0 && Holes.Count > 0)
                                {
                                    Holes.ForEach(x =>
                                    {
                                        setHoleToLine(x);
                                    });
                                }
                                // Only the first line under the cursor is toggled per click.
                                break;

                            }
                        }
                    }

                }
                // The single-hole path runs only when the click hit no line, some lines are
                // already selected and no preset hole list exists.
                if (verif == false && SelectedLines.Count > 0 && Holes.Count == 0)
                {
                    Borehole b = Borehole.verifyPointGetBorehole(e, Main);
                    if (b != null)
                    {
                        setHoleToLine(b);
                    }
                }
            }
            catch { }

        }

        private void setHoleToLine(Borehole b)
        {
            try
            {
                // cV runs from the hole's position to its projection on the selected line closest
                // to it. The new length adds the hole's subdrilling to that distance.
                Vector3 cV = SelectedLines.OrderBy(x => x.getDistanceForPoint(b.Position)).First().getProjectionForPoint(b.Position) - b.Position;
                float length = cV.Length() + b.Subdrilling;
                // Angle is measured from straight down, so a vertical hole gets 0. In that case
                // the azimuth is left unchanged.
                float angle = Mathes.angleBetweenVectors(cV, new Vector3(0, 0, -1));
                b.Angle = angle;
                if (angle > 0)
                {
                    // Azimuth is the horizontal angle from +Y, turned into a full circle by the
                    // 360 wrap. For example, a horizontal part (-1, 1) gives 45, which becomes
                    // 315.
                    float ME = Mathes.angleBetweenVectors(new Vector3(cV.X, cV.Y, 0), new Vector3(0, 1, 0));
                    if (cV.X < 0)
                    {
                        ME = 360 - ME;
                    }
                    b.Azimuth = ME;
                }
                // Single-hole mode saves its own undo step for each hole, since no snapshot was
                // taken in the constructor.
                if (Holes.Count == 0)
                {
                    this.Main.UndoRedoClass.save();
                }
                b.updateLength(length);
            }
            catch (Exception)
            {


            }
        }

    }
}
