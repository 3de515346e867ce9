/*
 * Computes a derived drilling parameter for each qualifying borehole and drives the parameter
 * views of the MWD form. tryCalculateSpecificEnergy adds, for each hole holding all four drilling
 * measurements, a "SpecificEnergy" series built point by point from them, so it then appears
 * beside the measured parameters. The tab handler binds the parameter combo boxes once, on first
 * visit, to the sorted distinct names from getValidHoles, and moves the shared comboBoxParameters
 * and circularProgress2 controls onto the visible page. Picking a parameter rebuilds the shared
 * ParameterAndValuesGeral and DetailedValuesGeral lists, axis ranges and labels that the chart and
 * selection helpers then read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Charts;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles.ToolBox;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    public partial class MWDView : Form
    {
        /// <summary>
        /// Recomputes specific energy for every hole in the shared view model that has parameters;
        /// any exception stops the loop and is discarded, so holes processed before it keep their
        /// new series.
        /// </summary>
        private void tryCalculateSpecificEnergy() {
            try {
                var validHoles = Main.GetInstance().IRedesControlViewModel?.HolesQuality?
                .Where(x => x.ListGarvobexParameters?.Count > 0)?.ToList();


                // A null view model or hole list collapses to an empty list, so the method returns
                // quietly.
                if (validHoles == null) 
                    validHoles = new List<Borehole>();

                if (validHoles.Count == 0)
                    return;


                foreach (var hole in validHoles) {
                    // Counts entries whose name is one of the four inputs; exactly four are
                    // needed, so a hole missing one, or holding a duplicate name (five matches),
                    // is skipped.
                    if (hole.ListGarvobexParameters.Where(
                        x => new List<string> { "RotationTorque", "FeedForce", "PenetrRate", "RotSpeed" }
                            .Any(p => p == x.Name)
                    ).Count() != 4)
                        continue;

                    // Drops any earlier SpecificEnergy entry first, so calling this again replaces
                    // the series rather than adding a second one.
                    hole.ListGarvobexParameters = hole.ListGarvobexParameters?.Except(
                        hole.ListGarvobexParameters.Where(x => x.Name == "SpecificEnergy")
                    )?.ToList() ?? new List<ParameterAndValues>();

                    var RotationTorque = hole.ListGarvobexParameters.FirstOrDefault(x => x.Name == "RotationTorque");
                    var FeedForce = hole.ListGarvobexParameters.FirstOrDefault(x => x.Name == "FeedForce");
                    var PenetrRate = hole.ListGarvobexParameters.FirstOrDefault(x => x.Name == "PenetrRate");
                    var RotSpeed = hole.ListGarvobexParameters.FirstOrDefault(x => x.Name == "RotSpeed");

                    // Depths and times for the new points come from the first remaining parameter
                    // and are read by the same index as the torque values.
                    var lengths = hole.ListGarvobexParameters.First().DetailedParameterAndValues.Select(x => x.Length).ToList();
                    var originalLengths = hole.ListGarvobexParameters.First().DetailedParameterAndValues.Select(x => x.OriginalLength).ToList();
                    var times = hole.ListGarvobexParameters.First().DetailedParameterAndValues.Select(x => x.Time).ToList();


                    if (RotationTorque != null && FeedForce != null && PenetrRate != null && RotSpeed != null) {
                        hole.ListGarvobexParameters.Add(new ParameterAndValues {
                            Name = "SpecificEnergy",
                            Unit = "N/m^2",
                            Symbol = "Ev",
                            DetailedParameterAndValues = new List<DetailedParameterAndValues>()
                        });

                        // Stamps the new series with the hole's GlobalId;
                        // comboBoxParameters_SelectedIndexChanged later copies this onto each
                        // point.
                        hole.ListGarvobexParameters.Last().SetHoleGlobalId(hole.GlobalId);

                        var lengthsRotationTorque = RotationTorque.DetailedParameterAndValues.Select(x => x.Value).ToList();
                        var lengthsFeedForce = FeedForce.DetailedParameterAndValues.Select(x => x.Value).ToList();
                        var lengthsPenetrRate = PenetrRate.DetailedParameterAndValues.Select(x => x.Value).ToList();
                        var lengthsRotSpeed = RotSpeed.DetailedParameterAndValues.Select(x => x.Value).ToList();

                        for (int index = 0; index < lengthsRotationTorque.Count; index++) {
                            // Cross-section area from the hole diameter: a diameter of 0.1 gives
                            // pi × 0.05² ≈ 0.007854.
                            double area = Math.PI * Math.Pow(hole.Diameter / 2, 2);
                            double specificEnergy = 0;

                            // Feed force per area plus rotary work per area per unit of
                            // penetration. Example: force 1000, area 0.01, speed 2, torque 50,
                            // rate 0.5 gives 100000 + 628.319 / 0.005 = 225663.706. A near-zero
                            // area leaves the value at 0.
                            if (Math.Abs(area) > 0.0000001) {
                                specificEnergy =
                                    lengthsFeedForce[index] / area +
                                    (2 * Math.PI * lengthsRotSpeed[index] * lengthsRotationTorque[index]) /
                                    (area * lengthsPenetrRate[index]);
                            }

                            // A zero penetration rate yields infinity, or NaN when the numerator
                            // is also zero; both are stored as 0 so the series stays plottable.
                            if (double.IsInfinity(specificEnergy) || double.IsNaN(specificEnergy)) {
                                specificEnergy = 0;
                            }

                            specificEnergy = Math.Round(specificEnergy, 3);

                            hole.ListGarvobexParameters.Last().DetailedParameterAndValues.Add(
                                new DetailedParameterAndValues {
                                    OriginalLength = lengths[index],
                                    Length = lengths[index],
                                    Time = times[index],
                                    Value = specificEnergy,
                                    OriginalValue = specificEnergy
                                }
                            );
                        }
                    }
                }
            }
            catch (Exception) {

            }; }
        private void MWDView_Load(object sender, EventArgs e)
        {
            // The stored opacity is multiplied by 100 for the input control.
            doubleInputPlaneOpacity.Value = Main.GetInstance().PlanesCalculation.opacity * 100f;
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Flattens every hole's parameter names, removes duplicates and sorts them, so names
        /// shared by several holes appear once.
        /// </summary>
        private List<string> GetDataSource(List<Borehole> validHoles)
        {
            return validHoles.SelectMany(x => {
                return x.ListGarvobexParameters.Select(p => p.Name);
            }).Distinct().OrderBy(name => name).ToList();
        }


        /// <summary>
        /// Each tab binds its combo box only while DataSource is null, so later visits keep the
        /// user's current choice.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var validHoles = getValidHoles();
            switch (tabControl1.SelectedIndex)
            {
                case 1:
                    if (validHoles.Count > 0 && this.comboBoxParameters.DataSource == null)
                    {
                        this.comboBoxParameters.DataSource = GetDataSource(validHoles);

                        if (comboBoxParameters.Items.Count > 0)
                        {
                            comboBoxParameters.SelectedIndex = 0;
                        }
                    }

                    // Controls.Add reparents the single progress indicator and combo box, so each
                    // visit moves them onto the page being shown.
                    panel1.Controls.Add(circularProgress2);
                    circularProgress2.Location = new Point(277, 445);

                    tabPage2.Controls.Add(comboBoxParameters);
                    comboBoxParameters.Location = new Point(75, 12);

                    break;
                case 2:
                    // With no valid holes the whole group is disabled instead of binding an empty
                    // list.
                    if (validHoles.Count > 0)
                    {
                        groupBox1.Enabled = true;

                        if (this.comboBoxParameters3.DataSource == null)
                        {
                            this.comboBoxParameters3.DataSource = GetDataSource(validHoles);
                            comboBoxParameters3.SelectedIndex = 0;
                        }
                    }
                    else
                        groupBox1.Enabled = false;



                    break;
                case 3:
                    tabPage4.Controls.Add(circularProgress2);
                    circularProgress2.Location = new Point(225, 339);

                    if (validHoles.Count > 0)
                    {
                        this.comboBoxParameters2.Enabled = true;
                        if (this.comboBoxParameters2.DataSource == null)
                        {
                            this.comboBoxParameters2.DataSource = GetDataSource(validHoles);
                            comboBoxParameters2.SelectedIndex = 0;
                        }
                    }
                    else
                        this.comboBoxParameters2.Enabled = false;
                    break;
                case 4:
                    // The same comboBoxParameters used on tab 1 is moved here, so its selection is
                    // shared between the two tabs.
                    tabPage5.Controls.Add(comboBoxParameters);
                    comboBoxParameters.Location = new Point(85, 189);

                    tabPage5.Controls.Add(circularProgress2);
                    circularProgress2.Location = new Point(337, 158);

                    if (validHoles.Count > 0 && this.comboBoxParameters.DataSource == null)
                    {
                        this.comboBoxParameters.DataSource = GetDataSource(validHoles);

                        if (comboBoxParameters.Items.Count > 0)
                        {
                            comboBoxParameters.SelectedIndex = 0;
                        }
                    }




                    break;
            }
        }

        /// <summary>
        /// Keeps holes whose GarvobexHoleData and MWDData are set and that have at least one
        /// parameter; never returns null, only an empty list.
        /// </summary>
        private List<Borehole> getValidHoles()
        {
            List<Borehole> validHoles = new List<Borehole>();
            if (holes.Any(x => x.GarvobexHoleData != null))
            {
                validHoles = holes.Where(x => x.GarvobexHoleData != null).ToList();
                if (validHoles.Count > 0)
                    validHoles = validHoles.Where(x => x.GarvobexHoleData.MWDData != null && x.ListGarvobexParameters.Count > 0)?.ToList();
            }

            return validHoles;
        }



        /// <summary>
        /// Rebuilds the shared lists and statistics for the selected parameter name, then refreshes
        /// the chart, texture colours and number formats; any error is shown in a message box.
        /// </summary>
        public void comboBoxParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var holes = getValidHoles();

                ParameterAndValuesGeral = new List<ParameterAndValues>();
                DetailedValuesGeral = new List<DetailedParameterAndValues>();

                // All parameter series of all valid holes are gathered first, then narrowed to
                // those named like the selected item.
                holes.ForEach(x => {
                    ParameterAndValuesGeral.AddRange(x.ListGarvobexParameters);
                });

                if (comboBoxParameters == null || comboBoxParameters.SelectedItem == null)
                    return;

                ParameterAndValuesGeral = ParameterAndValuesGeral.Where(x => x.Name == comboBoxParameters.SelectedItem.ToString()).ToList();


                if (ParameterAndValuesGeral.Count > 0)
                {
                    foreach (var elem in ParameterAndValuesGeral)
                    {
                        // Resets outlier and selection flags on the point objects themselves, so
                        // earlier marks are cleared in every list holding them, and tags each
                        // point with its hole.
                        foreach (DetailedParameterAndValues versalue in elem.DetailedParameterAndValues)
                        {
                            versalue.IsOutlier = false;
                            versalue.Selected = false;
                            versalue.HoleGlobalId = elem.HoleGlobalId;
                            DetailedValuesGeral.Add(versalue);
                        }
                    }


                    // Average of per-hole averages, not of all points: a hole of 10 points
                    // averaging 2 and one of 2 points averaging 4 give 3.000.
                    labelAverage.Text = string.Format("{0:0.000}", ParameterAndValuesGeral.Average(x => x.DetailedParameterAndValues.Average(p => p.Value))) + " " + ParameterAndValuesGeral.First().Unit;
                    minX = DetailedValuesGeral.Min(x => x.Length);
                    minY = DetailedValuesGeral.Min(x => x.Value);
                    maxX = DetailedValuesGeral.Max(x => x.Length);
                    maxY = DetailedValuesGeral.Max(x => x.Value);
                    deltaX = maxX - minX;
                    deltaY = maxY - minY;

                    // The midpoint of the data ranges on both axes; e.g. depths 0–20 and values
                    // 5–15 give (10, 10).
                    realCenter = new PointF((float)(maxX + minX) / 2f, (float)(maxY + minY) / 2f);
                    ((ChartXy)chartControl1.ChartPanel.ChartContainers[0]).AxisY.Title.Text = ParameterAndValuesGeral.First().Name + " " + ParameterAndValuesGeral.First().Unit;
                    comboBox1_SelectedIndexChanged(null, null);


                    // Point-by-point labels only make sense for one hole; its points are sorted by
                    // depth and the first is shown.
                    if(holes.Count == 1)
                    {
                        DetailedParameterAndValues = ParameterAndValuesGeral.First().DetailedParameterAndValues;

                        DetailedParameterAndValues = DetailedParameterAndValues.OrderBy(x => x.Length).ToList();
                        mountTexts(0);
                        enableLabels(true);
                    }
                    else
                        enableLabels(false);
                }

                getColorsForHoles(comboBoxParameters.Text);

                HoleTextureControl.UpdateAll(comboBoxParameters.SelectedItem.ToString(), (List<string>)comboBoxParameters.DataSource, getColorsForHoles);

                HoleTextureControl.parameterSelected = comboBoxParameters.SelectedItem.ToString();

                // Specific energy values run large, so the range inputs use exponent notation;
                // other parameters use two decimals.
                if (comboBoxParameters.SelectedItem.ToString() == "SpecificEnergy")
                {
                    doubleInputLower.DisplayFormat = "E2";
                    doubleInputUpper.DisplayFormat = "E2";
                }
                else
                {
                    doubleInputLower.DisplayFormat = "F2";
                    doubleInputUpper.DisplayFormat = "F2";
                }


            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Shows depth, value and time of the point at index in the sorted list, remembers it in
        /// lastIndex, then marks only the point at the same index in DetailedValuesGeral as
        /// selected.
        /// </summary>
        private void mountTexts(int index)
        {
            var elem = DetailedParameterAndValues[index];
            labelLength.Text = String.Format("{0:0.000}", elem.Length); //depth
            labelValue.Text = String.Format("{0:0.000}", elem.Value);
            labelTime.Text = elem.Time.ToString();

            lastIndex = index;

            foreach (var detail in DetailedValuesGeral)
                detail.Selected = false;

            DetailedValuesGeral[index].Selected = true;

            updateSelectionPoints();
        }

        /// <summary>
        /// Series 4 of the first chart container holds only the highlighted points; it is cleared
        /// and refilled from the Selected flags.
        /// </summary>
        private void updateSelectionPoints()
        {

            var chartPoints = (ChartXy)chartControl1.ChartPanel.ChartContainers[0];
            chartPoints.ChartSeries[4].SeriesPoints.Clear();
            foreach (var x in DetailedValuesGeral)
            {
                if (x.Selected)
                {
                    chartPoints.ChartSeries[4].SeriesPoints.Add(new DevComponents.DotNetBar.Charts.SeriesPoint { ValueX = x.Length, ValueY = new object[] { x.Value, 1 } });
                }
            }
        }

        /// <summary>
        /// The two buttons are hidden as well as disabled, so they vanish whenever more than one
        /// hole is shown.
        /// </summary>
        private void enableLabels(bool enabled)
        {
            label3.Enabled = enabled;
            label5.Enabled = enabled;
            label6.Enabled = enabled;
            labelTime.Enabled = enabled;
            labelValue.Enabled = enabled;
            labelLength.Enabled = enabled;
            button1.Enabled = enabled;
            button2.Enabled = enabled;
            button1.Visible = enabled;
            button2.Visible = enabled;
        }
    }
}
