/*
 * Shows one drilling parameter against length (the Length field) on a chart and on a painted
 * panel, and flags as outliers the rows whose Value falls outside a lower and upper limit. The
 * limits come from the sample mean plus or minus a chosen number of standard deviations, or are
 * typed in directly. Each limit change re-flags every row in DetailedValuesGeral and then redraws
 * the chart through updateChart. Removing outliers overwrites flagged values with nearby
 * non-outlier values, and restoring copies the original values back; both then redraw the affected
 * boreholes through HoleTextureControl.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    public partial class MWDView : Form
    {
        private void button1_Click(object sender, EventArgs e)
        {
            // Steps back one entry; at index 0 the click does nothing, so mountTexts never
            // receives a negative index.
            if (lastIndex > 0)
            {
                mountTexts(lastIndex - 1);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Steps forward only while a next entry exists in DetailedParameterAndValues.
            if (lastIndex < DetailedParameterAndValues.Count - 1)
            {
                mountTexts(lastIndex + 1);
            }
        }
        private void updateChart()
        {
            // An empty data set leaves the chart as it is, without clearing its old points.
            if (DetailedValuesGeral.Count == 0)
            {
                return;
            }
            // Series roles: 0 is the upper-limit line, 1 the lower-limit line, 2 the in-range
            // points, 3 the outlier points; series 4 is only cleared here.
            DevComponents.DotNetBar.Charts.ChartXy chartXy = chartControl1.ChartPanel.ChartContainers[0] as DevComponents.DotNetBar.Charts.ChartXy;
            chartXy.ChartSeries[0].SeriesPoints.Clear();
            chartXy.ChartSeries[1].SeriesPoints.Clear();

            chartXy.ChartSeries[2].SeriesPoints.Clear();
            chartXy.ChartSeries[2].Name = comboBoxParameters.Text;

            chartXy.ChartSeries[3].SeriesPoints.Clear();
            chartXy.ChartSeries[4].SeriesPoints.Clear();

            chartXy.AxisY.Title.Text = ParameterAndValuesGeral.First().Name + " " + ParameterAndValuesGeral.First().Unit;

            // Redrawing drops every selection flag, so selections never survive a limit change or
            // a removal.
            foreach (DetailedParameterAndValues dp in DetailedValuesGeral)
            {
                dp.Selected = false;
            }
            List<DetailedParameterAndValues> DetailedValuesGeralLimited = new List<DetailedParameterAndValues>(DetailedValuesGeral);
            // More than 1000 rows are thinned to a fixed sample of 1000 for plotting; the outlier
            // flags on every row are still computed elsewhere.
            if (DetailedValuesGeralLimited.Count > 1000)
            {
                DetailedValuesGeralLimited = Class.MathematicalAndLogicalClass.RandomSample.getSampleFixed<DetailedParameterAndValues>(DetailedValuesGeralLimited, 1000);
            }
            for (int i = 0; i < DetailedValuesGeralLimited.Count; i++)
            {
                DetailedParameterAndValues row = DetailedValuesGeralLimited[i];
                if (!row.IsOutlier)
                {
                    // Each point is placed at x = Length and y = Value; the second entry of ValueY
                    // is always 1.
                    chartXy.ChartSeries[2].SeriesPoints.Add(new DevComponents.DotNetBar.Charts.SeriesPoint()
                    {
                        ValueX = row.Length,
                        ValueY = new object[] {row.Value, 1 }
                    });
                }
                else
                {
                    chartXy.ChartSeries[3].SeriesPoints.Add(new DevComponents.DotNetBar.Charts.SeriesPoint()
                    {
                        ValueX = row.Length,
                        ValueY = new object[] { row.Value, 1 }
                    });
                }
            }

            // Each limit is drawn as a flat two-point line from length 0 to maxLength, which is
            // set when the scale combo box recomputes the limits.
            chartXy.ChartSeries[0].SeriesPoints.Add(new DevComponents.DotNetBar.Charts.SeriesPoint()
            {
                ValueX = 0d,
                ValueY = new object[] { supLimit }
            });

            chartXy.ChartSeries[0].SeriesPoints.Add(new DevComponents.DotNetBar.Charts.SeriesPoint()
            {
                ValueX = maxLength,
                ValueY = new object[] { supLimit }
            });

            chartXy.ChartSeries[1].SeriesPoints.Add(new DevComponents.DotNetBar.Charts.SeriesPoint()
            {
                ValueX = 0d,
                ValueY = new object[] { infLimit }
            });

            chartXy.ChartSeries[1].SeriesPoints.Add(new DevComponents.DotNetBar.Charts.SeriesPoint()
            {
                ValueX = maxLength,
                ValueY = new object[] { infLimit }
            });
        }

        private void panelOutliers_Paint(object sender, PaintEventArgs e)
        {
            // Paints every row as a dot in a panel-local frame, plus two axis lines just outside
            // the data bounds.
            Panel panel = (Panel)sender;
            g = e.Graphics;
            g.Clear(Color.LightGray);
            if (DetailedValuesGeral.Count == 0)
            {
                return;
            }
            // The width of the text "120" reserves room on the left for axis labels.
            measureString = "120";
            stringSize = e.Graphics.MeasureString(measureString, fontArial8);

            double panelWidth = (panel.Width - 14) - stringSize.Width - fontArial8.GetHeight();
            double panelHeight = (panel.Height - 11) - fontArial8.GetHeight();

            PointF center = new PointF(
                9f + stringSize.Width + fontArial8.GetHeight() + (float)(panelWidth / 2),
                5f + (float)(panelHeight / 2)
                );

            // Pixels per data unit on each axis, keeping 10 pixels of slack inside the drawable
            // area.
            double scaleX = (panelWidth - 10) / deltaX;
            double scaleY = (panelHeight - 10) / deltaY;

            // A tiny or negative scale, as on a very small panel, falls back to 1 pixel per unit.
            scaleX = scaleX < 0.0001 ? 1 : scaleX;
            scaleY = scaleY < 0.0001 ? 1 : scaleY;

            // Affine map from data to screen: x' = scaleX·(x − realCenter.X) + center.X and y' =
            // −scaleY·(y − realCenter.Y) + center.Y. The y axis is flipped so larger values plot
            // higher. For example, scaleX 2, realCenter.X 50 and center.X 200 put x = 60 at pixel
            // 220.
            m[0, 0] = scaleX; m[0, 1] = 0; m[0, 2] = -scaleX * realCenter.X + center.X;
            m[1, 0] = 0; m[1, 1] = -scaleY; m[1, 2] = scaleY * realCenter.Y + center.Y;
            m[2, 0] = 0; m[2, 1] = 0; m[2, 2] = 1;

            double pointWidth = 6;
            double pointHeight = 6;

            for (int i = 0; i < DetailedValuesGeral.Count; i++)
            {
                DetailedParameterAndValues detailedRow = DetailedValuesGeral[i];

                // Homogeneous column vector (Length, Value, 1), so m·b applies both the scale and
                // the shift.
                b[0, 0] = detailedRow.Length;
                b[1, 0] = detailedRow.Value;
                b[2, 0] = 1;

                screenPosition1 = m * b;

                // Each dot is a filled 6×6 ellipse centred on the mapped point, outlined with the
                // same size.
                g.FillEllipse(
                                solidColorRedIxlelix,
                                (float)screenPosition1[0, 0] - (float)(pointWidth / 2),
                                (float)screenPosition1[1, 0] - (float)(pointHeight / 2),
                                (float)pointWidth,
                                (float)pointHeight
                             );
                
                g.DrawEllipse(
                                penRedIxlelix1,
                                (float)screenPosition1[0, 0] - 3,
                                (float)screenPosition1[1, 0] - 3,
                                6,
                                6
                             );
            }

            // One pixel expressed in data units; with scaleX 2 this is 0.5, so 5·0.5 = 2.5 units
            // places the axes 5 pixels outside the data.
            double marginLimitsX = 1.0 / scaleX;
            double marginLimitsY = 1.0 / scaleY;

            double newMinX = minX - 5 * marginLimitsX;
            double newMinY = minY - 5 * marginLimitsY;
            double newMaxX = maxX + 5 * marginLimitsX;
            double newMaxY = maxY + 5 * marginLimitsY;

            // The bottom-left corner is the shared origin of both axis lines.
            b[0, 0] = newMinX;
            b[1, 0] = newMinY;
            b[2, 0] = 1;
            
            screenPosition1 = m * b;

            // The vertical axis runs from the origin up to the top margin.
            b[0, 0] = newMinX;
            b[1, 0] = newMaxY;
            b[2, 0] = 1;

            screenPosition2 = m * b;

            g.DrawLine(
                                penBlack1,
                                (float)screenPosition1[0, 0],
                                (float)screenPosition1[1, 0],
                                (float)screenPosition2[0, 0],
                                (float)screenPosition2[1, 0]
                             );

            // The horizontal axis runs from the origin across to the right margin.
            b[0, 0] = newMaxX;
            b[1, 0] = newMinY;
            b[2, 0] = 1;

            screenPosition2 = m * b;

            g.DrawLine(
                                penBlack1,
                                (float)screenPosition1[0, 0],
                                (float)screenPosition1[1, 0],
                                (float)screenPosition2[0, 0],
                                (float)screenPosition2[1, 0]
                             );
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DetailedValuesGeral.Count > 0)
            {
                // The mean and spread come from OriginalValue, but rows are flagged by their
                // current Value.
                double mean, variance, skewness, kurtosis;
                alglib.samplemoments(DetailedValuesGeral.Select(x => x.OriginalValue).ToArray(), out mean, out variance, out skewness, out kurtosis);
                double sd = Math.Pow(variance, 0.5);
                double factor = 1.5;
                // Index 0 gives 1.5 standard deviations, 1 gives 2.2 and 2 gives 3.0; any other
                // index keeps 1.5. For example, mean 100, sd 10 and index 1 give limits 78 and
                // 122.
                switch (comboBoxScale.SelectedIndex)
                {
                    case 0: factor = 1.5; break;
                    case 1: factor = 2.2; break;
                    case 2: factor = 3.0; break;
                }
                infLimit = mean - factor * sd;
                supLimit = mean + factor * sd;
                doubleInputLower.Value = infLimit;
                doubleInputUpper.Value = supLimit;

                // The right end of the limit lines drawn in updateChart.
                maxLength = DetailedValuesGeral.Select(x => x.Length).Max();
                
                for (int i = 0; i < DetailedValuesGeral.Count; i++)
                {
                    DetailedParameterAndValues row = DetailedValuesGeral[i];
                    // Both limits are inclusive, so a value equal to a limit is not an outlier.
                    if (row.Value >= infLimit && row.Value <= supLimit)
                    {
                        row.IsOutlier = false;
                    }
                    else
                    {
                        row.IsOutlier = true;
                    }
                }

                updateChart();
            }
        }

        private void doubleInputUpper_ValueChanged(object sender, EventArgs e)
        {
            // Re-flags every row against the new upper limit and the current lower limit; if the
            // lower limit is above the upper one, every row becomes an outlier.
            supLimit = doubleInputUpper.Value;
            for (int i = 0; i < DetailedValuesGeral.Count; i++)
            {
                DetailedParameterAndValues row = DetailedValuesGeral[i];
                if (row.Value >= infLimit && row.Value <= supLimit)
                {
                    row.IsOutlier = false;
                }
                else
                {
                    row.IsOutlier = true;
                }
            }
            updateChart();
        }

        private void doubleInputLower_ValueChanged(object sender, EventArgs e)
        {
            // Same re-flagging as for the upper limit, with the new lower limit.
            infLimit = doubleInputLower.Value;
            for (int i = 0; i < DetailedValuesGeral.Count; i++)
            {
                DetailedParameterAndValues row = DetailedValuesGeral[i];
                if (row.Value >= infLimit && row.Value <= supLimit)
                {
                    row.IsOutlier = false;
                }
                else
                {
                    row.IsOutlier = true;
                }
            }
            updateChart();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void chartControl1_RenderCrosshairLabelItem(object sender, DevComponents.DotNetBar.Charts.RenderCrosshairLabelItemEventArgs e)
        {
            try
            {
                // Stores the point under the crosshair and starts bgw1 only when it is idle;
                // positions that arrive while it runs are stored but start no new run. Any
                // exception, such as from the casts, is ignored.
                selectionPointCross = new Tuple<double, double>((double)e.CrosshairPoint.ValueX, (double)e.CrosshairPoint.ValueY);
                if (!bgw1.IsBusy)
                {
                    bgw1.RunWorkerAsync();
                }
            }
            catch
            {
            }
            
        }

        private void chartControl1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DevComponents.DotNetBar.Charts.ChartXy chartXy = chartControl1.ChartPanel.ChartContainers[0] as DevComponents.DotNetBar.Charts.ChartXy;
                // Toggles selection of the point held in selectedPointMWD; a click with no such
                // point does nothing.
                if (selectedPointMWD != null)
                {
                    selectedPointMWD.Selected = !selectedPointMWD.Selected;
                    updateSelectionPoints();
                }
            }
            catch
            {
            }
            
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Clears all selection flags; removal and restore call this first.
            foreach (DetailedParameterAndValues newDetailedRow in DetailedValuesGeral)
            {
                newDetailedRow.Selected = false;
            }

            updateSelectionPoints();
        }

        private void buttonRemoveOutliers_Click(object sender, EventArgs e)
        {
            // Removes every flagged outlier, selected or not.
            List<DetailedParameterAndValues> pointsToBeRemoved = DetailedValuesGeral.Where(x => x.IsOutlier).ToList();
            removeOutliers(pointsToBeRemoved);
        }

        private void removeOutliers(List<DetailedParameterAndValues> pointsList)
        {
            try
            {
                // Selections are cleared first; progress display starts before the loop.
                button4_Click(null, null);
                CircularProgress(true);
                List<Borehole> returnList = new List<Borehole>();
                for (int i = 0; i < pointsList.Count; i++)
                {
                    // Outliers are processed in list order. Each fixed point is un-flagged at
                    // once, so later points can borrow its new value.
                    int index = DetailedValuesGeral.FindIndex(x => x == pointsList[i]);
                    if (index == 0)
                    {
                        // The first row takes the value of the nearest later non-outlier.
                        for (int y = 1; y < DetailedValuesGeral.Count; y++)
                        {
                            if (!DetailedValuesGeral[y].IsOutlier)
                            {
                                pointsList[i].Value = DetailedValuesGeral[y].Value;
                                pointsList[i].IsOutlier = false;
                                break;
                            }
                        }
                    }
                    else if (index == DetailedValuesGeral.Count - 1)
                    {
                        // The last row scans downward from itself; it is still flagged, so the
                        // first match is the nearest earlier non-outlier.
                        for (int y = DetailedValuesGeral.Count - 1; y >= 0; y--)
                        {
                            if (!DetailedValuesGeral[y].IsOutlier)
                            {
                                pointsList[i].Value = DetailedValuesGeral[y].Value;
                                pointsList[i].IsOutlier = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A middle row widens a window one step each side until a non-outlier
                        // appears. Both neighbours clean gives their average, e.g. 10 and 14 give
                        // 5 + 7 = 12; otherwise the clean side's value is copied. Each edge stops
                        // at the ends of the list.
                        int leftIndex = index - 1;
                        int rightIndex = index + 1;
                        bool ok = true;
                        while (ok)
                        {
                            // The search ends with no change when both ends are reached and are
                            // still outliers; the row then stays flagged.
                            if (leftIndex == 0 && rightIndex == DetailedValuesGeral.Count - 1 && DetailedValuesGeral[leftIndex].IsOutlier && DetailedValuesGeral[rightIndex].IsOutlier)
                            {
                                ok = false;
                            }
                            else if (!DetailedValuesGeral[leftIndex].IsOutlier || !DetailedValuesGeral[rightIndex].IsOutlier)
                            {
                                if (!DetailedValuesGeral[leftIndex].IsOutlier && !DetailedValuesGeral[rightIndex].IsOutlier)
                                {
                                    pointsList[i].Value = (DetailedValuesGeral[leftIndex].Value / 2) + (DetailedValuesGeral[rightIndex].Value / 2);
                                }
                                else if (!DetailedValuesGeral[leftIndex].IsOutlier)
                                {
                                    pointsList[i].Value = DetailedValuesGeral[leftIndex].Value;
                                }
                                else if (!DetailedValuesGeral[rightIndex].IsOutlier)
                                {
                                    pointsList[i].Value = DetailedValuesGeral[rightIndex].Value;
                                }
                                pointsList[i].IsOutlier = false;
                                break;
                            }
                            leftIndex = Math.Max(leftIndex - 1, 0);
                            rightIndex = Math.Min(rightIndex + 1, DetailedValuesGeral.Count - 1);
                        }
                    }
                        
                    // Every changed row adds its borehole, found by HoleGlobalId, for redrawing.
                    returnList.Add(holes.First(x => x.GlobalId == pointsList[i].HoleGlobalId));
                }
                // Duplicate boreholes are merged and null entries dropped before the update.
                returnList = returnList.Distinct().ToList();
                if (returnList.Any(x => x == null))
                {
                    returnList = returnList.Where(x => x != null).ToList();
                }
                if (returnList.Count > 0)
                {
                    // Textures for the selected parameter are cleared and rebuilt for the affected
                    // boreholes only. The progress indicator is turned off here only when no
                    // borehole needs redrawing.
                    Main.GetInstance().PlanesCalculation.ClearTextures(new List<string>() { HoleTextureControl.parameterSelected });
                    HoleTextureControl.UpdateSelected(new List<string>() { HoleTextureControl.parameterSelected }, returnList);
                }
                else
                {
                    CircularProgress(false);
                }
                updateChart();
            }
            catch (Exception erro)
            {
                // Any failure is shown to the user as a message box.
                MessageBox.Show(erro.Message);
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Removes only outliers that are also selected on the chart.
            List<DetailedParameterAndValues> pointsToBeRemoved = DetailedValuesGeral.Where(x => x.Selected && x.IsOutlier).ToList();
            removeOutliers(pointsToBeRemoved);
        }

        private void buttonRestoreOriginalValues_Click(object sender, EventArgs e)
        {
            button4_Click(null, null);
            List<Borehole> returnList = new List<Borehole>();
            CircularProgress(true);
            for (int i = 0; i < DetailedValuesGeral.Count; i++)
            {
                DetailedParameterAndValues row = DetailedValuesGeral[i];
                // A row counts as changed when its length or value differs from the original by
                // more than 0.00001; only the boreholes of such rows are redrawn.
                if (Math.Abs(row.Length - row.OriginalLength) > 0.00001 || Math.Abs(row.Value - row.OriginalValue) > 0.00001)
                {
                    returnList.Add(holes.First(x => x.GlobalId == row.HoleGlobalId));
                }
                // Every row is reset to its originals, then re-flagged against the current limits
                // rather than recomputed ones.
                row.Length = row.OriginalLength;
                row.Value = row.OriginalValue;
                if (row.Value >= infLimit && row.Value <= supLimit)
                {
                    row.IsOutlier = false;
                }
                else
                {
                    row.IsOutlier = true;
                }
            }
            returnList = returnList.Distinct().ToList();
            if (returnList.Any(x => x == null))
            {
                returnList = returnList.Where(x => x != null).ToList();
            }
            if (returnList.Count > 0)
            {
                Main.GetInstance().PlanesCalculation.ClearTextures(new List<string>() { HoleTextureControl.parameterSelected });
                HoleTextureControl.UpdateSelected(new List<string>() { HoleTextureControl.parameterSelected }, returnList);
            }
            else
            {
                CircularProgress(false);
            }
            updateChart();
        }

        /// <summary>
        /// Loads the stored configurations and looks for the one named "mwdColorControl", whose
        /// JSON maps parameter names to value/colour lists. If several share that name, the first
        /// is used. The entry for the given parameter is applied when present; otherwise, and when
        /// no such configuration exists, the basic colours are filled in instead.
        /// </summary>
        public void getColorsForHoles(string parameter)
        {
            List<DatabaseDefaultConfiguration> configs = DatabaseExtraction.getAllJson();
            if (configs.Any(x => x.configName == "mwdColorControl"))
            {
                Dictionary<string, List<ValueAndColor>> colorsByParameter = new Dictionary<string, List<ValueAndColor>>();
                colorsByParameter = JsonConvert.DeserializeObject<Dictionary<string, List<ValueAndColor>>>(configs.First(x => x.configName == "mwdColorControl").stringValue);
                if (colorsByParameter.ContainsKey(parameter))
                {
                    HoleTextureControl.UpdateColor(colorsByParameter[parameter]);
                }
                else
                {
                    fillBasicColors();
                }
            }
            else
            {
                fillBasicColors();
            }
        }

    }
}
