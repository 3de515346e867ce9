/*
 * Part of the MWDView form that works on MWD parameter values gathered from the boreholes returned
 * by getValidHoles. GetHistogramData turns a value list into labelled bin counts. It can add
 * open-ended buckets below and above user-set excess thresholds, and most histogram controls just
 * re-run updateHistogram when they change. Selecting a parameter rebuilds the shared
 * DetailedValuesGeral list and resets outlier and selection flags before the histogram is redrawn.
 * The outlier button flags, for every parameter, values outside mean plus or minus a scale times
 * the standard deviation, overwrites each flagged value in place from nearby unflagged ones, then
 * refreshes hole textures and the view. Other handlers step through numbered boreholes with MWD
 * data, keep MwdSelected and the hole number input in step, and pass plane-drawing settings to the
 * shared PlanesCalculation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Calvobex.GoogleMap.WinForms;
using TellaRio;
using DotSpatial.Projections;
using System.Threading;
using Newtonsoft.Json;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using DevComponents.DotNetBar.Charts;
using Microsoft.Xna.Framework.Graphics;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.Charts.Style;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    public partial class MWDView : Form
    {
        /// <summary>
        /// Returns one (label, count) pair per bin in ascending order, with an optional leading
        /// count below the negative excess threshold and a trailing count at or above the excess
        /// threshold; each enabled excess bucket uses up one of the requested bins. data must be
        /// non-empty, since Max and Min throw on an empty sequence. A positive interval overrides
        /// bins and fixes the bin width instead.
        /// </summary>
        public List<Tuple<string, double>> GetHistogramData(List<double> data, int bins, double interval = 0)
        {
            List<Tuple<string, double>> histogramValues = new List<Tuple<string, double>>();

            double maxValue = data.Max();
            double minValue = data.Min();
            int countDataExcess = 0;

            // if excess limits are desired, the maxValue or minValue changes them appropriately to the value of the checkbox that was
            // switched on. If both checkboxes are switched on and they cross each other, return zero values.
            if (checkBoxExcess.Checked || checkBoxNegativeExcess.Checked)
            {
                // With both thresholds on and the lower one at or above the upper, no range is
                // left to bin, so an empty list is returned.
                if (checkBoxExcess.Checked && checkBoxNegativeExcess.Checked && doubleInputNegativeExcess.Value >= doubleInputExcess.Value) 
                {
                    return histogramValues;
                }
                if (checkBoxNegativeExcess.Checked) 
                {
                    // The leading bucket counts values strictly below the lower threshold; those
                    // values are then dropped from data and the binned range starts at the
                    // threshold.
                    histogramValues.Add(new Tuple<string, double>("... -" + string.Format("{0:0.00}", doubleInputNegativeExcess.Value), data.Where(x => x < doubleInputNegativeExcess.Value).Count()));
                    data = data.Where(x => x >= doubleInputNegativeExcess.Value).ToList();
                    bins--;
                    minValue = doubleInputNegativeExcess.Value;
                }
                if (checkBoxExcess.Checked)
                {
                    // Counted after the lower filter has run, so this is the number of values at
                    // or above the upper threshold; its tuple is appended after the regular bins.
                    countDataExcess = data.Where(x => x >= doubleInputExcess.Value).Count();
                    data = data.Where(x => x < doubleInputExcess.Value).ToList();
                    bins--;
                    maxValue = doubleInputExcess.Value;

                }
            }

            //interval e a largura da coluna
            double step = (maxValue - minValue) / bins;
            // With a fixed width the bin count is rounded up so the last bin reaches maxValue,
            // e.g. range 0 to 10 with interval 3 gives ceil(3.33) = 4 bins: 0-3, 3-6, 6-9, 9-12.
            if (interval > 0)
            {
                step = interval;
                bins = (int)Math.Ceiling((maxValue - minValue) / step);
            }

            for (int i = 0; i < bins; i++)
            {
                // Bins are half-open [low, high) except the last, whose upper bound is pushed up
                // by 1 so maxValue itself is counted; e.g. min 0, max 10 and 5 bins give step 2,
                // and the last bin counts 8 <= x < 11. Labels still show the unextended bounds.
                var maxRange = minValue + (i + 1) * step + ((i == bins - 1) ? (1) : 0);
                histogramValues.Add(new Tuple<string, double>(string.Format("{0:0.00}", minValue + i * step) + "-" + string.Format("{0:0.00}", minValue + (i + 1) * step), data.Where(x => x >= minValue + i * step && x < maxRange).Count()));
            }

            if (checkBoxExcess.Checked)
            {
                histogramValues.Add(new Tuple<string, double>(string.Format("{0:0.00}", doubleInputExcess.Value) + "- ...", countDataExcess));
            }


            return histogramValues;
        }

        /// <summary>
        /// Rebuilds the shared ParameterAndValuesGeral and DetailedValuesGeral fields from each
        /// valid hole's parameter with the chosen name. The detail objects are the holes' own
        /// instances, so clearing IsOutlier and Selected here changes them on the boreholes too.
        /// The histogram is then built from their current Value, not OriginalValue.
        /// </summary>
        private void comboBoxParameters3_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<Borehole> validHoles = getValidHoles();


            ParameterAndValuesGeral = new List<ParameterAndValues>();
            DetailedValuesGeral = new List<DetailedParameterAndValues>();

            validHoles.ForEach(x => { ParameterAndValuesGeral.AddRange(x.ListGarvobexParameters); });


            ParameterAndValuesGeral = ParameterAndValuesGeral.Where(x => x.Name == comboBoxParameters3.SelectedItem.ToString()).ToList();
            if (ParameterAndValuesGeral.Count() > 0)
            {
                foreach (ParameterAndValues paramAndValue in ParameterAndValuesGeral)
                {
                    foreach (var detailValue in paramAndValue.DetailedParameterAndValues)
                    {
                        detailValue.IsOutlier = false;
                        detailValue.Selected = false;
                        DetailedValuesGeral.Add(detailValue);
                    }
                }
            }


            updateHistogram(DetailedValuesGeral.Select(x => x.Value).ToList());
        }

        private void histogramSeriesWidth_CheckedChanged(object sender, EventArgs e)
        {
            // The width input can be edited only while width mode is checked.
            seriesWidth.Enabled = histogramSeriesWidth.Checked;
            if (histogramSeriesWidth.Checked)
            {
                // The minimum width is one fiftieth of the yValues range, e.g. values from 0 to
                // 100 give 2. The current value is raised first so it is not below the new
                // MinValue when that is set.
                double maxValue = yValues.Max();
                double minValue = yValues.Min();
                double minWidthValue = (maxValue - minValue) / 50;
                if (seriesWidth.Value < minWidthValue)
                {
                    seriesWidth.Value = minWidthValue;
                }
                seriesWidth.MinValue = minWidthValue;
            }

            updateHistogram();
        }

        private void histogramNumberOfBins_CheckedChanged(object sender, EventArgs e)
        {
            numberOfBins.Enabled = histogramNumberOfBins.Checked;
            updateHistogram();
        }

        private void seriesWidth_ValueChanged(object sender, EventArgs e)
        {
            updateHistogram();
        }

        private void numberOfBins_ValueChanged(object sender, EventArgs e)
        {
            updateHistogram();
        }

        private void checkBoxExcess_CheckedChanged(object sender, EventArgs e)
        {
            // Each threshold input can be edited only while its checkbox is on; GetHistogramData
            // reads both checkboxes on every update.
            doubleInputExcess.Enabled = checkBoxExcess.Checked;
            updateHistogram();
        }

        private void checkBoxNegativeExcess_CheckedChanged(object sender, EventArgs e)
        {
            doubleInputNegativeExcess.Enabled = checkBoxNegativeExcess.Checked;
            updateHistogram();
        }

        private void doubleInputExcess_ValueChanged(object sender, EventArgs e)
        {
            updateHistogram();
        }

        private void doubleInputNegativeExcess_ValueChanged(object sender, EventArgs e)
        {
            updateHistogram();
        }

        private void button10_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// For each parameter listed in comboBoxParameters, gathers its detail values across the
        /// valid holes, flags values outside mean plus or minus scale times stdev, and replaces
        /// each flagged Value in place from nearby unflagged values. Statistics come from
        /// OriginalValue, while flagging and replacement use Value. The objects are the boreholes'
        /// own, so the changes persist there.
        /// </summary>
        private void buttonEliminateAllOutliers_Click(object sender, EventArgs e)
        {
            // Nothing to process when no parameter names are loaded.
            if (comboBoxParameters.Items.Count == 0)
            {
                return;
            }
            List<Borehole> validHoles = getValidHoles();
            CircularProgress(true);

            System.Threading.Thread.Sleep(100);
            for (int k = 0; k < comboBoxParameters.Items.Count; k++)
            {
                var parameterName = comboBoxParameters.Items[k].ToString();
                List<ParameterAndValues> allParameters = new List<ParameterAndValues>();

                // This local list shadows the DetailedValuesGeral field for the rest of the loop
                // body; only the maxLength line reads the field, through this.
                List<DetailedParameterAndValues> DetailedValuesGeral = new List<DetailedParameterAndValues>();


                validHoles.ForEach(x => { allParameters.AddRange(x.ListGarvobexParameters); });


                allParameters = allParameters.Where(x => x.Name == parameterName).ToList();
                if (allParameters.Count() > 0)
                {
                    foreach (ParameterAndValues paramAndValue in allParameters)
                    {
                        foreach (var detailValue in paramAndValue.DetailedParameterAndValues)
                        {
                            detailValue.IsOutlier = false;
                            detailValue.Selected = false;
                            // Each value is tagged with its hole's HoleGlobalId. The list holds
                            // the holes' values back to back in valid-hole order, so the
                            // neighbours used below can come from an adjacent hole at a boundary.
                            detailValue.HoleGlobalId = paramAndValue.HoleGlobalId;
                            DetailedValuesGeral.Add(detailValue);
                        }
                    }
                }

                if (DetailedValuesGeral.Count > 0)
                {
                    // alglib.samplemoments gives the mean and variance of the original values; the
                    // standard deviation is the square root of the variance.
                    alglib.samplemoments(DetailedValuesGeral.Select(x => x.OriginalValue).ToArray(), out double mean, out double variance, out double skewness, out double kurtosis);
                    var stdev = Math.Pow(variance, 0.5);
                    var limit = 1.5;
                    // Scale index 1 uses 2.2, index 2 uses 3, and any other index keeps 1.5. E.g.
                    // mean 10, stdev 2 and scale 1.5 give limits 7 to 13.
                    switch (comboBoxScale.SelectedIndex)
                    {

                        case 1:
                            limit = 2.2;
                            break;
                        case 2:
                            limit = 3;
                            break;
                    }
                    // These fields and the lower and upper inputs are overwritten for each
                    // parameter that has values, so after the loop they show the last such
                    // parameter's limits.
                    infLimit = mean - (limit * stdev);
                    supLimit = mean + (limit * stdev);
                    doubleInputLower.Value = infLimit;
                    doubleInputUpper.Value = supLimit;
                    maxLength = this.DetailedValuesGeral.Select(x => x.Length).Max();

                    // Bounds are inclusive: a value equal to a limit is kept.
                    for (int j = 0; j < DetailedValuesGeral.Count; j++)
                    {
                        DetailedParameterAndValues item = DetailedValuesGeral[j];
                        if (item.Value >= infLimit && item.Value <= supLimit)
                        {
                            item.IsOutlier = false;
                        }
                        else
                        {
                            item.IsOutlier = true;
                        }
                    }


                    // Outliers are repaired in list order, and each repaired item is marked not
                    // outlier, so a later outlier may take its value from one already repaired.
                    for (int i = 0; i < DetailedValuesGeral.Count; i++)
                    {
                        DetailedParameterAndValues item = DetailedValuesGeral[i];
                        var idx = i;
                        if (item.IsOutlier)
                        {
                            // The first item copies the nearest following unflagged value; if none
                            // exists it stays flagged.
                            if (idx == 0)
                            {
                                for (int j = 1; j < DetailedValuesGeral.Count(); j++)
                                {
                                    if (DetailedValuesGeral[j].IsOutlier == false)
                                    {
                                        DetailedValuesGeral[i].Value = DetailedValuesGeral[j].Value;
                                        DetailedValuesGeral[i].IsOutlier = false;
                                        break;
                                    }
                                }
                            }
                            else if (idx == DetailedValuesGeral.Count() - 1)
                            {
                                // The last item scans backwards for the nearest unflagged value;
                                // the scan starts at the item itself, which is flagged and so
                                // skipped.
                                for (int j = DetailedValuesGeral.Count() - 1; j >= 0; j--)
                                {
                                    if (DetailedValuesGeral[j].IsOutlier == false)
                                    {
                                        DetailedValuesGeral[i].Value = DetailedValuesGeral[j].Value;
                                        DetailedValuesGeral[i].IsOutlier = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // An interior item widens a window one step each way, clamped at
                                // both ends, until either side is unflagged. If both are unflagged
                                // it takes their average, e.g. neighbours 5 and 7 around a flagged
                                // 100 give 6; if only one is unflagged, that value is copied.
                                var idx_dn = idx - 1;
                                var idx_up = idx + 1;
                                var will_continue = true;
                                while (will_continue)
                                {
                                    // The search stops once the window spans index 0 to the last
                                    // index, before testing that pair, and the item then stays
                                    // flagged.
                                    if (idx_dn == 0 && idx_up == DetailedValuesGeral.Count() - 1)
                                    {
                                        will_continue = false;
                                        break;
                                    }

                                    if (DetailedValuesGeral[idx_dn].IsOutlier == false || DetailedValuesGeral[idx_up].IsOutlier == false)
                                    {
                                        if (DetailedValuesGeral[idx_dn].IsOutlier == false && DetailedValuesGeral[idx_up].IsOutlier == false)
                                        {
                                            DetailedValuesGeral[i].Value = (DetailedValuesGeral[idx_dn].Value / 2) + (DetailedValuesGeral[idx_up].Value / 2);
                                        }
                                        else
                                        {
                                            if (DetailedValuesGeral[idx_dn].IsOutlier == false)
                                            {
                                                DetailedValuesGeral[i].Value = DetailedValuesGeral[idx_dn].Value;
                                            }
                                            else
                                            {
                                                DetailedValuesGeral[i].Value = DetailedValuesGeral[idx_up].Value;
                                            }
                                        }
                                        DetailedValuesGeral[i].IsOutlier = false;
                                        break;
                                    }
                                    else
                                    {
                                        idx_dn = Math.Max(idx_dn - 1, 0);
                                        idx_up = Math.Min(idx_up + 1, DetailedValuesGeral.Count() - 1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // After all parameters, textures for every listed parameter name are cleared and
            // rebuilt for the one currently shown. Re-running the selection handler refreshes the
            // view from the changed values. The cast requires comboBoxParameters.DataSource to be
            // a List<string>.
            HoleTextureControl.ClearAll((List<string>)comboBoxParameters.DataSource);
            HoleTextureControl.UpdateSelected(new List<string> { comboBoxParameters.Text }, validHoles);

            comboBoxParameters_SelectedIndexChanged(null, null);

            return;



        }

        private void comboBoxPlanes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while nothing is selected, e.g. after FillPlanesKeys clears
            // DataSource, and keyPlane then keeps its previous value.
            if (comboBoxPlanes.SelectedIndex < 0) return;
            keyPlane = (double)comboBoxPlanes.SelectedItem;
        }

        public void FillPlanesKeys(List<double> values)
        {

            // DataSource is cleared before rebinding, so an empty list leaves the combo empty.
            // Keys are bound as doubles, which comboBoxPlanes_SelectedIndexChanged casts back.
            comboBoxPlanes.DataSource = null;
            if (values.Count > 0)
            {
                comboBoxPlanes.DataSource = values;
            }
        }

        public ComboBox getCombobox()
        {
            return comboBoxPlanes;
        }
        private void buttonSelectLinePlane_CheckedChanged(object sender, EventArgs e)
        {
            // Turning line mode on starts a fresh point list for the vertical plane; turning it
            // off keeps the collected points.
            if (buttonSelectLinePlane.Checked)
            {
                Main.GetInstance().PlanesCalculation.VerticalPlanePoints = new List<Microsoft.Xna.Framework.Vector3>();
            }
            Main.GetInstance().PlanesCalculation.IsDrawingLine = buttonSelectLinePlane.Checked;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Line drawing is switched off before MountVertical builds the plane from the
            // collected points.
            buttonSelectLinePlane.Checked = false;
            Main.GetInstance().PlanesCalculation.MountVertical();

        }

        private void checkBoxHorizontal_CheckedChanged(object sender, EventArgs e)
        {
            visibleHorizontal = checkBoxHorizontal.Checked;
        }

        private void checkBoxVerticalPlane1_CheckedChanged(object sender, EventArgs e)
        {
            visibleVertical1 = checkBoxVerticalPlane1.Checked;
        }


        private void doubleInputPlaneOpacity_ValueChanged(object sender, EventArgs e)
        {
            // The input is a percentage; dividing by 100 gives an opacity from 0 to 1, e.g. 40
            // becomes 0.4.
            Main.GetInstance().PlanesCalculation.opacity = (float)(doubleInputPlaneOpacity.Value / 100);
        }

        private void buttonInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show("This view shows aggregated raw MWD data from multiple boreholes. \r\nTo inspect data for a specific borehole, please\u00A0select\u00A0one.");
        }

        private void buttonPreviousHole_Click(object sender, EventArgs e)
        {
            // Candidates are boreholes with MWD data and a Number of at least 1. The previous hole
            // is the highest number below the input's value, wrapping round to the highest number
            // overall; e.g. with holes 3, 5, 8, from 5 it goes to 3 and from 3 to 8.
            var holesMwd = Main.GetInstance().getTerrain().BoreholesList.Where(x => x.GarvobexHoleData != null && x.Number >= 1).ToList();
            if (holesMwd.Count() > 0)
            {
                var myHole = holesMwd.Where(x => x.Number < integerInputSelectHoles.Value).ToList();
                // holes is emptied before organizeTextBox runs, which derives the input state and
                // MwdSelected flags from it.
                holes = new List<Borehole>();

                if (myHole.Count == 0)
                {
                    integerInputSelectHoles.Value = holesMwd.OrderBy(x => x.Number).Last().Number;
                }
                else
                {
                    integerInputSelectHoles.Value = myHole.OrderBy(x => x.Number).Last().Number;
                }
                organizeTextBox();
            }
            else
            {
                organizeTextBox();
            }
        }

        private void buttonNextHole_Click(object sender, EventArgs e)
        {
            // Mirrors the previous-hole handler: it takes the lowest number above the current
            // value and wraps round to the lowest overall, e.g. with holes 3, 5, 8 it goes from 8
            // to 3.
            var holesMwd = Main.GetInstance().getTerrain().BoreholesList.Where(x => x.GarvobexHoleData != null && x.Number >= 1).ToList();
            if (holesMwd.Count() > 0)
            {
                var myHole = holesMwd.Where(x => x.Number > integerInputSelectHoles.Value).ToList();
                holes = new List<Borehole>();

                if (myHole.Count == 0)
                {
                    integerInputSelectHoles.Value = holesMwd.OrderBy(x => x.Number).First().Number;
                }
                else
                {
                    integerInputSelectHoles.Value = myHole.OrderBy(x => x.Number).First().Number;
                }
                organizeTextBox();
            }
            else
            {
                organizeTextBox();
            }
        }

        /// <summary>
        /// Exactly one hole with MWD data in holes enables the number input, hides panelHidden and
        /// shows that hole's number; zero or several disable the input and show the panel.
        /// MwdSelected is cleared on every terrain borehole and set only on those holes. Point
        /// selections in DetailedValuesGeral are cleared, and the points of the chart's fifth
        /// series are removed.
        /// </summary>
        private void organizeTextBox()
        {
            var myHoleData = holes.Where(x => x.GarvobexHoleData != null).ToList();

            if (myHoleData.Count() != 1)
            {
                integerInputSelectHoles.Enabled = false;
                panelHidden.Visible = true;
            }
            else
            {
                integerInputSelectHoles.Enabled = true;
                panelHidden.Visible = false;
                integerInputSelectHoles.Value = myHoleData.First().Number;
            }


            foreach (var hole in Main.GetInstance().getTerrain().BoreholesList)
            {
                hole.MwdSelected = false;
            }
            foreach (var hole in myHoleData)
            {
                hole.MwdSelected = true;
            }

            foreach (var item in DetailedValuesGeral)
            {
                item.Selected = false;
            }

            ((ChartXy)chartControl1.ChartPanel.ChartContainers[0]).ChartSeries[4].SeriesPoints.Clear();
        }

        private void integerInputSelectHoles_ValueChanged(object sender, EventArgs e)
        {
            // Unlike the navigation buttons, this accepts any hole with MWD data whatever its
            // Number. A matching number selects that hole through HoleSelected. Otherwise the
            // input is reset to the first such hole in list order, and First throws if no borehole
            // has MWD data.
            var holesMwd = Main.GetInstance().getTerrain().BoreholesList.Where(x => x.GarvobexHoleData != null).ToList();

            var myHole = holesMwd.FirstOrDefault(x => x.Number == integerInputSelectHoles.Value);

            if (myHole != null)
            {
                HoleSelected(myHole, false);
            }
            else
            {
                integerInputSelectHoles.Value = holesMwd.First().Number;
            }
            organizeTextBox();
        }

        private void outliers_info_button_click(object sender, EventArgs e)
        {
            Class.Utilities.CommonUtils.ShowPopup2("Scale Information", "The IQR outlier detection tool works as follows: first, it calculates the quartiles of your data set. The first quartile (Q1) is the value below which 25% of the data lies, and the third quartile (Q3) is the value below which 75% of the data lies. The difference between Q3 and Q1 is the interquartile range (IQR).To identify outliers, the tool sets limits using a Scale multiplier of the IQR, which can be 1.5, 2.2 or 3. Any value below Q1-ScaleIQR or above Q3+ScaleIQR is considered an outlier. You just need to select the Scale value and run the analysis or choose to set the limits manually.");
        }
        /// <summary>
        /// Releases the designer's components container when disposing, then disposes the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
