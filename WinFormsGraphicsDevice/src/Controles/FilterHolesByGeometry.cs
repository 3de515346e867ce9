/*
 * Selects boreholes in the terrain whose length, subdrilling, stemming, diameter and inclination
 * fall inside user-set ranges. The constructor switches to feet and inches when the configuration
 * is not metric, fills the range boxes from the current boreholes' extremes, and starts the first
 * filter pass. Every range edit or checkbox change calls prepareAll, which runs calculate on a
 * BackgroundWorker. A change made while a pass is running sets repeat, so one more pass follows
 * when the current one completes. calculate clears every Selected flag, then sets it on each
 * borehole that passes all enabled checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;


namespace WinFormsGraphicsDevice.Controles
{
    public partial class FilterHolesByGeometry : Form
    {
        Main Main;
        /// <summary>
        /// Stays false while InitializeComponent and the constructor assign values, so the
        /// ValueChanged and CheckedChanged events they raise reach prepareAll and return without
        /// starting a pass.
        /// </summary>
        Boolean isValid;
        /// <summary>
        /// Kept at 1.0 for metric, so multiplying and dividing by it change nothing. The boxes show
        /// display units, and calculate divides to get back to meters: a 10 m hole shows as 32.81
        /// ft, and 32.81 / 3.281 gives 10 again.
        /// </summary>
        double meterToFeet = 1.0;
        /// <summary>
        /// Applied after Diameter * 1000. For example, Diameter 0.1 gives 100 mm, which shows as
        /// about 3.94 in.
        /// </summary>
        double mmToIn = 1.0;
        /// <summary>
        /// Set when a change arrives during a running pass, so the completion handler starts
        /// exactly one more pass instead of queueing one per change.
        /// </summary>
        Boolean repeat = false;
        System.ComponentModel.BackgroundWorker background;
        public FilterHolesByGeometry(Main Main)
        {
            this.Main = Main;
            InitializeComponent();

            // Any failure reading the configuration or terrain is swallowed, leaving the designer
            // defaults in place; filtering is still enabled afterwards.
            try
            {
                if (!Main.getConfiguration().IsMetric)
                {
                    meterToFeet = 3.281;
                    mmToIn = 0.0393701;
                    checkBoxLength.Text = checkBoxLength.Text.Replace("(m)", "(ft)");
                    checkBoxSubdrilling.Text = checkBoxSubdrilling.Text.Replace("(m)", "(ft)");
                    checkBoxStemming.Text = checkBoxStemming.Text.Replace("(m)", "(ft)");
                    checkBoxDiameter.Text = checkBoxDiameter.Text.Replace("(mm)", "(in)");
                    minDiameter.DisplayFormat = "0.0";
                    maxDiameter.DisplayFormat = "0.0";
                }

                // Min and Max throw on an empty list, so the seeding is skipped when there are no
                // boreholes.
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    List<Borehole> bhList = Main.getTerrain().BoreholesList;

                    // Min is assigned before max. If the new minimum exceeds the old maximum, the
                    // ValueChanged handler first raises max to match, and the next line then sets
                    // the real maximum.
                    minLength.Value = bhList.Min(p => p.realLength()) * meterToFeet;
                    maxLength.Value = bhList.Max(p => p.realLength()) * meterToFeet;

                    minSubdrilling.Value = bhList.Min(p => p.Subdrilling) * meterToFeet;
                    maxSubdrilling.Value = bhList.Max(p => p.Subdrilling) * meterToFeet;

                    minStemming.Value = bhList.Min(p => p.Stemming) * meterToFeet;
                    maxStemming.Value = bhList.Max(p => p.Stemming) * meterToFeet;

                    minDiameter.Value = bhList.Min(p => p.Diameter * 1000) * mmToIn;
                    maxDiameter.Value = bhList.Max(p => p.Diameter * 1000) * mmToIn;
                }
                
            }
            catch
            {
            }


            // Enabled only after every value is seeded, so the first pass sees the final ranges.
            isValid = true;
            prepareAll();
        }

        private void prepareAll()
        {
            try
            {
                if (!isValid)
                {
                    return;
                }

                // The worker is created once and its handlers are attached once, so events are not
                // subscribed twice on later calls.
                if (background == null)
                {
                    background = new System.ComponentModel.BackgroundWorker();
                    background.DoWork += Background_DoWork;
                    background.RunWorkerCompleted += Background_RunWorkerCompleted;
                }

                // RunWorkerAsync cannot be called while the worker is busy, so the request is
                // recorded in repeat instead.
                if (background.IsBusy)
                {
                    repeat = true;
                }
                else
                {
                    repeat = false;
                    circularProgress1.Visible = true;
                    circularProgress1.IsRunning = true;
                    background.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs on the UI thread. A pending repeat starts another pass and leaves the spinner
        /// running; the spinner is hidden only after a pass ends with no request waiting.
        /// </summary>
        private void Background_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (repeat)
            {
                if (!background.IsBusy)
                {
                    repeat = false;
                    background.RunWorkerAsync();
                }
            }
            else
            {
                circularProgress1.Visible = false;
                circularProgress1.IsRunning = false;
            }
        }
        private void Background_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            calculate();
        }

        private void calculate()
        {
            // All flags are cleared first, so a borehole selected by an earlier pass loses its
            // selection if it now fails.
            List<Borehole> bhList = this.Main.getTerrain().BoreholesList;
            foreach (Borehole bh in bhList)
            {
                bh.Selected = false;
            }
            foreach (Borehole bh in bhList)
            {
                // Each flag starts true, so a filter whose checkbox is unchecked never rejects a
                // borehole.
                Boolean isValid_length = true;
                Boolean isValid_subdrilling = true;
                Boolean isValid_stemming = true;
                Boolean isValid_diameter = true;
                Boolean isValid_inclination = true;

                if (checkBoxLength.Checked)
                {
                    double length = bh.realLength();
                    // Both bounds are inclusive. The box values are divided back into meters
                    // before comparing.
                    if (!(length >= minLength.Value / meterToFeet && length <= maxLength.Value / meterToFeet))
                    {
                        isValid_length = false;
                    }
                }

                // Each later check runs only if the check before it passed. After a failure the
                // remaining flags stay true, but the final test still fails on the earlier false.
                if (checkBoxSubdrilling.Checked && isValid_length)
                {
                    float subdrilling = bh.Subdrilling;
                    if (!(subdrilling >= minSubdrilling.Value / meterToFeet && subdrilling <= maxSubdrilling.Value / meterToFeet))
                    {
                        isValid_subdrilling = false;
                    }
                }

                if (checkBoxStemming.Checked && isValid_subdrilling)
                {
                    float stemming = bh.Stemming;
                    if (!(stemming >= minStemming.Value / meterToFeet && stemming <= maxStemming.Value / meterToFeet))
                    {
                        isValid_stemming = false;
                    }
                }

                if (checkBoxDiameter.Checked && isValid_stemming)
                {
                    float diameter = bh.Diameter * 1000;
                    if (!(diameter >= minDiameter.Value / mmToIn && diameter <= maxDiameter.Value / mmToIn))
                    {
                        isValid_diameter = false;
                    }
                }

                if (checkBoxInclination.Checked && isValid_diameter)
                {
                    float angle = bh.Angle;
                    // Compared directly with no unit conversion; the boxes limit inclination to
                    // 0–89.
                    if (!(angle >= minInclination.Value && angle <= maxInclination.Value))
                    {
                        isValid_inclination = false;
                    }
                }

                if (isValid_length && isValid_subdrilling && isValid_stemming && isValid_diameter && isValid_inclination)
                {
                    bh.Selected = true;
                }
            }
        }



        /// <summary>
        /// One handler serves all ten range boxes and keeps each pair in order by dragging the
        /// partner value: setting min length to 25 with max at 20 raises max to 25. That assignment
        /// raises ValueChanged again with the partner as sender; the inner call finds the pair
        /// consistent and only calls prepareAll. The outer prepareAll then may find the worker busy
        /// and set repeat.
        /// </summary>
        private void maxLength_ValueChanged(object sender, EventArgs e)
        {
            if ((DevComponents.Editors.DoubleInput)sender == minLength)
            {
                if (maxLength.Value < minLength.Value)
                {
                    
                    maxLength.Value = minLength.Value;
                }
            }

            if ((DevComponents.Editors.DoubleInput)sender == maxLength)
            {

                if (minLength.Value > maxLength.Value)
                {
                    minLength.Value = maxLength.Value;
                }
            }
            if ((DevComponents.Editors.DoubleInput)sender == minStemming)
            {
                if (maxStemming.Value < minStemming.Value)
                {
                    maxStemming.Value = minStemming.Value;
                }
            }

            if ((DevComponents.Editors.DoubleInput)sender == maxStemming)
            {
                if (minStemming.Value > maxStemming.Value)
                {
                    minStemming.Value = maxStemming.Value;
                }
            }

            if ((DevComponents.Editors.DoubleInput)sender == minSubdrilling)
            {
                if (maxSubdrilling.Value < minSubdrilling.Value)
                {
                    maxSubdrilling.Value = minSubdrilling.Value;
                }
            }

            if ((DevComponents.Editors.DoubleInput)sender == maxSubdrilling)
            {

                if (minSubdrilling.Value > maxSubdrilling.Value)
                {
                    minSubdrilling.Value = maxSubdrilling.Value;
                }
            }


            if ((DevComponents.Editors.DoubleInput)sender == minDiameter)
            {
                if (maxDiameter.Value < minDiameter.Value)
                {
                    maxDiameter.Value = minDiameter.Value;
                }
            }

            if ((DevComponents.Editors.DoubleInput)sender == maxDiameter)
            {
                if (minDiameter.Value > maxDiameter.Value)
                {
                    minDiameter.Value = maxDiameter.Value;
                }
            }

            if ((DevComponents.Editors.DoubleInput)sender == minInclination)
            {
                if (maxInclination.Value < minInclination.Value)
                {
                    maxInclination.Value = minInclination.Value;
                }
            }

            if ((DevComponents.Editors.DoubleInput)sender == maxInclination)
            {
                if (minInclination.Value > maxInclination.Value)
                {
                    minInclination.Value = maxInclination.Value;
                }
            }


            prepareAll();
        }

        /// <summary>
        /// One handler serves all five checkboxes. It re-syncs every pair's Enabled state from its
        /// checkbox rather than only the sender's pair, then reruns the filter.
        /// </summary>
        private void checkBoxLength_CheckedChanged(object sender, EventArgs e)
        {
            minLength.Enabled = checkBoxLength.Checked;
            maxLength.Enabled = checkBoxLength.Checked;
            minStemming.Enabled = checkBoxStemming.Checked;
            maxStemming.Enabled = checkBoxStemming.Checked;
            minSubdrilling.Enabled = checkBoxSubdrilling.Checked;
            maxSubdrilling.Enabled = checkBoxSubdrilling.Checked;
            minDiameter.Enabled = checkBoxDiameter.Checked;
            maxDiameter.Enabled = checkBoxDiameter.Checked;
            minInclination.Enabled = checkBoxInclination.Checked;
            maxInclination.Enabled = checkBoxInclination.Checked;
            prepareAll();
        }

        /// <summary>
        /// Only closes the window; the last filter pass has already set the selection.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
