/*
 * Handles the borehole details window: saving and loading its view options, the layer checkboxes,
 * the view buttons, and the numeric fields that reshape the selected borehole. Options are kept as
 * JSON in application settings. The thirteen advTree1 nodes map by index to the show* flags, which
 * are copied from the tree on click and back into it when the splitter expands. Numeric handlers
 * divide the shown value by meter2feet, write it to BoreholeSelected (sometimes also to database
 * defaults), recalculate, then redraw through mount. The shared canChange flag is cleared while a
 * handler writes into other numeric controls, so their ValueChanged handlers return at their
 * guard.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {
        /// <summary>
        /// On first use (empty setting) it only saves serialized default options and leaves the
        /// controls as designed. Otherwise it applies the checkbox states and spinner increments,
        /// then copies nodes 0–12 into the show* flags. If the tree has fewer than 13 nodes, or the
        /// JSON does not parse, the exception is swallowed and the flags keep whatever values were
        /// reached.
        /// </summary>
        private void updateOptions()
        {
            try
            {
                if (Properties.Settings.Default.boreholeInfoOptions == "")
                {
                    boreholeInfoOptions c = new boreholeInfoOptions();

                    string s = JsonConvert.SerializeObject(c);

                    Properties.Settings.Default.boreholeInfoOptions = s;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    boreholeInfoOptions opt = JsonConvert.DeserializeObject<boreholeInfoOptions>(Properties.Settings.Default.boreholeInfoOptions);

                    // checkboxView holds one '-'-separated token per node, in node order.
                    List<string> checkboxes = opt.checkboxView.Split('-').ToList();

                    for (int i = 0; i < advTree1.Nodes.Count; i++)
                    {
                        if (i < checkboxes.Count)
                        {
                            // Only "1" checks a node; for "1-0-1" nodes 0 and 2 are checked and
                            // node 1 unchecked. Nodes past the end of the list keep their current
                            // state.
                            advTree1.Nodes[i].CheckState = checkboxes[i] == "1" ? CheckState.Checked : CheckState.Unchecked;
                        }
                    }

                    // A zero or negative stored increment falls back to 0.01, so a blank option
                    // never leaves a spinner with no step.
                    numericCrestSpacing.Increment = opt.spacingIncrement > 0 ? (decimal)opt.spacingIncrement : 0.01M;
                    numericCrestBurden.Increment = opt.burdenIncrement > 0 ? (decimal)opt.burdenIncrement : 0.01M;

                    // This index-to-flag order must match expandableSplitter1_ExpandedChanged and
                    // advTree1_NodeClick, or the tree and flags drift apart.
                    showBoreholes = advTree1.Nodes[0].Checked;
                    showTerrain = advTree1.Nodes[1].Checked;
                    showCrest = advTree1.Nodes[2].Checked;
                    showCriticalZone = advTree1.Nodes[3].Checked;
                    showCriticalBurden = advTree1.Nodes[4].Checked;
                    showOffset = advTree1.Nodes[5].Checked;
                    showBenchBottom = advTree1.Nodes[6].Checked;
                    showRows = advTree1.Nodes[7].Checked;
                    showHoleBottom = advTree1.Nodes[8].Checked;
                    showHole = advTree1.Nodes[9].Checked;
                    showBoretrack = advTree1.Nodes[10].Checked;
                    showWaterColumn = advTree1.Nodes[11].Checked;
                    showLayers = advTree1.Nodes[12].Checked;
                }
            }
            catch
            {
            }
        }

        private void BoreholeInfo_MouseWheel(object sender, MouseEventArgs e)
        {
            // The zoom is applied at once; the timer only runs later work. Enabling it only when
            // stopped leaves a running timer as it is during a burst of wheel events.
            xnaBoreholeInfo1.wheel(e.Delta);

            if (!timerWheelUpdateDatabase.Enabled)
            {
                timerWheelUpdateDatabase.Enabled = true;
            }
        }

        private void BoreholeInfo_ResizeEnd(object sender, EventArgs e)
        {
            // Arms timer1 instead of redrawing now, so the view is rebuilt once on the next tick
            // rather than on every resize event.
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Switching itself off first makes each arming give exactly one rebuild.
            timer1.Enabled = false;

            mountView(BoreholeSelected, true);
        }

        private void BoreholeInfo_SizeChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void criticalBurdeOptions_ValueChanged(object sender, EventArgs e)
        {
            // The defaults in the database and on Main are written before the canChange guard, so
            // they change even when another handler caused this change. Ideal burden and offset
            // are divided by meter2feet; tolerance is stored as entered.
            try
            {
                DatabaseUpdate.updateConfiguration("toleranceBorehole", 0, "", (float)numerictollerance.Value);
                DatabaseUpdate.updateConfiguration("idealBurdenBorehole", 0, "", (float)numericidealburden.Value / (float)meter2feet);
                DatabaseUpdate.updateConfiguration("offsetborehole", 0, "", (float)numericview.Value / (float)meter2feet);

                Main.IdealBurden = numericidealburden.Value / meter2feet;
                Main.BurdenTolerance = numerictollerance.Value;
                Main.BoreholesOffsetInterval = numericview.Value / meter2feet;

                if (!canChange)
                {
                    return;
                }

                canChange = false;

                // Only the selected borehole gets the new ideal burden; tolerance and view offset
                // go to every borehole in the terrain.
                BoreholeSelected.IdealBurden = numericidealburden.Value / meter2feet;
                BoreholeSelected.BurdenTolerance = numerictollerance.Value;
                BoreholeSelected.BurdenViewOffset = numericview.Value / meter2feet;
                foreach (Borehole item in Main.getTerrain().BoreholesList)
                {
                    item.BurdenTolerance = numerictollerance.Value;
                    item.BurdenViewOffset = numericview.Value / meter2feet;
                    // The selected borehole is skipped here; updateOffset recalculates it instead.
                    if (item != BoreholeSelected)
                    {
                        item.calculateCriticalBurden();
                    }
                }
                updateOffset();
            }
            catch
            {
            }

            // Runs after the try, so canChange is restored even when a step throws. The early
            // return above never reaches it, but there canChange was already false.
            canChange = true;
        }

        public void updateOffset()
        {
            try
            {
                // Any exception, such as no selected borehole, is swallowed, so callers need not
                // guard.
                BoreholeSelected.calculateCriticalBurdenOffSet();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Receives a critical burden computed for some borehole and shows it only if
        /// boreholeNumber is the selected one, multiplied by meter2feet for display. A value
        /// outside the control's range throws and is ignored.
        /// </summary>
        public void updateCriticalBurden(decimal valor, int boreholeNumber)
        {
            try
            {
                if (boreholeNumber == BoreholeSelected.Number)
                {
                    numericCriticalBurden.Value = valor * meter2feet;
                }
            }
            catch
            {
            }
        }

        public void updateSelectedHole()
        {
            try
            {
                // Rebuilds the window from the selected borehole, ignoring any failure.
                mount(BoreholeSelected);
            }
            catch
            {
            }
        }

        private void expandableSplitter1_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            // Pushes the show* flags back into the tree whenever the splitter opens or closes, so
            // the checkboxes match the flags the view uses.
            try
            {
                advTree1.Nodes[0].Checked = showBoreholes;
                advTree1.Nodes[1].Checked = showTerrain;
                advTree1.Nodes[2].Checked = showCrest;
                advTree1.Nodes[3].Checked = showCriticalZone;
                advTree1.Nodes[4].Checked = showCriticalBurden;
                advTree1.Nodes[5].Checked = showOffset;
                advTree1.Nodes[6].Checked = showBenchBottom;
                advTree1.Nodes[7].Checked = showRows;
                advTree1.Nodes[8].Checked = showHoleBottom;
                advTree1.Nodes[9].Checked = showHole;
                advTree1.Nodes[10].Checked = showBoretrack;
                advTree1.Nodes[11].Checked = showWaterColumn;
                advTree1.Nodes[12].Checked = showLayers;
            }
            catch
            {
            }
        }

        private void advTree1_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            // The click is taken as a cue to re-read all thirteen nodes, not just the clicked one.
            // So a single click brings every flag in line with the tree.
            try
            {
                showBoreholes = advTree1.Nodes[0].Checked;
                showTerrain = advTree1.Nodes[1].Checked;
                showCrest = advTree1.Nodes[2].Checked;
                showCriticalZone = advTree1.Nodes[3].Checked;
                showCriticalBurden = advTree1.Nodes[4].Checked;
                showOffset = advTree1.Nodes[5].Checked;
                showBenchBottom = advTree1.Nodes[6].Checked;
                showRows = advTree1.Nodes[7].Checked;
                showHoleBottom = advTree1.Nodes[8].Checked;
                showHole = advTree1.Nodes[9].Checked;
                showBoretrack = advTree1.Nodes[10].Checked;
                showWaterColumn = advTree1.Nodes[11].Checked;
                showLayers = advTree1.Nodes[12].Checked;

                // cbView mirrors the offset layer. Setting it raises cbview_CheckedChanged, which
                // writes the same value back when canChange allows.
                cbView.Checked = showOffset;

                // Only turning the critical-zone node (index 3) on gives the borehole the view's
                // graphics device and recomputes its offset. Turning it off, or clicking other
                // nodes, does not.
                if (showCriticalZone && e.Node.Index == 3)
                {
                    BoreholeSelected.DeviceToCriticalBurden = xnaBoreholeInfo1.device;
                    BoreholeSelected.calculateOffSet();
                }
            }
            catch
            {
            }
        }

        private void cbview_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Skipped while another handler has canChange cleared, so programmatic changes
                // don't overwrite showOffset.
                if (!canChange)
                {
                    return;
                }

                showOffset = cbView.Checked;
            }
            catch
            {
            }
        }

        private void advTree1_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Starts the auto-hide countdown. Entering advTree1 or panel7 again clears
                // controlSplit before the tick.
                controlSplit = true;

                timer2.Enabled = true;
            }
            catch
            {
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                // Two-tick cycle: the first tick with controlSplit set collapses the splitter and
                // clears the flag; the next tick finds it clear and stops the timer. If the mouse
                // came back first, the first tick just stops the timer.
                if (!controlSplit)
                {
                    timer2.Enabled = false;
                    return;
                }

                expandableSplitter1.Expanded = false;
                controlSplit = false;
            }
            catch
            {
            }
        }

        private void advTree1_MouseEnter(object sender, EventArgs e)
        {
            controlSplit = false;
        }

        private void panel7_MouseEnter(object sender, EventArgs e)
        {
            controlSplit = false;
        }

        private void panel7_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                controlSplit = true;

                timer2.Enabled = true;
            }
            catch
            {
            }
        }

        private void buttonItem1_Click(object sender, EventArgs e)
        {
            try
            {
                List<DatabaseDefaultConfiguration> configuration = DatabaseExtraction.getAllConfigurations();

                // Only the Plane view resets the camera radius and angles from stored
                // configuration. If any of the three entries is missing, First throws and the
                // buttons, view and saved profile stay unchanged.
                xnaBoreholeInfo1.Radio = configuration.First(x => x.configName == "boreholeInfoRadio").floatValue;
                xnaBoreholeInfo1.vAngle = configuration.First(x => x.configName == "boreholeInfoVAngle").floatValue;
                xnaBoreholeInfo1.HAngle = configuration.First(x => x.configName == "boreholeInfoHAngle").floatValue;

                // The four buttons act as one radio group; each handler checks its own and
                // unchecks the other three.
                buttonItem1.Checked = true;
                buttonItem2.Checked = false;
                buttonItem3.Checked = false;
                buttonItem4.Checked = false;

                mount(BoreholeSelected);

                // The chosen view is saved, after the redraw, so it can be restored later.
                DatabaseUpdate.updateProfileSelection(ProfileSelection.Plane);
            }
            catch
            {
            }
        }

        private void buttonItem2_Click(object sender, EventArgs e)
        {
            try
            {
                buttonItem1.Checked = false;
                buttonItem2.Checked = true;
                buttonItem3.Checked = false;
                buttonItem4.Checked = false;

                mount(BoreholeSelected);

                DatabaseUpdate.updateProfileSelection(ProfileSelection.LongSection);
            }
            catch
            {
            }
        }

        private void buttonItem3_Click(object sender, EventArgs e)
        {
            try
            {
                buttonItem1.Checked = false;
                buttonItem2.Checked = false;
                buttonItem3.Checked = true;
                buttonItem4.Checked = false;

                mount(BoreholeSelected);

                DatabaseUpdate.updateProfileSelection(ProfileSelection.CrossSection);
            }
            catch
            {
            }
        }

        private void buttonItem4_Click(object sender, EventArgs e)
        {
            try
            {
                buttonItem1.Checked = false;
                buttonItem2.Checked = false;
                buttonItem3.Checked = false;
                buttonItem4.Checked = true;

                mount(BoreholeSelected);

                DatabaseUpdate.updateProfileSelection(ProfileSelection.Profile);
            }
            catch
            {
            }
        }

        private void numericdiameter_ValueChanged(object sender, EventArgs e)
        {
            // numericDiameterFloat keeps the raw displayed value, while the database and borehole
            // get it divided by 1000. The default is saved before the canChange guard.
            numericDiameterFloat = (float)numericDiameter.Value;
            try
            {
                DatabaseUpdate.updateConfiguration("diameterBorehole", 0, "", (float)numericDiameter.Value / 1000);
                if (!canChange)
                {
                    return;
                }

                BoreholeSelected.Diameter = (float)numericDiameter.Value / 1000;
                BoreholeSelected.update();

                numericDiameter.Enabled = false;
                numericDiameter.Enabled = true;

                mount(BoreholeSelected);
            }
            catch
            {
            }
        }

        private void numericInclination_ValueChanged(object sender, EventArgs e)
        {
            // The cached float is refreshed even when the change came from code and the rest is
            // skipped.
            numericInclinationFloat = (float)numericInclination.Value;

            if (!canChange)
            {
                return;
            }

            try
            {
                canChange = false;

                BoreholeSelected.Angle = (float)numericInclination.Value;
                // update runs with canIUpdateCritical cleared; critical burden and burden/spacing
                // are then recalculated explicitly, once, after the geometry is updated.
                BoreholeSelected.canIUpdateCritical = false;
                BoreholeSelected.update();
                BoreholeSelected.canIUpdateCritical = true;

                BoreholeSelected.calculateCriticalBurden();
                BoreholeSelected.calculateBurdenAndSpacing();

                numericInclination.Enabled = false;
                numericInclination.Enabled = true;
                mount(BoreholeSelected);
            }
            catch
            {
            }

            // Both flags are restored after the try, so an exception during update cannot leave
            // canIUpdateCritical false or block later edits.
            canChange = true;
            BoreholeSelected.canIUpdateCritical = true;
        }

        private void numericazimuth_ValueChanged(object sender, EventArgs e)
        {
            // Same flow as the inclination handler, applied to Azimuth.
            numericAzimuthFloat = (float)numericazimuth.Value;

            if (!canChange)
            {
                return;
            }
            try
            {
                canChange = false;

                BoreholeSelected.Azimuth = (float)numericazimuth.Value;
                BoreholeSelected.canIUpdateCritical = false;
                BoreholeSelected.update();
                BoreholeSelected.canIUpdateCritical = true;

                BoreholeSelected.calculateCriticalBurden();
                BoreholeSelected.calculateBurdenAndSpacing();

                numericazimuth.Enabled = false;
                numericazimuth.Enabled = true;
                mount(BoreholeSelected);
            }
            catch
            {
            }
            BoreholeSelected.canIUpdateCritical = true;

            canChange = true;
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                // With exactly one borehole in the list, the azimuth is computed and applied. With
                // any other count the button only toggles azimuth adjustment, which is exclusive
                // with cbAzimuth.
                if (boreholes.Count == 1)
                {
                    if (!canChange)
                    {
                        return;
                    }
                    canChange = false;

                    if (Main.getTerrain().CrestAndToe.Crest.Count == 0)
                    {
                        // Without crest points the azimuth comes from calculateNormalWithOutCrest.
                        // Setting numericazimuth.Value raises its handler, which returns because
                        // canChange is false, so Azimuth is assigned directly below.
                        double a = calculateNormalWithOutCrest(BoreholeSelected);

                        numericazimuth.Value = (decimal)a;
                    }
                    else
                    {
                        Vector3 projection = CrestAndToe.getCrestProjection(Main, BoreholeSelected.Position);

                        Vector3 aux = projection - BoreholeSelected.Position;
                        // The vector from the borehole to its crest projection is flattened to the
                        // horizontal plane before measuring its angle from +Y.
                        aux = new Vector3(aux.X, aux.Y, 0);
                        float angle = Mathes.angleBetweenVectors(aux, Vector3.UnitY);
                        // angleBetweenVectors gives an unsigned angle, so vectors on the
                        // negative-X side are mirrored to give a full-circle azimuth. A vector
                        // along -X measured at 90 becomes 270.
                        if (aux.X < 0)
                        {
                            angle = 360 - angle;
                        }
                        numericazimuth.Value = (decimal)(angle);
                    }

                    BoreholeSelected.Azimuth = (float)numericazimuth.Value;
                    BoreholeSelected.update();

                    mount(BoreholeSelected);
                }
                else
                {
                    buttonAdjustAzimuth.Checked = !buttonAdjustAzimuth.Checked;

                    if (buttonAdjustAzimuth.Checked)
                    {
                        cbAzimuth.Checked = false;
                    }
                }
            }
            catch
            {
            }

            // Reached on every path except the canChange early return, where the flag was already
            // false.
            canChange = true;
        }

        private void timerAfterBurden_Tick(object sender, EventArgs e)
        {
            try
            {
                // Runs after a burden edit: the borehole is dropped onto the terrain surface if a
                // height is found, otherwise kept at the position the burden handler gave it.
                FindAltitud.boolPlusPosition tp = FindAltitud.GetXyzPosition(Main, BoreholeSelected.Position);

                if (tp.founded)
                {
                    BoreholeSelected.Position = tp.position;
                }

                BoreholeSelected.update();
                BoreholeSelected.updateToBench();

                // The whole line's burden and spacing are recalculated and all lines refreshed,
                // because moving one borehole changes its neighbours' values.
                Borehole.calculateAllBurdenSpacing(BoreholeSelected.LineNumber);
                LineBorehole.updateAll(Main);

                // One-shot: each burden edit re-arms this timer.
                timerAfterBurden.Enabled = false;
                canChange = true;
            }
            catch
            {
            }

            canChange = true;
        }

        private void numericCrestBurden_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!canChange)
                {
                    return;
                }

                canChange = false;

                BoreholeSelected.UseBurdenVectorPosition = false;

                // The move direction is the horizontal unit vector from the burden reference point
                // to the borehole.
                Vector3 vdir = BoreholeSelected.Position - BoreholeSelected.PositionBurden;
                vdir = new Vector3(vdir.X, vdir.Y, 0);
                vdir.Normalize();

                // First-line boreholes with fewer than two crest points move by the change in
                // burden along the reversed direction. With Burden 3 and a new value of 4
                // (meter2feet 1), the shift is 1 toward PositionBurden.
                if (boreholeSelected.LineNumber == 1 && Main.getTerrain().CrestAndToe.Crest.Count < 2)
                {
                    vdir *= -1;
                    float deslocation = (float)numericCrestBurden.Value / (float)meter2feet - BoreholeSelected.Burden;

                    boreholeSelected.Position += vdir * deslocation;
                }
                else
                {
                    // Otherwise the borehole is placed exactly the new burden away from
                    // PositionBurden. Its height is copied from PositionBurden until
                    // timerAfterBurden snaps it to the terrain.
                    boreholeSelected.Position = BoreholeSelected.PositionBurden + vdir * (float)numericCrestBurden.Value / (float)meter2feet;
                }

                BoreholeSelected.Burden = (float)(numericCrestBurden.Value / meter2feet);
                BoreholeSelected.update();

                canChange = true;
                timerAfterBurden.Enabled = true;
            }
            catch
            {
                // On failure the flag is restored so the field keeps responding.
                canChange = true;

                numericCrestBurden.Enabled = false;
                numericCrestBurden.Enabled = true;
            }
        }

        private void numericcrestspacing_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!canChange)
                {
                    return;
                }

                canChange = false;

                BoreholeSelected.UseSpacingVectorPostion = false;

                // A lone borehole on its line has no neighbour to measure from, so the field just
                // reverts to the stored spacing.
                if (Main.getTerrain().BoreholesList.Where(x => x.LineNumber == BoreholeSelected.LineNumber).Count() == 1)
                {
                    numericCrestSpacing.Value = (decimal)BoreholeSelected.Spacing * meter2feet;
                }
                else
                {
                    List<Vector3> points = Main.getTerrain().BoreholesList.Where(x => x.LineNumber == BoreholeSelected.LineNumber).Select(x => x.Position).OrderBy(x => x.X).ToList();
                    // The fitted line is read as y = line.X + line.Y·x; A and B are its points at
                    // the smallest and largest X of the line's boreholes.
                    Vector3 line = Mathes.RegresionMMQ2D(points);

                    Vector3 A = new Vector3(points.First().X, line.X + line.Y * points.First().X, 0);
                    Vector3 B = new Vector3(points.Last().X, line.X + line.Y * points.Last().X, 0);

                    Vector3 baseX = B - A;
                    baseX.Normalize();
                    Vector3 baseY = Vector3.UnitZ;
                    Vector3 baseZ = Vector3.Cross(baseY, baseX);
                    baseZ.Normalize();

                    // Boreholes are reordered by their coordinate along the fitted line, so "next"
                    // and "previous" follow the row direction, not raw X.
                    points = points.Select(x => new
                    {
                        position = x,
                        x = Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }),
                    }).OrderBy(x => x.x.X).Select(x => x.position).ToList();

                    for (int i = 0; i < points.Count; i++)
                    {
                        // The selected borehole is found by position within 0.001.
                        if (Vector3.Distance(BoreholeSelected.Position, points[i]) < 0.001f)
                        {
                            if (i != points.Count - 1)
                            {
                                // Non-last boreholes are placed the new spacing away from the next
                                // one, on the side away from it. With neighbours at 0 and 5 along
                                // the row and spacing 4, the selected hole moves to 1.
                                Vector3 normal = points[i] - points[i + 1];
                                normal.Normalize();

                                FindAltitud.boolPlusPosition tp = FindAltitud.GetXyzPosition(Main, points[i + 1] + normal * (float)numericCrestSpacing.Value / (float)meter2feet);

                                if (tp.founded)
                                {
                                    BoreholeSelected.Position = tp.position;
                                    BoreholeSelected.update();

                                    LineBorehole.updateAll(Main);
                                }
                                else
                                {
                                    // No terrain height at the target: the field reverts, and
                                    // Spacing below keeps the old value.
                                    numericCrestSpacing.Value = (decimal)BoreholeSelected.Spacing * meter2feet;
                                }
                            }
                            else
                            {
                                // The last borehole has no next one, so it is measured from the
                                // previous one instead.
                                Vector3 normal = points[i] - points[i - 1];
                                normal.Normalize();

                                FindAltitud.boolPlusPosition tp = FindAltitud.GetXyzPosition(Main, points[i - 1] + normal * (float)numericCrestSpacing.Value / (float)meter2feet);
                                if (tp.founded)
                                {
                                    BoreholeSelected.Position = tp.position;
                                    BoreholeSelected.update();

                                    LineBorehole.updateAll(Main);
                                }
                                else
                                {
                                    numericCrestSpacing.Value = (decimal)BoreholeSelected.Spacing * meter2feet;
                                }
                            }
                        }
                    }
                }

                BoreholeSelected.Spacing = (float)(numericCrestSpacing.Value / meter2feet);

                mount(BoreholeSelected);
            }
            catch
            {
            }
            // Runs on every path except the early return, after the Enabled toggle and refocus.
            numericCrestSpacing.Enabled = false;
            numericCrestSpacing.Enabled = true;
            numericCrestSpacing.Focus();

            canChange = true;
        }

        private void numericsubdrilling_ValueChanged(object sender, EventArgs e)
        {
            // The default and cached value are saved before the guard and outside the try, so they
            // update even for changes made by code.
            DatabaseUpdate.updateConfiguration("subdrillingBorehole", 0, "", (float)numericSubdrilling.Value / (float)meter2feet);
            numericSubdrillingFloat = (float)numericSubdrilling.Value / (float)meter2feet;
            try
            {
                if (!canChange)
                {
                    return;
                }
                canChange = false;

                // The length changes by the same amount as the subdrilling. Going from 1 to 1.5 on
                // a 10 length gives 10.5.
                float diff = (float)numericSubdrilling.Value / (float)meter2feet - BoreholeSelected.Subdrilling;

                BoreholeSelected.Subdrilling = (float)numericSubdrilling.Value / (float)meter2feet;
                BoreholeSelected.updateLength(BoreholeSelected.Length + diff);

                // Writing the length field raises its handler, which returns because canChange is
                // false.
                numericLength.Value = (decimal)BoreholeSelected.Length * meter2feet;

                mount(BoreholeSelected);

                numericSubdrilling.Enabled = false;
                numericSubdrilling.Enabled = true;

                canChange = true;
            }
            catch
            {
            }
        }

        private void numericStemming_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                DatabaseUpdate.updateConfiguration("stemmingBorehole", 0, "", (float)numericStemming.Value / (float)meter2feet);
                numericStemmingFloat = (float)numericStemming.Value / (float)meter2feet;
                if (!canChange)
                {
                    return;
                }
                canChange = false;

                // Stemming is capped at length minus subdrilling. With length 10 and subdrilling
                // 1, an entry of 12 becomes 9.
                if ((float)numericStemming.Value / (float)meter2feet > BoreholeSelected.Length - BoreholeSelected.Subdrilling)
                {
                    numericStemming.Value = (decimal)(BoreholeSelected.Length - BoreholeSelected.Subdrilling) * meter2feet;
                }
                BoreholeSelected.Stemming = (float)numericStemming.Value / (float)meter2feet;
                BoreholeSelected.update();

                mount(BoreholeSelected);

                // Cleared again before the percentage fields are written, so it is false here
                // whatever mount left it as.
                canChange = false;

                if (!cbStemming.Checked)
                {
                    // Unless cbStemming is checked, stemming is shown as a whole-number share of
                    // the length clamped to 0–100; 2.5 of 10 gives 25.
                    decimal porc = Math.Round(numericStemming.Value / numericLength.Value * 100, 0);
                    numericPorcentagem.Value = porc < 0 ? 0 : porc > 100 ? 100 : porc;
                    doubleInputStemmingPercente.Value = (double)numericPorcentagem.Value;
                }

                canChange = true;

                numericStemming.Enabled = false;
                numericStemming.Enabled = true;
            }
            catch
            {
            }
        }

        private void numericutmx_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!canChange)
                {
                    return;
                }

                canChange = false;

                // The shown UTM values are divided by transformToFeet and the project's initial
                // coordinates subtracted to get local coordinates. Z starts at 0 and comes from
                // the terrain lookup.
                Vector3 novaPos = new Vector3((float)((double)(numericUtmX.Value / transformToFeet) - Main.getConfiguration().getInitialCoordinates()[0]), (float)((double)(numericUtmY.Value / transformToFeet) - Main.getConfiguration().getInitialCoordinates()[1]), 0);

                FindAltitud.boolPlusPosition tp = FindAltitud.GetXyzPosition(Main, novaPos);
                if (tp.founded)
                {
                    BoreholeSelected.Position = tp.position;

                    BoreholeSelected.update();

                    LineBorehole.updateAll(Main);
                }
                else
                {
                    // No terrain at that point: X, Y and Z fields are rewritten from the current
                    // position, undoing the entry.
                    numericUtmX.Value = (decimal)(BoreholeSelected.Position.X + Main.getConfiguration().getInitialCoordinates()[0]) * transformToFeet;
                    numericUtmY.Value = (decimal)(BoreholeSelected.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]) * transformToFeet;
                    numericz1.Value = (decimal)(BoreholeSelected.Position.Z + Main.getConfiguration().getInitialCoordinates()[2]) * transformToFeet;
                }
                numericUtmX.Enabled = false;
                numericUtmY.Enabled = false;
                numericUtmX.Enabled = true;
                numericUtmY.Enabled = true;

                mount(BoreholeSelected);
            }
            catch
            {
            }
            canChange = true;
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
            try
            {
                // One-shot deferred redraw of the selected borehole.
                timer3.Enabled = false;
                mount(BoreholeSelected);
            }
            catch
            {
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void numericLength_ValueChanged(object sender, EventArgs e)
        {
            // The cached length is stored before the guard, so it also follows changes made by
            // code.
            numericLengthFloat = (float)numericLength.Value / (float)meter2feet;
            try
            {
                if (!canChange)
                {
                    return;
                }

                canChange = false;

                // Stemming is capped first, then subdrilling to what is left. Length 8, stemming 9
                // and subdrilling 2 become stemming 8 and subdrilling 0.
                if (numericStemming.Value > numericLength.Value)
                {
                    numericStemming.Value = numericLength.Value;
                    BoreholeSelected.Stemming = (float)numericLength.Value / (float)meter2feet;
                }

                if (numericSubdrilling.Value > numericLength.Value - numericStemming.Value)
                {
                    numericSubdrilling.Value = numericLength.Value - numericStemming.Value;
                    BoreholeSelected.Subdrilling = (float)numericSubdrilling.Value / (float)meter2feet;
                }

                // The new length goes through updateLength after the stemming and subdrilling caps
                // above.
                BoreholeSelected.updateLength((float)numericLength.Value / (float)meter2feet);

                mount(BoreholeSelected);

                canChange = true;
            }
            catch
            {
            }
        }
    }
}
