/*
 * Animates a blast simulation and draws row-selection overlays on an XNA view. simulateExplosion
 * is called once per draw pass and advances a shared millisecond clock on the terrain
 * (SimulationReloj). The clock moves only once every SimulationVelocity passes. On each pass the
 * method draws every connection between boreholes as a line that grows with the clock, first in
 * blue from nominal times and then in red from detonating times. Private helpers turn a borehole
 * and its decks into the start and end times of those lines, and return 0 if anything throws. The
 * remaining public methods draw rotation circles, row lines and row-selection warnings, and any
 * exception ends a call without drawing the rest.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice._3D_System;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// Per-frame step of the simulation: moves the clock and updates explosions every
        /// SimulationVelocity frames, then redraws all connection lines for the current clock on
        /// every frame while the clock is not negative. When the clock passes MaxTimeSimulation it
        /// is set back to -1, and later calls draw nothing until something else sets it again.
        /// </summary>
        public void simulateExplosion(XNAControl xnaControl)
        {
            try
            {
                // A clock of -1 marks the simulation as stopped; this method sets it to -1 itself
                // once the run ends.
                if (xnaControl.getMain().getTerrain().SimulationReloj >= 0)
                {
                    // TurnsMethodDraw counts frames since the last clock step. For example, with
                    // SimulationVelocity 3 the clock moves on every third call. A velocity of 0 or
                    // less lets it move on every call.
                    if (xnaControl.TurnsMethodDraw >= xnaControl.getMain().getConfiguration().SimulationVelocity)
                    {
                        // Explosion effects follow the clock only when the histogram is not in
                        // use. With the histogram, the clock is instead pushed to the open
                        // Histogram form below.
                        if (!xnaControl.getMain().UsingHistogram)
                        {
                            foreach (Borehole b in xnaControl.getMain().BoreholesToSimulateExplosion)
                            {
                                b.Explosion.update(xnaControl.getMain().getTerrain().SimulationReloj, b, 0, 0, false);
                            }
                        }
                        // Step size in milliseconds: 1 by default, and larger when the velocity is
                        // 0 or negative. For example, velocity -4 gives a step of 1 + 4 = 5 ms per
                        // advance.
                        double time = 1;
                        if (xnaControl.getMain().getConfiguration().SimulationVelocity <= 0)
                        {
                            time += -xnaControl.getMain().getConfiguration().SimulationVelocity;
                        }
                        // Between the last nominal time and the first detonating time nothing
                        // happens, so the clock moves 20 ms at a time to cross that gap quickly.
                        if (xnaControl.getMain().getTerrain().SimulationReloj > xnaControl.getMain().getTerrain().MaxNominalTime && xnaControl.getMain().getTerrain().SimulationReloj < xnaControl.getMain().getTerrain().MinDetonatingTime)
                        {
                            time = 20;
                            // Clamps the jump so the clock lands exactly on MinDetonatingTime. For
                            // example, clock 100 and MinDetonatingTime 110 give a step of 10
                            // instead of 20.
                            if (xnaControl.getMain().getTerrain().SimulationReloj + time > xnaControl.getMain().getTerrain().MinDetonatingTime)
                            {
                                time = xnaControl.getMain().getTerrain().MinDetonatingTime - xnaControl.getMain().getTerrain().SimulationReloj;
                            }
                        }
                        // A paused simulation keeps its clock but still draws the lines for it
                        // below.
                        if (!xnaControl.getMain().getTerrain().SimulationPaused)
                        {
                            xnaControl.getMain().getTerrain().SimulationReloj += time;
                            // With the histogram active, the first open Histogram form gets the
                            // new clock and the method returns at once. The counter reset, the
                            // label, the end-of-run check and all connection drawing are skipped
                            // on that call.
                            if (xnaControl.getMain().UsingHistogram)
                            {
                                for (int i = 0; i < System.Windows.Forms.Application.OpenForms.Count; i++)
                                {
                                    if (System.Windows.Forms.Application.OpenForms[i].GetType() == typeof(Histogram))
                                    {
                                        ((Histogram)System.Windows.Forms.Application.OpenForms[i]).updateHistogramReloj(xnaControl.getMain().getTerrain().SimulationReloj);
                                        return;
                                    }
                                }
                            }
                        }
                        // Restarts the frame count toward the next clock step.
                        xnaControl.TurnsMethodDraw = 0;
                        if (!xnaControl.getMain().getTerrain().SimulationPaused)
                        {
                            xnaControl.getMain().getLabelInfo().Text = "Info: " + String.Format("{0:0}", xnaControl.getMain().getTerrain().SimulationReloj.ToString()) + "ms";
                        }
                        // End of run: the clock goes to -1 and the pause flag is cleared, so the
                        // next run starts unpaused and the label is emptied.
                        if (xnaControl.getMain().getTerrain().SimulationReloj >= xnaControl.getMain().getTerrain().MaxTimeSimulation)
                        {
                            xnaControl.getMain().getTerrain().SimulationReloj = -1;
                            xnaControl.TurnsMethodDraw = 0;
                            xnaControl.getMain().getTerrain().SimulationPaused = false;
                            xnaControl.getMain().getLabelInfo().Text = "Info: ";
                        }
                    }
                    // Blue pass: draws each connection using nominal times, which are detonating
                    // times minus the in-hole detonator delay.
                    foreach (Connection c in xnaControl.getMain().getTerrain().ListConnections)
                    {
                        // Connections whose first borehole has a negative detonating time are not
                        // drawn in either pass.
                        if (c.Borehole1.DetonatingTime >= 0)
                        {
                            // The line starts at the latest time of the first borehole and its
                            // decks, and ends at the earliest time of the second borehole and its
                            // decks.
                            double time_min = getNominalDetonatingTimeConsideringDecks(c.Borehole1, true);
                            double time_max = getNominalDetonatingTimeConsideringDecks(c.Borehole2, false);
                            // While the clock is between the two times, the line is drawn partway
                            // from the first borehole to the second.
                            if (xnaControl.getMain().getTerrain().SimulationReloj >= time_min && xnaControl.getMain().getTerrain().SimulationReloj <= time_max)
                            {
                                Vector3 A1 = new Vector3();
                                Vector3 A2 = new Vector3();
                                // Both end points are lifted 1 unit on Z so the line sits just
                                // above the borehole collars.
                                A1 = c.Borehole1.Position + new Vector3(0, 0, 1);
                                A2 = c.Borehole2.Position + new Vector3(0, 0, 1);
                                // Fraction of the connection already covered. For example,
                                // time_min 40, time_max 65 and clock 50 give (50-40)/25 = 0.4, so
                                // the line reaches 40% of the way to the second borehole.
                                double div = (xnaControl.getMain().getTerrain().SimulationReloj - time_min) / (time_max - time_min);
                                Vector3 U = A2 - A1;
                                A2 = A1 + U * (float)(div);
                                A1 = xnaControl.getProjectedPointFromRealToScreen(A1);
                                A2 = xnaControl.getProjectedPointFromRealToScreen(A2);
                                // A segment or label is drawn only when its projected points have
                                // a depth below 1.
                                if (A1.Z < 1 && A2.Z < 1)
                                {
                                    DrawLines(new Vector2(A1.X, A1.Y), new Vector2(A2.X, A2.Y), Color.Blue, 3, xnaControl);
                                    // The clock is written at the growing tip. Text scale is 1 +
                                    // (NominalDelaySize - 20) / 20, so a size of 20 gives scale 1
                                    // and a size of 30 gives 1.5.
                                    DrawString(xnaControl, new Vector2(A2.X, A2.Y), xnaControl.getMain().getTerrain().SimulationReloj.ToString(), Color.Blue, xnaControl.font, new Vector2((float)(1 + ((xnaControl.getMain().getConfiguration().NominalDelaySize - 20d) / 20d)), (float)(1 + ((xnaControl.getMain().getConfiguration().NominalDelaySize - 20d) / 20d))), false, 0f);
                                }
                            }
                            else
                            {
                                //When there are 2 detonations same time cause they are synchronized with decks that let those two boreholes with same time.
                                if (xnaControl.getMain().getTerrain().SimulationReloj >= time_max)
                                {
                                    Vector3 A1 = new Vector3();
                                    Vector3 A2 = new Vector3();
                                    A1 = c.Borehole1.Position + new Vector3(0, 0, 1);
                                    A2 = c.Borehole2.Position + new Vector3(0, 0, 1);
                                    A1 = xnaControl.getProjectedPointFromRealToScreen(A1);
                                    A2 = xnaControl.getProjectedPointFromRealToScreen(A2);
                                    if (A1.Z < 1 && A2.Z < 1)
                                    {
                                        DrawLines(new Vector2(A1.X, A1.Y), new Vector2(A2.X, A2.Y), Color.Blue, 3, xnaControl);
                                    }
                                }
                                // For a second borehole with decks, the clock is shown at that
                                // borehole while the clock lies between the earliest and latest
                                // times of the borehole and its decks.
                                if (c.Borehole2.Deck.Count > 0 && c.Borehole2.DecksAux.Count > 0)
                                {
                                    double time_max2 = getMaximoDeckNominalTime(c.Borehole2);
                                    double time_min2 = getMinimoDeckNominalTime(c.Borehole2);
                                    if (xnaControl.getMain().getTerrain().SimulationReloj <= time_max2 && xnaControl.getMain().getTerrain().SimulationReloj >= time_min2)
                                    {
                                        Vector3 A1 = new Vector3();
                                        Vector3 A2 = new Vector3();
                                        A1 = c.Borehole1.Position + new Vector3(0, 0, 1);
                                        A2 = c.Borehole2.Position + new Vector3(0, 0, 1);
                                        Vector3 U = A2 - A1;
                                        // A1 + U is simply the lifted position of the second
                                        // borehole, so the label sits on it.
                                        A2 = A1 + U;
                                        A2 = xnaControl.getProjectedPointFromRealToScreen(A2);
                                        if (A2.Z < 1)
                                        {
                                            DrawString(xnaControl, new Vector2(A2.X, A2.Y), xnaControl.getMain().getTerrain().SimulationReloj.ToString(), Color.Blue, xnaControl.font, new Vector2((float)(1 + ((xnaControl.getMain().getConfiguration().NominalDelaySize - 20d) / 20d)), (float)(1 + ((xnaControl.getMain().getConfiguration().NominalDelaySize - 20d) / 20d))), false, 0f);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Red pass: same layout as the blue pass, but with the full detonating times
                    // that include in-hole delays. It also draws short vertical marks at the
                    // boreholes.
                    foreach (Connection c in xnaControl.getMain().getTerrain().ListConnections)
                    {
                        if (c.Borehole1.DetonatingTime >= 0)
                        {
                            double time_min = getDetonatingTimeConsideringDecks(c.Borehole1, true);
                            double time_max = getDetonatingTimeConsideringDecks(c.Borehole2, false);
                            if (xnaControl.getMain().getTerrain().SimulationReloj >= time_min && xnaControl.getMain().getTerrain().SimulationReloj <= time_max)
                            {
                                Vector3 A1 = new Vector3();
                                Vector3 A2 = new Vector3();
                                A1 = c.Borehole1.Position + new Vector3(0, 0, 1);
                                A2 = c.Borehole2.Position + new Vector3(0, 0, 1);
                                double div = (xnaControl.getMain().getTerrain().SimulationReloj - time_min) / (time_max - time_min);
                                Vector3 U = A2 - A1;
                                A2 = A1 + U * (float)(div);
                                A1 = xnaControl.getProjectedPointFromRealToScreen(A1);
                                A2 = xnaControl.getProjectedPointFromRealToScreen(A2);
                                if (A1.Z < 1 && A2.Z < 1)
                                {
                                    DrawLines(new Vector2(A1.X, A1.Y), new Vector2(A2.X, A2.Y), Color.Red, 3, xnaControl);
                                    DrawString(xnaControl, new Vector2(A2.X, A2.Y), xnaControl.getMain().getTerrain().SimulationReloj.ToString(), Color.Red, xnaControl.font, new Vector2((float)(1 + ((xnaControl.getMain().getConfiguration().NominalDelaySize - 20d) / 20d)), (float)(1 + ((xnaControl.getMain().getConfiguration().NominalDelaySize - 20d) / 20d))), false, 0f);
                                }
                                // A1 still holds the projected lifted top of the first borehole.
                                // A2 becomes its projected base, giving a 1-unit vertical mark
                                // under the start of the line.
                                A2 = c.Borehole1.Position;
                                A2 = xnaControl.getProjectedPointFromRealToScreen(A2);
                                if (A1.Z < 1 && A2.Z < 1)
                                {
                                    DrawLines(new Vector2(A2.X, A2.Y), new Vector2(A1.X, A1.Y), Color.Red, 3, xnaControl);
                                }
                            }
                            else
                            {
                                //When there are 2 detonations same time cause they are synchronized with decks that let those two boreholes with same time.
                                if (xnaControl.getMain().getTerrain().SimulationReloj >= time_max)
                                {
                                    Vector3 A1 = new Vector3();
                                    Vector3 A2 = new Vector3();
                                    A1 = c.Borehole1.Position + new Vector3(0, 0, 1);
                                    A2 = c.Borehole2.Position + new Vector3(0, 0, 1);
                                    A1 = xnaControl.getProjectedPointFromRealToScreen(A1);
                                    A2 = xnaControl.getProjectedPointFromRealToScreen(A2);
                                    if (A1.Z < 1 && A2.Z < 1)
                                    {
                                        DrawLines(new Vector2(A1.X, A1.Y), new Vector2(A2.X, A2.Y), Color.Red, 3, xnaControl);
                                    }
                                    // Vertical mark at the first borehole, from its position up to
                                    // 1 unit above it.
                                    A1 = c.Borehole1.Position + new Vector3(0, 0, 1);
                                    A2 = c.Borehole1.Position;
                                    A1 = xnaControl.getProjectedPointFromRealToScreen(A1);
                                    A2 = xnaControl.getProjectedPointFromRealToScreen(A2);
                                    if (A1.Z < 1 && A2.Z < 1)
                                    {
                                        DrawLines(new Vector2(A2.X, A2.Y), new Vector2(A1.X, A1.Y), Color.Red, 3, xnaControl);
                                    }
                                    // Vertical mark at the second borehole.
                                    A1 = c.Borehole2.Position + new Vector3(0, 0, 1);
                                    A2 = c.Borehole2.Position;
                                    A1 = xnaControl.getProjectedPointFromRealToScreen(A1);
                                    A2 = xnaControl.getProjectedPointFromRealToScreen(A2);
                                    if (A1.Z < 1 && A2.Z < 1)
                                    {
                                        DrawLines(new Vector2(A2.X, A2.Y), new Vector2(A1.X, A1.Y), Color.Red, 3, xnaControl);
                                    }
                                }
                                // Same deck label as in the blue pass, but the range comes from
                                // full detonating times.
                                if (c.Borehole2.Deck.Count > 0 && c.Borehole2.DecksAux.Count > 0)
                                {
                                    double time_max2 = getMaximoDeckDetonatingTime(c.Borehole2);
                                    double time_min2 = getMinimoDeckDetonatingTime(c.Borehole2);
                                    if (xnaControl.getMain().getTerrain().SimulationReloj <= time_max2 && xnaControl.getMain().getTerrain().SimulationReloj >= time_min2)
                                    {
                                        Vector3 A1 = new Vector3();
                                        Vector3 A2 = new Vector3();
                                        A1 = c.Borehole1.Position + new Vector3(0, 0, 1);
                                        A2 = c.Borehole2.Position + new Vector3(0, 0, 1);
                                        Vector3 U = A2 - A1;
                                        A2 = A1 + U;
                                        A2 = xnaControl.getProjectedPointFromRealToScreen(A2);
                                        if (A2.Z < 1)
                                        {
                                            DrawString(xnaControl, new Vector2(A2.X, A2.Y), xnaControl.getMain().getTerrain().SimulationReloj.ToString(), Color.Red, xnaControl.font, new Vector2((float)(1 + ((xnaControl.getMain().getConfiguration().NominalDelaySize - 20d) / 20d)), (float)(1 + ((xnaControl.getMain().getConfiguration().NominalDelaySize - 20d) / 20d))), false, 0f);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (!xnaControl.getMain().getTerrain().SimulationPaused)
                    {
                        xnaControl.TurnsMethodDraw += 1;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Nominal time (detonating time minus the in-hole delay) of a borehole, widened by its
        /// decks. With first true it returns the latest of these times, which is the start of an
        /// outgoing line. Otherwise it returns the earliest, which is the end of an incoming line.
        /// For example, a borehole at 100 with an in-hole delay of 25 and one deck at 120 with a
        /// delay of 25 gives 75 and 95, so it returns 95 when first is true and 75 otherwise.
        /// </summary>
        private double getNominalDetonatingTimeConsideringDecks(Borehole b, bool first)
        {
            try
            {
                // Without decks, or when either deck list is empty, only the borehole's own time
                // counts. A missing in-hole detonator counts as a delay of 0.
                if (b.DecksAux.Count == 0 || b.Deck.Count == 0)
                {
                    return b.DetonatingTime - (b.InholeDetonator != null ? b.InholeDetonator.TimeInhole : 0);
                }
                // When the first deck has Mode 1 or 3, deck times are ignored and the borehole's
                // own nominal time is used.
                if (b.Deck.First().Mode == 1 || b.Deck.First().Mode == 3)
                {
                    return b.DetonatingTime - (b.InholeDetonator != null ? b.InholeDetonator.TimeInhole : 0);
                }
                List<double> time = new List<double>();
                time.Add(b.DetonatingTime - (b.InholeDetonator != null ? b.InholeDetonator.TimeInhole : 0));
                // Decks are read only at indices present in both Deck and DecksAux. A null deck
                // Detonator throws here, and the method then returns 0.
                for (int i = 0; i < b.DecksAux.Count; i++)
                {
                    if (i < b.Deck.Count)
                    {
                        time.Add(b.Deck[i].detonatingTime - b.Deck[i].Detonator.TimeInhole);
                    }
                }
                if (first)
                {
                    return time.Max(x => x);
                }
                else
                {
                    return time.Min(x => x);
                }
            }
            catch
            {
            }
            // Reached only after an exception, so a failed lookup makes the connection time 0.
            return 0;
        }

        /// <summary>
        /// Same as the nominal version but with raw detonating times and no Mode check. With decks
        /// present, deck times are always included.
        /// </summary>
        private double getDetonatingTimeConsideringDecks(Borehole b, bool first)
        {
            try
            {
                if (b.DecksAux.Count == 0 || b.Deck.Count == 0)
                {
                    return b.DetonatingTime;
                }
                List<double> time = new List<double>();
                time.Add(b.DetonatingTime);
                for (int i = 0; i < b.DecksAux.Count; i++)
                {
                    if (i < b.Deck.Count)
                    {
                        time.Add(b.Deck[i].detonatingTime);
                    }
                }
                if (first)
                {
                    return time.Max(x => x);
                }
                else
                {
                    return time.Min(x => x);
                }
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Latest nominal time among a borehole and its decks. It is used with the minimum below to
        /// decide when the deck label is shown. The list always holds the borehole's own time, so
        /// Max always has a value. An exception, such as a deck without a Detonator, yields 0.
        /// </summary>
        private double getMaximoDeckNominalTime(Borehole b)
        {
            try
            {
                List<double> time = new List<double>();
                time.Add(b.DetonatingTime - (b.InholeDetonator != null ? b.InholeDetonator.TimeInhole : 0));
                for (int i = 0; i < b.DecksAux.Count; i++)
                {
                    // Stops at the shorter of Deck and DecksAux, just like the index check in the
                    // helpers above.
                    if (i >= b.Deck.Count)
                    {
                        break;
                    }
                    time.Add(b.Deck[i].detonatingTime - b.Deck[i].Detonator.TimeInhole);
                }
                return time.Max(x => x);
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Earliest nominal time among a borehole and its decks. It is built the same way as the
        /// maximum above and returns 0 on an exception.
        /// </summary>
        private double getMinimoDeckNominalTime(Borehole b)
        {
            try
            {
                List<double> time = new List<double>();
                time.Add(b.DetonatingTime - (b.InholeDetonator != null ? b.InholeDetonator.TimeInhole : 0));
                for (int i = 0; i < b.DecksAux.Count; i++)
                {
                    if (i >= b.Deck.Count)
                    {
                        break;
                    }
                    time.Add(b.Deck[i].detonatingTime - b.Deck[i].Detonator.TimeInhole);
                }
                return time.Min(x => x);
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Latest raw detonating time among a borehole and its decks, for the red-pass deck label.
        /// It returns 0 on an exception.
        /// </summary>
        private double getMaximoDeckDetonatingTime(Borehole b)
        {
            try
            {
                List<double> time = new List<double>();
                time.Add(b.DetonatingTime);
                for (int i = 0; i < b.DecksAux.Count; i++)
                {
                    if (i >= b.Deck.Count)
                    {
                        break;
                    }
                    time.Add(b.Deck[i].detonatingTime);
                }
                return time.Max(x => x);
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Earliest raw detonating time among a borehole and its decks, for the red-pass deck
        /// label. It returns 0 on an exception.
        /// </summary>
        private double getMinimoDeckDetonatingTime(Borehole b)
        {
            try
            {
                List<double> time = new List<double>();
                time.Add(b.DetonatingTime);
                for (int i = 0; i < b.DecksAux.Count; i++)
                {
                    if (i >= b.Deck.Count)
                    {
                        break;
                    }
                    time.Add(b.Deck[i].detonatingTime);
                }
                return time.Min(x => x);
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Draws an orange circle at each borehole being rotated. The circle is centred on the
        /// borehole's rotation projection and is as wide on screen as the borehole's diameter
        /// scaled by ZoomBoreholeDiameter.
        /// </summary>
        public void drawRotationProjectionBoreholes(XNAControl xnaControl)
        {
            try
            {
                for (int i = 0; i < xnaControl.getMain().BoreholesToRotate.Count; i++)
                {
                    Vector3 realCenter = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().BoreholesToRotate[i].borehole.Position);
                    Vector3 realRadio = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().BoreholesToRotate[i].borehole.RotateProjection);
                    // A point half a scaled diameter along world X from the projection centre. Its
                    // screen distance from the centre gives the circle radius in pixels, so the
                    // circle shrinks and grows with camera zoom.
                    Vector3 realRotatingPoint = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().BoreholesToRotate[i].borehole.RotateProjection + new Vector3(xnaControl.getMain().BoreholesToRotate[i].borehole.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter, 0, 0));
                    float radio = Vector2.Distance(new Vector2(realRadio.X, realRadio.Y), new Vector2(realRotatingPoint.X, realRotatingPoint.Y));
                    // Each circle gets its own Begin/End pair, even when it is not drawn.
                    xnaControl.getSpriteBatch().Begin();
                    if (realRadio.Z < 1)
                    {
                        // The texture is scaled to 2 * radius pixels and placed with its top-left
                        // corner one radius up and left of the centre. For example, radius 16 on a
                        // 64-pixel texture gives a scale of 0.5.
                        xnaControl.getSpriteBatch().Draw(xnaControl.orangeCircle, new Vector2(realRadio.X - radio, realRadio.Y - radio), null, Color.White, 0, new Vector2(0, 0), new Vector2(2 * radio / xnaControl.orangeCircle.Width, 2 * radio / xnaControl.orangeCircle.Height), SpriteEffects.None, 0);
                    }
                    xnaControl.getSpriteBatch().End();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the 3D row lines stored on the terrain, using the shared BasicEffect. It draws
        /// only when there is at least one line and ShowRowsLines is on.
        /// </summary>
        public void DrawRowsBoreholes(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTerrain().ListLineBoreholes.Count == 0 || !xnaControl.getMain().getConfiguration().ShowRowsLines)
                {
                    return;
                }
                // Culling is turned off so lines show from any side, with depth testing and alpha
                // blending enabled. These device states stay set after the method returns.
                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;
                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1f;
                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                // Lerping white to white yields plain white diffuse light.
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();
                for (int i2 = 0; i2 < xnaControl.getMain().getTerrain().ListLineBoreholes.Count; i2++)
                {
                    // Lines with a LineNumber of 0 or less are skipped.
                    if (xnaControl.getMain().getTerrain().ListLineBoreholes[i2].LineNumber > 0)
                    {
                        foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().ListLineBoreholes[i2].VertexBuffer);
                            // Each line-list primitive takes two vertices, so a buffer of 10
                            // vertices draws 5 segments. An odd final vertex is dropped by the
                            // integer division.
                            xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0, xnaControl.getMain().getTerrain().ListLineBoreholes[i2].VertexBuffer.VertexCount / 2);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Overlay for the RowsByLine mode: a dashed guide line for the row being picked, purple
        /// warnings on unassigned, less steep holes, and the row spheres. It needs an open
        /// LineControlBox.
        /// </summary>
        public void drawRowLineSelectionBorehole(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Class.General_Class.Configuration.StatusTerrain.RowsByLine)
                {
                    return;
                }
                if (xnaControl.getMain().LineControlBox == null)
                {
                    return;
                }
                // With one picked point, the dashed line follows the mouse. With two, it joins the
                // two points. With any other count, no guide line is drawn.
                if (xnaControl.getMain().LineControlBox.pointsLines.Count == 1)
                {
                    DrawDashedLineAlternate(new Vector2(xnaControl.getMain().LineControlBox.pointsLines[0].X, xnaControl.getMain().LineControlBox.pointsLines[0].Y), new Vector2(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y), Color.Red, Color.White, 1, xnaControl);
                }
                else if (xnaControl.getMain().LineControlBox.pointsLines.Count == 2)
                {
                    DrawDashedLineAlternate(new Vector2(xnaControl.getMain().LineControlBox.pointsLines[0].X, xnaControl.getMain().LineControlBox.pointsLines[0].Y), new Vector2(xnaControl.getMain().LineControlBox.pointsLines[1].X, xnaControl.getMain().LineControlBox.pointsLines[1].Y), Color.Red, Color.White, 1, xnaControl);
                }
                foreach (Borehole b in xnaControl.getMain().VisibleHoles)
                {
                    // Only visible holes without a row (LineNumber below 1) and with an Angle of
                    // 50 or less get the warning.
                    if (b.LineNumber < 1 && b.Angle <= 50)
                    {
                        drawBoreholeWarning(xnaControl, b, Color.Purple);
                    }
                }
                // The spheres are drawn after the warnings, so they appear on top of them.
                drawRowsSpheres(xnaControl);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Overlay for the RowsOneByOne mode. Unlike the by-line mode, it warns about every visible
        /// hole without a row, whatever its angle, and then draws the row spheres.
        /// </summary>
        public void drawRowOneByOne(XNAControl xnaControl)
        {
            try
            {
                // The mode check runs before the LineControlBox check, so nothing is drawn in
                // other modes even when the box is open.
                if (xnaControl.getMain().getConfiguration().getStatus() != Class.General_Class.Configuration.StatusTerrain.RowsOneByOne)
                {
                    return;
                }
                if (xnaControl.getMain().LineControlBox == null)
                {
                    return;
                }
                foreach (Borehole b in xnaControl.getMain().VisibleHoles)
                {
                    if (b.LineNumber < 1)
                    {
                        drawBoreholeWarning(xnaControl, b, Color.Purple);
                    }
                }
                drawRowsSpheres(xnaControl);
            }
            catch
            {
            }
        }
    }
}
