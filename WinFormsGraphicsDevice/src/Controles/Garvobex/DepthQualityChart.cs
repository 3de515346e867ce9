/*
 * Draws a Windows Forms chart that compares planned hole end elevations with measured ones, hole
 * by hole. CreateChart is the entry point: it drops null holes, optionally narrows both lists to
 * one planned level, and parses hole ids and elevations. It then builds or reuses a child Chart
 * named DepthQualityChart, with one flat line series per distinct planned level and one point
 * series of actual elevations. The y-axis gets red labels for each planned level plus evenly
 * spaced labels that skip values near a planned level. The average-difference helpers give mean
 * absolute gaps between planned and measured elevations, and CreateChart uses one of them to fill
 * SelectedHolesAverageDiff.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WinFormsGraphicsDevice.Class.Utilities;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    public class DepthQualityChart : UserControl
    {
        /// <summary>
        /// Shared by the axis titles and tick labels that CreateChart sets near its end.
        /// </summary>
        private Font defaultFont = new Font("Microsoft Sans Serif", 9.5F, FontStyle.Regular);

        public DepthQualityChart()
        {

        }

        /// <summary>
        /// Not assigned in this class; CreateChart copies it into SelectedHolesAverageDiff whenever
        /// no level filter applies, so a caller should set it before that call.
        /// </summary>
        public double AllHolesAverageDiff { get; set; }
        /// <summary>
        /// Set by each CreateChart call that gets past parsing: the mean gap for the filtered holes
        /// when a level is given, otherwise the value of AllHolesAverageDiff.
        /// </summary>
        public double SelectedHolesAverageDiff { get; set; }

        // When called with a non-null plannedLevel the plan and quality collections are filtered as holes having 
        // plannedLevel as their elevation.
        public void CreateChart(List<MWD_api.Model.Hole> plan, List<MWD_api.Model.Hole> quality, string plannedLevel = null)
        {
            // sanity checks first.
            plan.RemoveAll(p => p == null);
            // RemoveAll works on the caller's own lists, so their null entries are gone after the
            // call even if charting fails later.
            quality.RemoveAll(q => q == null);

            // All of these are assigned inside the try, and the catch returns, so the code after
            // it only runs with every one of them set.
            double plannedLevelValue;
            int[] quality_ids;
            double[] expectedLevels;
            double[] qualityLevels;
            double[] diffFromExpected;
            double minLevel;
            double maxLevel;

            // Any parse here can throw and end in the message box with the chart left unchanged: a
            // plan with no elevated hole leaves FirstOrDefault null, a non-numeric HoleId or
            // IRPointZ fails Parse, or an empty filtered plan makes Average throw.
            try
            {
                // The filter compares IRPointZ as text, so "100" selects only holes whose
                // elevation is written exactly "100" and not "100.0"; quality holes are then kept
                // only if their HoleId occurs in the filtered plan.
                if (plannedLevel != null && double.TryParse(plannedLevel, out plannedLevelValue))
                {
                    plan = plan.Where(p => p.EndPoint != null && !string.IsNullOrEmpty(p.EndPoint.IRPointZ) && p.EndPoint.IRPointZ == plannedLevel).ToList();
                    quality = quality.Where(q => plan.Any(p => p.HoleId == q.HoleId)).ToList();
                    // Each filtered plan hole counts in this average, and one with no matching
                    // quality hole adds a gap of 0.
                    SelectedHolesAverageDiff = CalculateAverageDifference(plan, quality);
                }
                else
                {
                    // Without a usable filter, the first plan hole that has an elevation supplies
                    // the reference level, which also fixes the y-range when there is no measured
                    // data.
                    plannedLevelValue = double.Parse(plan.Where(p => p.EndPoint != null && !string.IsNullOrEmpty(p.EndPoint.IRPointZ)).FirstOrDefault().EndPoint.IRPointZ);
                    SelectedHolesAverageDiff = AllHolesAverageDiff;
                }

                // Step 2: Prepare the quality data and repeated planned levels
                quality_ids = quality
                    .Where(p => !string.IsNullOrEmpty(p.HoleId))
                    .Select(p => int.Parse(p.HoleId)).ToArray();

                expectedLevels = Enumerable.Repeat(plannedLevelValue, quality_ids.Length).ToArray();

                qualityLevels = quality
                    .Where(p => p.EndPoint != null && !string.IsNullOrEmpty(p.EndPoint.IRPointZ))
                    .Select(q => double.Parse(q.EndPoint.IRPointZ)).ToArray();
            }
            catch (Exception)
            {
                MessageBox.Show("Cannot create DepthQualityChart. Data format error.");
                return;
            }

            diffFromExpected = new double[qualityLevels.Length];

            for (int i = 0; i < qualityLevels.Length; i++)
            {
                diffFromExpected[i] = qualityLevels[i] - plannedLevelValue;
            }

            // Define the desired range for the y-axis, based on the minimum and maximum values of qualityLevels
            minLevel = qualityLevels.DefaultIfEmpty(plannedLevelValue).Min() - 1;
            // Pads the range by 1 m on each side, and with no quality elevations both ends fall
            // back to the reference level. Example: measured levels 98.2 and 101.4 give an axis
            // from 97.2 to 102.4.
            maxLevel = qualityLevels.DefaultIfEmpty(plannedLevelValue).Max() + 1;

            // Step 3: Create the chart and set properties
            Chart chart = Controls.Find("DepthQualityChart", true).FirstOrDefault() as Chart;

            // A chart found by name on a repeat call keeps its chart area, so only its series are
            // cleared; a new chart gets the single area that every later ChartAreas[0] call relies
            // on.
            if (chart == null)
            {
                chart = new Chart();
                chart.Name = "DepthQualityChart";
                chart.Dock = DockStyle.Fill;
                chart.ChartAreas.Add(new ChartArea("ChartArea1"));
            }
            else
            {
                chart.Series.Clear();
            }

            // Step 5: Create series for higher elevation
            List<string> plannedLevels = GetPlannedLevels(plan);

            // Makes one colour per distinct level string; currentColor advances only for levels
            // that parse, so it never passes plannedLevels.Count - 1.
            List<Color> colors = CommonUtils.GenerateColors(plannedLevels.Count);

            Series seriesHigherElevation = new Series("Actual Elevations")
            {
                Color = Color.Orange
            };

            seriesHigherElevation.ChartType = SeriesChartType.Point;
            seriesHigherElevation.MarkerSize = 6;   // Adjust the value based on your preference

            int currentColor = 0;

            // Both the planned-level labels and the step labels are rebuilt from scratch below.
            chart.ChartAreas[0].AxisY.CustomLabels.Clear();

            // Additional label for plannedLevel
            List<CustomLabel> customLabels = new List<CustomLabel>();
            // Keeps the parsed planned levels so that step ticks crowding their red labels can be
            // skipped later.
            List<double> elevationLevels = new List<double>();

            foreach (string curelevation in plannedLevels)
            {
                double currentLevel;

                // A level string that does not parse as a number gets no line, no points and no
                // label.
                if (double.TryParse(curelevation, out currentLevel))
                {
                    // Find the holes with the current elevation
                    var elevationHoles = plan.Where(p => p.EndPoint?.IRPointZ == curelevation)
                                             .Select(p => p.HoleId).ToArray();

                    // Add a new series for the planned elevation
                    Series plannedLevelSeries = new Series
                    {
                        Name = "Planned Elevation " + curelevation,
                        ChartType = SeriesChartType.Line,
                        BorderWidth = 2
                    };

                    // Save the elevation to the list
                    elevationLevels.Add(currentLevel);

                    // Set the data point count for predefinedLevels to match the count of quality holes
                    double[] plevels = Enumerable.Repeat(currentLevel, quality_ids.Length).ToArray();
                    // The flat line is bound to the quality hole ids as X values, so it spans the
                    // plotted holes. Example: ids 1, 2 and 3 with level 100 give the points
                    // (1,100), (2,100) and (3,100).
                    plannedLevelSeries.Points.DataBindXY(quality_ids, plevels);
                    plannedLevelSeries.Color = colors[currentColor];
                    chart.Series.Add(plannedLevelSeries);

                    // Add data points for the current elevation
                    for (int i = 0; i < elevationHoles.Length; i++)
                    {
                        double holeId;
                        // A plan hole adds no point if its id does not parse or if no quality hole
                        // with that id has an elevation; when several quality holes share the id,
                        // the first one is used.
                        if (double.TryParse(elevationHoles[i], out holeId))
                        {
                            // Find the quality hole with the corresponding HoleId
                            Hole qualityHole = quality.Where(q => q.HoleId == elevationHoles[i] && q.EndPoint != null && !string.IsNullOrEmpty(q.EndPoint.IRPointZ)).FirstOrDefault();
                            string qualityHoleLevelString = qualityHole?.EndPoint?.IRPointZ;

                            double qualityHoleLevel;
                            if (double.TryParse(qualityHoleLevelString, out qualityHoleLevel))
                            {
                                double diffFromPlanned = qualityHoleLevel - currentLevel;

                                // Y is passed as the original text for the DataPoint constructor
                                // to read, while the tooltip shows the gap to this hole's own
                                // planned level; for example, 101.35 against a level of 100 shows
                                // 1.35 m.
                                DataPoint dataPoint = new DataPoint(holeId, qualityHoleLevelString);
                                dataPoint.Color = Color.Orange;
                                dataPoint.MarkerStyle = MarkerStyle.Circle;
                                dataPoint.ToolTip = $"Hole {holeId}, Diff from Expected: {diffFromPlanned:0.00} m";
                                seriesHigherElevation.Points.Add(dataPoint);
                            }
                        }
                    }

                    // The red label spans half a metre on each side of the level, so it sits on
                    // the axis where that planned line lies.
                    CustomLabel customLabelPlanned = new CustomLabel
                    {
                        FromPosition = currentLevel - 0.5, // Position slightly below the plannedLevelValue
                        ToPosition = currentLevel + 0.5,   // Position slightly above the plannedLevelValue
                        Text = currentLevel.ToString("F2"),
                        ForeColor = Color.Red,
                        LabelMark = LabelMarkStyle.None
                    };

                    customLabels.Add(customLabelPlanned);

                    currentColor++;
                }
            }

            chart.Series.Add(seriesHigherElevation);

            // Chart styling and axis configuration:

            // Apply the font to the Y-axis titles and tick labels
            chart.ChartAreas[0].AxisX.Title = "Hole Number";
            chart.ChartAreas[0].AxisY.Title = "Elevation (m)";
            
            // Apply font styles
            chart.ChartAreas[0].AxisY.LabelStyle.Font = defaultFont;
            chart.ChartAreas[0].AxisX.LabelStyle.Font = defaultFont;
            chart.ChartAreas[0].AxisY.TitleFont = defaultFont;
            chart.ChartAreas[0].AxisX.TitleFont = defaultFont;

            // Set the desired range to the Y-axis
            chart.ChartAreas[0].AxisY.Minimum = minLevel;
            chart.ChartAreas[0].AxisY.Maximum = maxLevel;

            // Add a vertical line to distinguish first series from the second series
            StripLine verticalLine = new StripLine();
            // Placed at the highest plotted hole id, or 0 when none is plotted; a width of 0
            // leaves only the border line visible.
            verticalLine.IntervalOffset = seriesHigherElevation.Points.Select(p => p.XValue).DefaultIfEmpty().Max();
            verticalLine.StripWidth = 0;
            verticalLine.BorderColor = Color.Black;
            verticalLine.BorderWidth = 1;
            verticalLine.BorderDashStyle = ChartDashStyle.Solid;
            chart.ChartAreas[0].AxisX.StripLines.Clear();
            chart.ChartAreas[0].AxisX.StripLines.Add(verticalLine);

            // Additional labels
            foreach(var customLabel in customLabels)
            {
                chart.ChartAreas[0].AxisY.CustomLabels.Add(customLabel);
            }

            // Ten steps span the padded range, and ticks within half a step of a planned level are
            // skipped. Example: 97.2 to 102.4 gives a step of 0.52 and a threshold of 0.26, so
            // with a level at 100 the tick at 99.8 is dropped while 100.32 is kept.
            double labelStep = (maxLevel - minLevel) / 10; // Calculate labelStep dynamically based on the available vertical space
            double threshold = labelStep * 0.5; // Set the threshold for label duplication check

            for (double i = minLevel; i <= maxLevel; i += labelStep)
            {
                // Check if the current label value is close to any of the elevationLevels
                bool isDuplicate = elevationLevels.Any(e => Math.Abs(e - i) <= threshold);

                if (!isDuplicate)
                {
                    CustomLabel customLabelStep = new CustomLabel
                    {
                        FromPosition = i - labelStep / 2,
                        ToPosition = i + labelStep / 2,
                        Text = i.ToString("F2"),
                        LabelMark = LabelMarkStyle.None
                    };

                    chart.ChartAreas[0].AxisY.CustomLabels.Add(customLabelStep);
                }
            }

            // Remove any existing legends
            chart.Legends.Clear();

            // Add legend for the crosshairs
            Legend crosshairLegend = new Legend("Crosshair Legend");
            // Because the legends were cleared first, repeated calls on a reused chart end with
            // only this one legend.
            chart.Legends.Add(crosshairLegend);

            // Style the legend horizontally below the chart
            crosshairLegend.Docking = Docking.Bottom;
            crosshairLegend.Alignment = StringAlignment.Center;
            crosshairLegend.LegendStyle = LegendStyle.Table;
            crosshairLegend.Font = new Font("Arial", 10, FontStyle.Bold);

            Controls.Add(chart);

        }

        public void CalculateDepthsFixedElevation(List<MWD_api.Model.Hole> plan, List<MWD_api.Model.Hole> quality, string plannedLevel = null)
        {
            double plannedLevelValue;

            if (plannedLevel != null && double.TryParse(plannedLevel, out plannedLevelValue))
            {
            
                double[] qualityLevels = quality
                    .Where(q => q.EndPoint != null && !string.IsNullOrEmpty(q.EndPoint.IRPointZ))
                    .Select(q => double.Parse(q.EndPoint.IRPointZ)).ToArray();

                double[] diffFromExpected = new double[qualityLevels.Length];

                for (int i = 0; i < qualityLevels.Length; i++)
                {
                    diffFromExpected[i] = qualityLevels[i] - plannedLevelValue;
                }
            }

        }

        /// <summary>
        /// Returns each distinct IRPointZ text among plan holes that have one. Matching is by
        /// string, so "100" and "100.00" become two levels with two lines.
        /// </summary>
        internal List<string> GetPlannedLevels(List<Hole> planning)
        {
            return planning
                .Where(p => p.EndPoint != null && !string.IsNullOrEmpty(p.EndPoint.IRPointZ))
                .Select(p => p.EndPoint.IRPointZ)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Averages each hole's absolute distance from one level. Holes with an unparseable
        /// elevation count as 0 but still add to the count, and a list with no elevated hole makes
        /// Average throw InvalidOperationException.
        /// </summary>
        internal double GetAverageDifference(List<MWD_api.Model.Hole> holes, double plannedLevel)
        {
            return holes
                .Where(h => h.EndPoint != null && !string.IsNullOrEmpty(h.EndPoint.IRPointZ))
                .Select(h =>
                {
                    double holeLevel;
                    return double.TryParse(h.EndPoint.IRPointZ, out holeLevel) ? Math.Abs(holeLevel - plannedLevel) : 0;
                })
                .ToList()
                .Average();
        }
        /// <summary>
        /// Averages over every plan hole, pairing it with the first quality hole that has the same
        /// HoleId. A hole with no match or with an unparseable elevation adds 0 but still counts.
        /// It reads p.EndPoint without a null check, so every plan hole needs an EndPoint, which
        /// the filtered list in CreateChart provides. An empty plan makes Average throw.
        /// </summary>
        internal double CalculateAverageDifference(List<MWD_api.Model.Hole> plan, List<MWD_api.Model.Hole> quality)
        {
            return plan
                .Select(p =>
                {
                    var matchingHole = quality.FirstOrDefault(q => q.HoleId == p.HoleId);
                    double planDepth, qualityDepth;
                    if (matchingHole != null && double.TryParse(p.EndPoint.IRPointZ, out planDepth) && double.TryParse(matchingHole.EndPoint?.IRPointZ, out qualityDepth))
                    {
                        return Math.Abs(planDepth - qualityDepth);
                    }
                    return 0;
                })
                .ToList()
                .Average();
        }


        /// <summary>
        /// Uses the same pairing, but only matched and parsed pairs count, and it returns 0 when
        /// there are none. Example: plan levels 100, 100 and 100 against quality levels 101, 99.5
        /// and one missing hole give 1.5 / 2 = 0.75 here, while CalculateAverageDifference gives
        /// 1.5 / 3 = 0.5.
        /// </summary>
        internal double CalculateAverageDifference2(List<MWD_api.Model.Hole> plan, List<MWD_api.Model.Hole> quality)
        {
            double totalDifference = 0;
            int count = 0;
            for (int i = 0; i < plan.Count; i++)
            {
                var hole = plan[i];
                var matchingHole = quality.Find(x => x.HoleId == hole.HoleId);

                double planDepth, qualityDepth;

                if (matchingHole != null && double.TryParse(hole.EndPoint.IRPointZ, out planDepth) && double.TryParse(matchingHole.EndPoint?.IRPointZ, out qualityDepth))
                {
                    totalDifference += Math.Abs(planDepth - qualityDepth);
                    count++;
                }
            }

            if (count == 0)
            {
                return 0;
            }
            
            return totalDifference / count;
        }
    }
}
