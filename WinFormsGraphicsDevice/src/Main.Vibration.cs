/*
 * Handles the vibration ribbon controls of the Main form: confidence level, UTM zone and
 * hemisphere, time window, isoline interval, the Scandinavian K value, attenuation-law selection
 * and outlier toggles. Most text boxes work the same way. MouseDown saves the shown text and
 * strips its unit. Enter or LostFocus then checks that the text is numeric, reads it through
 * NumberComaDotChoose.DotComaSelection and range-checks it. Valid input is stored on
 * MyVibrationOptions and the box is reformatted; invalid input brings back the earlier text. Zone
 * and hemisphere are also saved through DatabaseUpdate.updateConfiguration, and
 * calculateQScandinavia reads the blast centre that the time-window handlers clear.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Saves the formatted text (for example "95%") in confidenceLevelString so that Enter or
        /// LostFocus can restore it after bad input. It then strips the percent sign so the user
        /// edits a bare number, and sets the selection length to the length of the remaining text.
        /// </summary>
        void textBoxConfidenceLevel_MouseDown(object sender, MouseEventArgs e)
        {
            MyVibrationOptions.confidenceLevelString = textBoxConfidenceLevel.Text;
            textBoxConfidenceLevel.Text = textBoxConfidenceLevel.Text.Replace("%", "");
            textBoxConfidenceLevel.SelectionLength = textBoxConfidenceLevel.Text.Length;
        }

        /// <summary>
        /// Commits the edited confidence level when the box loses focus;
        /// textBoxConfidenceLevel_KeyDown repeats the same logic on Enter, so a change to the rule
        /// must be made in both.
        /// </summary>
        void textBoxConfidenceLevel_LostFocus(object sender, EventArgs e)
        {
            double value;
            // TryParse only decides whether the text is numeric; its result is then replaced by
            // DotComaSelection's reading of the same text, and that reading is the value actually
            // used.
            if (double.TryParse(textBoxConfidenceLevel.Text.Replace("%", ""), out value))
            {
                value = NumberComaDotChoose.DotComaSelection(textBoxConfidenceLevel.Text.Replace("%", ""));
                // Accepts 50 up to but not including 100. Typing 95 stores the fraction 0.95 and
                // shows "95%"; typing 100 or 40 leaves confidenceLevel unchanged and restores the
                // saved text.
                if (value < 100 && value >= 50)
                {
                    MyVibrationOptions.confidenceLevel = (value / 100);
                    MyVibrationOptions.mountConfidenceLevel();
                    textBoxConfidenceLevel.Text = string.Format("{0:0}", value) + "%";
                }
                else
                {
                    // Out-of-range input falls back to the text saved on MouseDown, or to whatever
                    // confidenceLevelString already held if MouseDown did not run.
                    textBoxConfidenceLevel.Text = MyVibrationOptions.confidenceLevelString;
                }
            }
            else
            {
                textBoxConfidenceLevel.Text = MyVibrationOptions.confidenceLevelString;
            }
        }

        void textBoxConfidenceLevel_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 13 is the Enter key; the handler ignores all other keys.
            if (e.KeyValue == 13)
            {
                double value;
                if (double.TryParse(textBoxConfidenceLevel.Text.Replace("%", ""), out value))
                {
                    value = NumberComaDotChoose.DotComaSelection(textBoxConfidenceLevel.Text.Replace("%", ""));
                    if (value < 100 && value >= 50)
                    {
                        MyVibrationOptions.confidenceLevel = (value / 100);
                        MyVibrationOptions.mountConfidenceLevel();
                        textBoxConfidenceLevel.Text = string.Format("{0:0}", value) + "%";
                    }
                    else
                    {
                        textBoxConfidenceLevel.Text = MyVibrationOptions.confidenceLevelString;
                    }
                }
                else
                {
                    textBoxConfidenceLevel.Text = MyVibrationOptions.confidenceLevelString;
                }
            }
        }

        private void buttonItem47_Click(object sender, EventArgs e)
        {
            // Raises the level by one percentage point while keeping it below 1, so the box never
            // reaches 100% and the typed upper bound is matched.
            if (MyVibrationOptions.confidenceLevel + 0.01 < 1)
            {
                MyVibrationOptions.confidenceLevel += 0.01;
                textBoxConfidenceLevel.Text = string.Format("{0:0}", MyVibrationOptions.confidenceLevel * 100) + "%";
                MyVibrationOptions.mountConfidenceLevel();
            }
        }

        private void buttonItem55_Click(object sender, EventArgs e)
        {
            // Lowers the level by one point but not below 0.5, matching the typed lower bound of
            // 50%.
            if (MyVibrationOptions.confidenceLevel - 0.01 >= 0.5)
            {
                MyVibrationOptions.confidenceLevel -= 0.01;
                textBoxConfidenceLevel.Text = string.Format("{0:0}", MyVibrationOptions.confidenceLevel * 100) + "%";
                MyVibrationOptions.mountConfidenceLevel();
            }
        }

        /// <summary>
        /// For each grid row whose listVibrationInfo entry has IsOutlier set, unchecks column 0 and
        /// sets IsValid to false, then calls updateInfo. Grid rows index listVibrationInfo, so the
        /// list and the rows must have the same order and count. An index error is swallowed by the
        /// empty catch, and updateInfo is then skipped.
        /// </summary>
        private void buttonItemDeleteOutliersVibration_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < MyVibrationOptions.dataGridViewMain.Rows.Count; i++)
                {
                    if (MyVibrationOptions.listVibrationInfo[i].IsOutlier == true)
                    {
                        MyVibrationOptions.dataGridViewMain[0, i].Value = false;
                        MyVibrationOptions.listVibrationInfo[i].IsValid = false;
                    }
                }
                MyVibrationOptions.updateInfo();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Checks column 0 on every row and sets IsValid to true and IsOutlier to false. A later
        /// outlier deletion then changes nothing until IsOutlier is set again.
        /// </summary>
        private void buttonItemResetValuesVibration_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < MyVibrationOptions.dataGridViewMain.Rows.Count; i++)
                {
                    MyVibrationOptions.dataGridViewMain[0, i].Value = true;
                    MyVibrationOptions.listVibrationInfo[i].IsValid = true;
                    MyVibrationOptions.listVibrationInfo[i].IsOutlier = false;
                }
                MyVibrationOptions.updateInfo();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sets hemisphere and UTM zone together and shows them in textBoxZone and the North/South
        /// check boxes. Both are saved as "attenuationUseNorth" (1 for Northern, 0 otherwise) and
        /// "attenuationZone". Unlike the zone box handlers, it does not call startAll.
        /// </summary>
        public void setHemisphereAndZone(Class.Topograph.ConvertBetweenUTMandLatLong.Hemisphere hemi, int zone)
        {
            try
            {
                MyVibrationOptions.hemi = hemi;
                MyVibrationOptions.Zone = zone;
                textBoxZone.Text = MyVibrationOptions.Zone.ToString();
                // Only one of the two check boxes is set to true here; this method does not clear
                // the other one.
                if (hemi == Class.Topograph.ConvertBetweenUTMandLatLong.Hemisphere.Northern)
                {
                    checkBoxItemNorth.Checked = true;
                }
                else
                {
                    checkBoxItemSouth.Checked = true;
                }
                Class.Database.DatabaseUpdate.updateConfiguration("attenuationUseNorth", MyVibrationOptions.hemi == Class.Topograph.ConvertBetweenUTMandLatLong.Hemisphere.Northern ? 1 : 0);
                Class.Database.DatabaseUpdate.updateConfiguration("attenuationZone", MyVibrationOptions.Zone);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Unchecking North selects Southern, so this box alone decides the hemisphere. The choice
        /// is saved, and the map is refreshed with UpdateData(true, false) rather than a full
        /// startAll.
        /// </summary>
        void checkBoxItemNorth_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            try
            {
                if (checkBoxItemNorth.Checked == true)
                {
                    MyVibrationOptions.hemi = Class.Topograph.ConvertBetweenUTMandLatLong.Hemisphere.Northern;
                }
                else
                {
                    MyVibrationOptions.hemi = Class.Topograph.ConvertBetweenUTMandLatLong.Hemisphere.Southern;
                }
                Class.Database.DatabaseUpdate.updateConfiguration("attenuationUseNorth", MyVibrationOptions.hemi == Class.Topograph.ConvertBetweenUTMandLatLong.Hemisphere.Northern ? 1 : 0);
                MyVibrationOptions.Map.UpdateData(true, false);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Enter commits a UTM zone. The number is rounded to the nearest integer, so 12.6 becomes
        /// 13, and input outside 1 to 60 restores the current Zone. An accepted zone is saved and
        /// startAll(true, true) runs again.
        /// </summary>
        void textBoxZone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                double value;
                if (double.TryParse(textBoxZone.Text, out value))
                {
                    value = NumberComaDotChoose.DotComaSelection(textBoxZone.Text);
                    if (value <= 60 && value >= 1)
                    {
                        MyVibrationOptions.Zone = (int)Math.Round(value, 0);
                        textBoxZone.Text = MyVibrationOptions.Zone.ToString();
                        Class.Database.DatabaseUpdate.updateConfiguration("attenuationZone", MyVibrationOptions.Zone);
                        MyVibrationOptions.startAll(true, true);
                    }
                    else
                    {
                        textBoxZone.Text = MyVibrationOptions.Zone.ToString();
                    }
                }
                else
                {
                    textBoxZone.Text = MyVibrationOptions.Zone.ToString();
                }
            }
        }

        /// <summary>
        /// Same commit logic as textBoxZone_KeyDown, run when focus leaves. Text accepted on Enter
        /// stays valid, so leaving the box afterwards commits the same zone again and runs startAll
        /// again.
        /// </summary>
        void textBoxZone_LostFocus(object sender, EventArgs e)
        {
            double value;
            if (double.TryParse(textBoxZone.Text, out value))
            {
                value = NumberComaDotChoose.DotComaSelection(textBoxZone.Text);
                if (value <= 60 && value >= 1)
                {
                    MyVibrationOptions.Zone = (int)Math.Round(value, 0);
                    textBoxZone.Text = MyVibrationOptions.Zone.ToString();
                    Class.Database.DatabaseUpdate.updateConfiguration("attenuationZone", MyVibrationOptions.Zone);
                    MyVibrationOptions.startAll(true, true);
                }
                else
                {
                    textBoxZone.Text = MyVibrationOptions.Zone.ToString();
                }
            }
            else
            {
                textBoxZone.Text = MyVibrationOptions.Zone.ToString();
            }
        }

        /// <summary>
        /// No text is saved here; invalid input is reverted from Zone itself.
        /// </summary>
        void textBoxZone_MouseDown(object sender, MouseEventArgs e)
        {
            textBoxZone.SelectionLength = textBoxZone.Text.Length;
        }

        /// <summary>
        /// Raises the zone by one within 1 to 60. The pre-increment updates Zone before the text is
        /// written; the new zone is then saved and startAll runs.
        /// </summary>
        private void buttonItem67_Click(object sender, EventArgs e)
        {
            if (MyVibrationOptions.Zone + 1 <= 60)
            {
                textBoxZone.Text = (++MyVibrationOptions.Zone).ToString();
                Class.Database.DatabaseUpdate.updateConfiguration("attenuationZone", MyVibrationOptions.Zone);
                MyVibrationOptions.startAll(true, true);
            }
        }

        /// <summary>
        /// Lowers the zone by one, stopping at zone 1, with the same save and startAll steps.
        /// </summary>
        private void buttonItem68_Click(object sender, EventArgs e)
        {
            if (MyVibrationOptions.Zone - 1 >= 1)
            {
                textBoxZone.Text = (--MyVibrationOptions.Zone).ToString();
                Class.Database.DatabaseUpdate.updateConfiguration("attenuationZone", MyVibrationOptions.Zone);
                MyVibrationOptions.startAll(true, true);
            }
        }

        /// <summary>
        /// Commits the time window in milliseconds after stripping the " ms" suffix. Values from 1
        /// to 1000 are accepted and rounded, so 25.4 is stored as 25.
        /// </summary>
        void TextBoxTimeWindow_LostFocus(object sender, EventArgs e)
        {
            double value;
            if (double.TryParse(TextBoxTimeWindow.Text.Replace(" ms", ""), out value))
            {
                value = NumberComaDotChoose.DotComaSelection(TextBoxTimeWindow.Text.Replace(" ms", ""));
                if (value <= 1000 && value >= 1)
                {
                    MyVibrationOptions.timeWindow = Math.Round(value, 0);
                    TextBoxTimeWindow.Text = string.Format("{0:0}", value) + " ms";
                    // Recomputes the MIC for the new window with Histogram.getMic and keeps the
                    // result in MyVibrationOptions.ppv.
                    MyVibrationOptions.ppv = Histogram.getMic(this, MyVibrationOptions.timeWindow);
                    // In non-metric mode the mic value is multiplied by kiloToLibra and labelled "
                    // Lb"; otherwise it is shown as " Kg". Both are rounded to two decimals.
                    labelItemPPV.Text = "MIC = " + string.Format("{0:0.00}", Math.Round(MyVibrationOptions.ppv.mic * (!getConfiguration().IsMetric ? kiloToLibra : 1), 2)) + (getConfiguration().IsMetric ? " Kg" : " Lb");
                    // Clears Terrain.CenterOfBlast and sets calculateCenter before
                    // changeTimeWindow, so the old centre is not reused. Until a centre is stored
                    // again, calculateQScandinavia returns without touching its label.
                    Terrain.CenterOfBlast.Clear();
                    MyVibrationOptions.calculateCenter = true;
                    MyVibrationOptions.changeTimeWindow();
                }
                else
                {
                    TextBoxTimeWindow.Text = MyVibrationOptions.TimeWindowString;
                }
            }
            else
            {
                TextBoxTimeWindow.Text = MyVibrationOptions.TimeWindowString;
            }
        }

        /// <summary>
        /// Saves the displayed text for restoring after bad input and strips " ms" so only the
        /// number is edited.
        /// </summary>
        void TextBoxTimeWindow_MouseDown(object sender, MouseEventArgs e)
        {
            MyVibrationOptions.TimeWindowString = TextBoxTimeWindow.Text;
            TextBoxTimeWindow.Text = TextBoxTimeWindow.Text.Replace(" ms", "");
            TextBoxTimeWindow.SelectionLength = TextBoxTimeWindow.Text.Length;
        }

        /// <summary>
        /// Raises the window by 1 ms up to 1000. It repeats the MIC, centre and changeTimeWindow
        /// steps of the LostFocus handler, so the change has the same effect on every path.
        /// </summary>
        private void buttonItem69_Click(object sender, EventArgs e)
        {
            if (MyVibrationOptions.timeWindow + 1 <= 1000)
            {
                // The pre-increment has already changed timeWindow; Math.Round only removes a
                // fraction left from an earlier value.
                MyVibrationOptions.timeWindow = Math.Round(++MyVibrationOptions.timeWindow, 0);
                TextBoxTimeWindow.Text = string.Format("{0:0}", MyVibrationOptions.timeWindow) + " ms";
                MyVibrationOptions.ppv = Histogram.getMic(this, MyVibrationOptions.timeWindow);
                labelItemPPV.Text = "MIC = " + string.Format("{0:0.00}", Math.Round(MyVibrationOptions.ppv.mic * (!getConfiguration().IsMetric ? kiloToLibra : 1), 2)) + (getConfiguration().IsMetric ? " Kg" : " Lb");
                Terrain.CenterOfBlast.Clear();
                MyVibrationOptions.calculateCenter = true;
                MyVibrationOptions.changeTimeWindow();
            }
        }

        /// <summary>
        /// Returns the MIC label written by the time-window handlers so that code outside this form
        /// can reach it.
        /// </summary>
        public DevComponents.DotNetBar.LabelItem getLabelMicCharge()
        {
            return labelItemPPV;
        }

        /// <summary>
        /// Lowers the window by 1 ms down to 1, with the same follow-up steps as
        /// buttonItem69_Click.
        /// </summary>
        private void buttonItem70_Click(object sender, EventArgs e)
        {
            if (MyVibrationOptions.timeWindow - 1 >= 1)
            {
                MyVibrationOptions.timeWindow = Math.Round(--MyVibrationOptions.timeWindow, 0);
                TextBoxTimeWindow.Text = string.Format("{0:0}", MyVibrationOptions.timeWindow) + " ms";
                MyVibrationOptions.ppv = Histogram.getMic(this, MyVibrationOptions.timeWindow);
                labelItemPPV.Text = "MIC = " + string.Format("{0:0.00}", Math.Round(MyVibrationOptions.ppv.mic * (!getConfiguration().IsMetric ? kiloToLibra : 1), 2)) + (getConfiguration().IsMetric ? " Kg" : " Lb");
                Terrain.CenterOfBlast.Clear();
                MyVibrationOptions.calculateCenter = true;
                MyVibrationOptions.changeTimeWindow();
            }
        }

        private void timerUpdateMap_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the shown interval text for restoring, then strips the unit suffix: " yd" when the
        /// configuration is not metric, " m" otherwise.
        /// </summary>
        void textBoxItemInterval_MouseDown(object sender, MouseEventArgs e)
        {
            MyVibrationOptions.StepIsolinesString = textBoxItemInterval.Text;
            textBoxItemInterval.Text = textBoxItemInterval.Text.Replace(!getConfiguration().IsMetric ? " yd" : " m", "");
            textBoxItemInterval.SelectionLength = textBoxItemInterval.Text.Length;
        }

        /// <summary>
        /// Commits the isoline interval typed in display units; values from 1 to 1000 are accepted.
        /// In non-metric mode the value is divided by 1.094 before rounding, so 110 yd is stored as
        /// 101 (110 / 1.094 ≈ 100.55). The box then shows the typed value rather than the stored
        /// one converted back, and predictionPPV(false, false) is called.
        /// </summary>
        void textBoxItemInterval_LostFocus(object sender, EventArgs e)
        {
            double value;
            if (double.TryParse(textBoxItemInterval.Text.Replace(!getConfiguration().IsMetric ? " yd" : " m", ""), out value))
            {
                value = NumberComaDotChoose.DotComaSelection(textBoxItemInterval.Text.Replace(!getConfiguration().IsMetric ? " yd" : " m", ""));
                if (value <= 1000 && value >= 1)
                {
                    MyVibrationOptions.StepIsolines = Math.Round((value / (!getConfiguration().IsMetric ? 1.094 : 1)), 0);
                    textBoxItemInterval.Text = string.Format("{0:0}", value) + (!getConfiguration().IsMetric ? " yd" : " m");
                    MyVibrationOptions.predictionPPV(false, false);
                }
                else
                {
                    textBoxItemInterval.Text = MyVibrationOptions.StepIsolinesString;
                }
            }
            else
            {
                textBoxItemInterval.Text = MyVibrationOptions.StepIsolinesString;
            }
        }

        /// <summary>
        /// Enter-key version of textBoxItemInterval_LostFocus, with the same range and conversion.
        /// </summary>
        void textBoxItemInterval_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                double value;
                if (double.TryParse(textBoxItemInterval.Text.Replace(!getConfiguration().IsMetric ? " yd" : " m", ""), out value))
                {
                    value = NumberComaDotChoose.DotComaSelection(textBoxItemInterval.Text.Replace(!getConfiguration().IsMetric ? " yd" : " m", ""));
                    if (value <= 1000 && value >= 1)
                    {
                        MyVibrationOptions.StepIsolines = Math.Round((value / (!getConfiguration().IsMetric ? 1.094 : 1)), 0);
                        textBoxItemInterval.Text = string.Format("{0:0}", value) + (!getConfiguration().IsMetric ? " yd" : " m");
                        MyVibrationOptions.predictionPPV(false, false);
                    }
                    else
                    {
                        textBoxItemInterval.Text = MyVibrationOptions.StepIsolinesString;
                    }
                }
                else
                {
                    textBoxItemInterval.Text = MyVibrationOptions.StepIsolinesString;
                }
            }
        }

        /// <summary>
        /// Steps the stored interval by 10 once it is at least 10, up to 1000, and by 1 below 10.
        /// So 9 goes to 10, 10 to 20, and 995 stays at 995. The limit applies to the stored value;
        /// the text shows that value times 1.094 when not metric.
        /// </summary>
        private void buttonItem60_Click(object sender, EventArgs e)
        {
            if (MyVibrationOptions.StepIsolines >= 10)
            {
                if ((MyVibrationOptions.StepIsolines + 10) <= 1000)
                {
                    MyVibrationOptions.StepIsolines += 10;
                    MyVibrationOptions.predictionPPV(false, false);
                    textBoxItemInterval.Text = string.Format("{0:0}", MyVibrationOptions.StepIsolines * (!getConfiguration().IsMetric ? 1.094 : 1)) + (!getConfiguration().IsMetric ? " yd" : " m");
                }
            }
            else
            {
                MyVibrationOptions.StepIsolines += 1;
                MyVibrationOptions.predictionPPV(false, false);
                textBoxItemInterval.Text = string.Format("{0:0}", MyVibrationOptions.StepIsolines * (!getConfiguration().IsMetric ? 1.094 : 1)) + (!getConfiguration().IsMetric ? " yd" : " m");
            }
        }

        /// <summary>
        /// Steps down by 10 while the result stays at least 1, otherwise by 1, never going below 1.
        /// So 15 goes to 5, 5 to 4, and 1 stays at 1.
        /// </summary>
        private void buttonItem61_Click(object sender, EventArgs e)
        {
            if ((MyVibrationOptions.StepIsolines - 10) >= 1)
            {
                MyVibrationOptions.StepIsolines -= 10;
                MyVibrationOptions.predictionPPV(false, false);
                textBoxItemInterval.Text = string.Format("{0:0}", MyVibrationOptions.StepIsolines * (!getConfiguration().IsMetric ? 1.094 : 1)) + (!getConfiguration().IsMetric ? " yd" : " m");
            }
            else if ((MyVibrationOptions.StepIsolines - 1) >= 1)
            {
                MyVibrationOptions.StepIsolines -= 1;
                MyVibrationOptions.predictionPPV(false, false);
                textBoxItemInterval.Text = string.Format("{0:0}", MyVibrationOptions.StepIsolines * (!getConfiguration().IsMetric ? 1.094 : 1)) + (!getConfiguration().IsMetric ? " yd" : " m");
            }
        }

        /// <summary>
        /// Estimates a charge Q from the structure nearest the blast centre. It returns early when
        /// Terrain.CenterOfBlast is empty and keeps only structures within 5000 coordinate units of
        /// the first two centre values. It then computes Q = Ppv² / K² × distance^1.5 with
        /// scandinaviaKValue as K. For Ppv 10, K 100 and distance 400 this gives 100 / 10000 × 8000
        /// = 80, shown as "Q = 80.0".
        /// </summary>
        public void calculateQScandinavia()
        {
            try
            {
                if (Terrain.CenterOfBlast.Count == 0)
                {
                    return;
                }

                List<Structure> structures = DatabaseExtraction.getAllStructures(this);
                // Distances are taken in float through Vector2, with CenterOfBlast[0] and [1] as X
                // and Y.
                structures = structures.Where(x => Vector2.Distance(new Vector2((float)x.X, (float)x.Y), new Vector2((float)Terrain.CenterOfBlast[0], (float)Terrain.CenterOfBlast[1])) < 5000).ToList();
                if (structures.Count > 0)
                {
                    // Distances are computed again here and sorted ascending so First() picks the
                    // nearest structure. OrderBy is stable, so ties keep their list order.
                    var firstElemt = structures.Select(x => new { x = x, dist = (float)Vector2.Distance(new Vector2((float)x.X, (float)x.Y), new Vector2((float)Terrain.CenterOfBlast[0], (float)Terrain.CenterOfBlast[1])) }).OrderBy(x => x.dist).First();
                    labelItemKValue.Text = "Q = " + string.Format("{0:0.0}", firstElemt.x.Ppv * firstElemt.x.Ppv / (scandinaviaKValue * scandinaviaKValue) * Math.Pow(firstElemt.dist, 3.0 / 2.0));
                }
                else
                {
                    // With no structure in range, or on any exception, the label shows the
                    // placeholder "Q = -kg".
                    labelItemKValue.Text = "Q = -kg";
                }
            }
            catch (Exception)
            {
                labelItemKValue.Text = "Q = -kg";
            }
        }

        /// <summary>
        /// Enter commits the K value. Spaces are stripped, and the number must be from 10 to 1000;
        /// it is rounded to one decimal. On success the text gets a trailing space, which the
        /// Replace removes again before the next parse. On rejection the current ScandinaviaKValue
        /// is shown without that space.
        /// </summary>
        void textBoxItemKValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                double value;
                if (double.TryParse(textBoxItemKValue.Text.Replace(" ", ""), out value))
                {
                    value = NumberComaDotChoose.DotComaSelection(textBoxItemKValue.Text.Replace(" ", ""));
                    if (value <= 1000 && value >= 10)
                    {
                        ScandinaviaKValue = Math.Round(value, 1);
                        textBoxItemKValue.Text = string.Format("{0:0.0}", ScandinaviaKValue) + " ";
                    }
                    else
                    {
                        textBoxItemKValue.Text = string.Format("{0:0.0}", ScandinaviaKValue);
                    }
                }
                else
                {
                    textBoxItemKValue.Text = string.Format("{0:0.0}", ScandinaviaKValue);
                }
            }
        }

        /// <summary>
        /// LostFocus version of the Enter handler, with the same range and rounding.
        /// </summary>
        void textBoxItemKValue_LostFocus(object sender, EventArgs e)
        {
            double value;
            if (double.TryParse(textBoxItemKValue.Text.Replace(" ", ""), out value))
            {
                value = NumberComaDotChoose.DotComaSelection(textBoxItemKValue.Text.Replace(" ", ""));
                if (value <= 1000 && value >= 10)
                {
                    ScandinaviaKValue = Math.Round(value, 1);
                    textBoxItemKValue.Text = string.Format("{0:0.0}", ScandinaviaKValue) + " ";
                }
                else
                {
                    textBoxItemKValue.Text = string.Format("{0:0.0}", ScandinaviaKValue);
                }
            }
            else
            {
                textBoxItemKValue.Text = string.Format("{0:0.0}", ScandinaviaKValue);
            }
        }

        /// <summary>
        /// Only selects text; invalid input is reverted from ScandinaviaKValue, not from saved
        /// text.
        /// </summary>
        void textBoxItemKValue_MouseDown(object sender, MouseEventArgs e)
        {
            textBoxItemKValue.SelectionLength = textBoxItemKValue.Text.Length;
        }

        /// <summary>
        /// Raises K by 1 while staying at or below 1000. A fractional part is kept, so 12.5 becomes
        /// 13.5.
        /// </summary>
        private void buttonItem41_Click(object sender, EventArgs e)
        {
            if (ScandinaviaKValue + 1 <= 1000)
            {
                ScandinaviaKValue++;
                textBoxItemKValue.Text = string.Format("{0:0.0}", ScandinaviaKValue) + " ";
            }
        }

        /// <summary>
        /// Lowers K by 1 while staying at or above 10.
        /// </summary>
        private void buttonItem42_Click(object sender, EventArgs e)
        {
            if (ScandinaviaKValue - 1 >= 10)
            {
                ScandinaviaKValue--;
                textBoxItemKValue.Text = string.Format("{0:0.0}", ScandinaviaKValue) + " ";
            }
        }

        private void buttonItemSaveAttenuationLaw_Click(object sender, EventArgs e)
        {
            try
            {
                addAttenuation newCompany = new addAttenuation(this, new PpvClass() { Name = "", K = Convert.ToDouble(k2.Text), Alpha = Convert.ToDouble(alfa2.Text), Beta = Convert.ToDouble(beta2.Text) });
                newCompany.ShowDialog(this);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same as the save button, but opens addAttenuationEdit with the current parameters.
        /// </summary>
        private void buttonItemUpdateAttenuationLaw_Click(object sender, EventArgs e)
        {
            try
            {
                addAttenuationEdit newCompany = new addAttenuationEdit(this, new PpvClass() { Name = "", K = Convert.ToDouble(k2.Text), Alpha = Convert.ToDouble(alfa2.Text), Beta = Convert.ToDouble(beta2.Text) });
                newCompany.ShowDialog(this);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Finds the law whose Name matches the combo text and shows K with no decimals and alpha
        /// and beta with three. It then calls updateMyppv and changeAttenuationLaw, and last saves
        /// the selected name. If no law matches, First throws and the empty catch leaves the labels
        /// and the saved selection unchanged.
        /// </summary>
        private void comboBoxItemAttenuationLaw_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var Law = Class.Database.DatabaseExtraction.getAttenuationLaws(this).First(x => x.Name == comboBoxItemAttenuationLaw.Text);
                labelItemAttenuationK.Text = string.Format("{0:0}", Law.K);
                labelItemAttenuationAlfa.Text = string.Format("{0:0.000}", Law.Alpha);
                labelItemAttenuationBeta.Text = string.Format("{0:0.000}", Law.Beta);
                MyVibrationOptions.updateMyppv();
                MyVibrationOptions.changeAttenuationLaw();
                Class.Database.DatabaseUpdate.updateAttenuationLawSelected(Law.Name);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Traz a lei de atenuação selecionada
        /// </summary>
        /// <returns>Parametro da lei de atenuação</returns>
        public PpvClass getSelectedAttenuationLawParameters()
        {
            try
            {
                // The name must match the combo text exactly, case included.
                return Class.Database.DatabaseExtraction.getAttenuationLaws(this).First(x => x.Name == comboBoxItemAttenuationLaw.Text);
            }
            catch (Exception)
            {
                // Any failure, including no law named as the combo text, returns this built-in
                // "Best Fit" law instead of throwing.
                return new PpvClass() { Alpha = 0.8, Beta = -1.6, K = 1140, Name = "Best Fit" };
            }
        }

        /// <summary>
        /// trouxe o valor do checkbox buttonItemAddStructure
        /// </summary>
        /// <returns>resposta do checkBox</returns>
        public bool addStructure()
        {
            return buttonItemAddStructure.Checked;
        }

        /// <summary>
        /// trouxe o valor do checkbox checkBoxItemPPVPrediction
        /// </summary>
        /// <returns>resposta do checkBox</returns>
        public bool ppvPrediction()
        {
            return checkBoxItemPPVPrediction.Checked;
        }
    }
}
