/*
 * Part of the Attenuation control. It lists vibration records for one chosen component in a grid
 * and keeps their IsValid flags in step with the grid's check column. It highlights the matching
 * points on the main chart and fits a confidence-level curve by searching for a multiplier on the
 * current regression. It also handles map mouse events that place structures, drag the blast
 * center and show distance and predicted PPV, and it maps PPV values to colors. The selected
 * component lives in selectedChart, and each chart click handler sets it before updateInfo,
 * fillTable and resetValues read it. The blast center is a four-entry list: indexes 0 and 1 hold
 * UTM X and Y, and indexes 2 and 3 hold latitude and longitude.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Controles.Import.Vibration;
using WinFormsGraphicsDevice.Properties;
using Calvobex.GoogleMap.Events;
using Newtonsoft.Json.Linq;
using Color = System.Drawing.Color;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Database;
using Topograph = WinFormsGraphicsDevice.Class.Topograph;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    public partial class Attenuation : UserControl
    {
        /// <summary>
        /// Rebuilds the grid from listVibrationInfo in list order, so grid row i matches list item
        /// i, which resetValues relies on. Columns are 0 = IsValid, 1 = the selected component's
        /// value, 2 = Distance and 3 = Charge. Any exception, including an empty list reaching the
        /// first-row check, is swallowed.
        /// </summary>
        public void fillTable()
        {
            try
            {
                dataGridViewMain.Rows.Clear();

                // Copies the list into a new list, so the loop reads a fixed snapshot while the
                // grid is filled.
                var temp = listVibrationInfo.ToList();

                for (int i = 0; i < temp.Count; i++)
                {
                    var value = 0.0;
                    // selectedChart 1 to 4 picks Trans, Vert, Longi or Sum. Any other value leaves
                    // the cell at 0.0.
                    switch (selectedChart)
                    {
                        case (1):
                            value = temp[i].Trans;
                            break;
                        case (2):
                            value = temp[i].Vert;
                            break;
                        case (3):
                            value = temp[i].Longi;
                            break;
                        case (4):
                            value = temp[i].Sum;
                            break;
                    }

                    // Rows were cleared above, so the newly added row is always at index i.
                    dataGridViewMain.Rows.Add();
                    dataGridViewMain[1, i].Value = value;
                    dataGridViewMain[2, i].Value = temp[i].Distance;
                    dataGridViewMain[3, i].Value = temp[i].Charge;
                    dataGridViewMain[0, i].Value = temp[i].IsValid;

                    dataGridViewMain.ForeColor = Color.Black;
                    dataGridViewMain.Columns[0].ReadOnly = false;
                }

                // If the first row is valid, point 0 of the measured series is drawn as a red
                // marker of size 15.
                if ((bool)dataGridViewMain[0, 0].Value)
                {
                    chartMain.Series[0].Points[0].Color = Color.Red;
                    chartMain.Series[0].Points[0].MarkerSize = 15;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Activates the first enabled chart, checked in the order transverse, vertical,
        /// longitudinal, then sum. It calls that chart's click handler with null arguments, which
        /// none of the handlers read.
        /// </summary>
        public void tryClick()
        {
            if (chartTran.Enabled)
            {
                chartTran_Click(null, null);
                return;
            }
            if (chartVert.Enabled)
            {
                chartVert_Click(null, null);
                return;
            }
            if (chartLong.Enabled)
            {
                chartLong_Click(null, null);
                return;
            }
            if (chartSum.Enabled)
            {
                chartSum_Click(null, null);
                return;
            }
        }

        /// <summary>
        /// Each chart handler runs the same steps. It stores the component number first, because
        /// updateInfo and fillTable read it. It then resets the chart backgrounds and marks its own
        /// chart light blue, refills the grid, and through resetValues marks every record valid and
        /// calls updateInfo again.
        /// </summary>
        public void chartTran_Click(object sender, EventArgs e)
        {
            try
            {
                selectedChart = 1;
                updateInfo();
                unselectChart();
                chartTran.BackColor = Color.LightBlue;
                fillTable();
                resetValues();
            }
            catch
            {
            }
        }
        private void chartVert_Click(object sender, EventArgs e)
        {
            try
            {
                selectedChart = 2;
                updateInfo();
                unselectChart();
                chartVert.BackColor = Color.LightBlue;
                fillTable();
                resetValues();
            }
            catch
            {
            }
        }
        private void chartLong_Click(object sender, EventArgs e)
        {
            try
            {
                selectedChart = 3;
                updateInfo();
                unselectChart();
                chartLong.BackColor = Color.LightBlue;
                fillTable();
                resetValues();
            }
            catch
            {
            }
        }
        private void chartSum_Click(object sender, EventArgs e)
        {
            try
            {
                selectedChart = 4;
                updateInfo();
                unselectChart();
                chartSum.BackColor = Color.LightBlue;
                fillTable();
                resetValues();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sets all four chart backgrounds to white so the caller can highlight only the one just
        /// chosen.
        /// </summary>
        private void unselectChart()
        {
            try
            {
                chartVert.BackColor = Color.White;
                chartLong.BackColor = Color.White;
                chartTran.BackColor = Color.White;
                chartSum.BackColor = Color.White;
            }
            catch
            {
            }

        }
        /// <summary>
        /// Walks the grid rows and, by the same index, sets each listVibrationInfo record to valid
        /// and not an outlier. It then recomputes through updateInfo. This depends on fillTable
        /// having added rows in list order.
        /// </summary>
        private void resetValues()
        {
            try
            {
                for (int i = 0; i < dataGridViewMain.Rows.Count; i++)
                {
                    dataGridViewMain[0, i].Value = true;
                    listVibrationInfo[i].IsValid = true;
                    listVibrationInfo[i].IsOutlier = false;
                }
                updateInfo();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Highlights the chart point that matches the entered row. Header cells, which have
        /// negative indexes, are ignored.
        /// </summary>
        private void dataGridViewMain_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }

            try
            {
                #region Configura os valores
                double ppv = System.Convert.ToDouble(dataGridViewMain[1, e.RowIndex].Value.ToString());
                double distance = System.Convert.ToDouble(dataGridViewMain[2, e.RowIndex].Value.ToString());
                double charge = System.Convert.ToDouble(dataGridViewMain[3, e.RowIndex].Value.ToString());
                double x;
                // Chooses the scaled distance to match the chart's x axis. For example, distance
                // 100 and charge 25 give 100 / sqrt(25) = 20 for the square-root setting, or about
                // 100 / 2.92 ≈ 34.2 for the cube-root setting.
                if (Main.switchButtonScaledDistance.Value == true)
                {
                    x = distance / Math.Sqrt(charge);
                }
                else
                {
                    x = distance / Math.Pow(charge, 0.3333333);
                }
                #endregion


                // When the grid holds exactly 3 rows, a toast is shown and no point is
                // highlighted.
                if (dataGridViewMain.Rows.Count == 3)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You need a minimum number of points...", null, 5000, DevComponents.DotNetBar.eToastGlowColor.None);

                    return;
                }

                for (int i = 0; i < chartMain.Series[0].Points.Count; i++)
                {
                    // Points are matched by value within 0.001 on both axes, not by row index. A
                    // matching point becomes red with size 15, and every other point is reset to
                    // blue with size 5.
                    if (Math.Abs(chartMain.Series[0].Points[i].XValue - x) < 0.001 && Math.Abs(chartMain.Series[0].Points[i].YValues[0] - ppv) < 0.001)
                    {
                        chartMain.Series[0].Points[i].Color = Color.Red;
                        chartMain.Series[0].Points[i].MarkerSize = 15;
                    }
                    else
                    {
                        chartMain.Series[0].Points[i].Color = Color.FromArgb(63, 139, 240);
                        chartMain.Series[0].Points[i].MarkerSize = 5;
                    }
                }

                // Outlier points keep a red marker unless they are the enlarged selected point,
                // which is already red.
                for (int i = 0; i < indexOutlaiers.Count; i++)
                {
                    if (chartMain.Series[0].Points[indexOutlaiers[i]].MarkerSize < 15)
                    {
                        chartMain.Series[0].Points[indexOutlaiers[i]].MarkerColor = Color.Red;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Only clicks on column 0 of a data row toggle that row's valid flag.
        /// </summary>
        private void dataGridViewMain_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex != 0 || e.RowIndex < 0)
                {
                    return;
                }

                dataGridViewMain[0, e.RowIndex].Value = !(bool)dataGridViewMain[0, e.RowIndex].Value;

                double ppv = System.Convert.ToDouble(dataGridViewMain[1, e.RowIndex].Value.ToString());
                double distance = System.Convert.ToDouble(dataGridViewMain[2, e.RowIndex].Value.ToString());
                double charge = System.Convert.ToDouble(dataGridViewMain[3, e.RowIndex].Value.ToString());
                // The record to update is found by value: the first record whose selected
                // component, distance and charge each lie within 0.001 of the row's values. Its
                // IsValid is set to the new check state, then updateInfo recomputes.
                switch (selectedChart)
                {
                    case (1):
                        ListVibrationInfo.Where(x => Math.Abs(x.Trans - ppv) < 0.001
                        && Math.Abs(x.Distance - distance) < 0.001 && Math.Abs(x.Charge - charge) < 0.001).First().IsValid = (bool)dataGridViewMain[0, e.RowIndex].Value;
                        updateInfo();
                        break;
                    case (2):
                        ListVibrationInfo.Where(x => Math.Abs(x.Vert - ppv) < 0.001
                        && Math.Abs(x.Distance - distance) < 0.001 && Math.Abs(x.Charge - charge) < 0.001).First().IsValid = (bool)dataGridViewMain[0, e.RowIndex].Value;
                        updateInfo();
                        break;
                    case (3):
                        ListVibrationInfo.Where(x => Math.Abs(x.Longi - ppv) < 0.001
                        && Math.Abs(x.Distance - distance) < 0.001 && Math.Abs(x.Charge - charge) < 0.001).First().IsValid = (bool)dataGridViewMain[0, e.RowIndex].Value;
                        updateInfo();
                        break;
                    case (4):
                        ListVibrationInfo.Where(x => Math.Abs(x.Sum - ppv) < 0.001
                        && Math.Abs(x.Distance - distance) < 0.001 && Math.Abs(x.Charge - charge) < 0.001).First().IsValid = (bool)dataGridViewMain[0, e.RowIndex].Value;
                        updateInfo();
                        break;
                }


            }
            catch
            {

            }
        }

        /// <summary>
        /// Fits the confidence-level curve for the selected component. It keeps the exponents of
        /// the current regression and searches for a multiplier newK such that the share of valid
        /// records whose predicted value exceeds the measured one is within 0.0005 of
        /// confidenceLevel. The curve is then drawn in series 2 and newK is shown in Main.k2.
        /// </summary>
        public void mountConfidenceLevel()
        {
            try
            {
                #region Inicializa as variáveis
                double b = 0;
                double alf = 0;
                double bet = 0;

                List<VibrationInfo> listElements = new List<VibrationInfo>();

                switch (selectedChart)
                {
                    case (1):
                        b = tReg.X;
                        bet = tReg.Y;
                        // Since alf = -bet/2, the model newK·Q^alf·D^bet equals newK·(D/√Q)^bet, a
                        // power law in square-root scaled distance. The cube-root case uses -bet/3
                        // in the same way.
                        if (Main.switchButtonScaledDistance.Value == true)
                        {
                            alf = -bet / 2;
                        }
                        else
                        {
                            alf = -bet / 3;
                        }
                        listElements = listVibrationInfo.Where(x => x.IsValid == true).ToList();

                        break;
                    case (2):
                        b = vReg.X;
                        bet = vReg.Y;
                        if (Main.switchButtonScaledDistance.Value == true)
                        {
                            alf = -bet / 2;
                        }
                        else
                        {
                            alf = -bet / 3;
                        }
                        listElements = listVibrationInfo.Where(x => x.IsValid == true).ToList();
                        break;
                    case (3):
                        b = lReg.X;
                        bet = lReg.Y;
                        if (Main.switchButtonScaledDistance.Value == true)
                        {
                            alf = -bet / 2;
                        }
                        else
                        {
                            alf = -bet / 3;
                        }
                        listElements = listVibrationInfo.Where(x => x.IsValid == true).ToList();
                        break;
                    case (4):
                        b = sReg.X;
                        bet = sReg.Y;
                        if (Main.switchButtonScaledDistance.Value == true)
                        {
                            alf = -bet / 2;
                        }
                        else
                        {
                            alf = -bet / 3;
                        }
                        listElements = listVibrationInfo.Where(x => x.IsValid == true).ToList();
                        break;
                }



                // The search starts one step of 10000 above the regression's X value.
                double h = 10000;
                double newK = b + h;
                double probability = 0;
                int counter = 0;
                #endregion

                // The loop stops after 1000 iterations, once the step h falls to 0.0001 or below,
                // or once the probability is within 0.0005 of the target. If no record is valid,
                // the ratio is 0/0 = NaN, every comparison is false, newK is raised once by h and
                // the loop ends.
                while (h > 0.0001 && (Math.Abs(probability - confidenceLevel) > 0.0005 && counter < 1000))
                {
                    counter++;

                    #region Calcula a probabilidade
                    switch (selectedChart)
                    {
                        case (1):
                            // The probability is the fraction of valid records whose predicted
                            // value lies strictly above the measured Trans value. For example, 19
                            // of 20 gives 0.95.
                            probability = listElements.Select(x => newK * Math.Pow(x.Charge, alf) * Math.Pow(x.Distance, bet) > x.Trans ? 1 : 0).Sum() / (double)listElements.Count;
                            break;
                        case (2):
                            probability = listElements.Select(x => newK * Math.Pow(x.Charge, alf) * Math.Pow(x.Distance, bet) > x.Vert ? 1 : 0).Sum() / (double)listElements.Count;
                            break;
                        case (3):
                            probability = listElements.Select(x => newK * Math.Pow(x.Charge, alf) * Math.Pow(x.Distance, bet) > x.Longi ? 1 : 0).Sum() / (double)listElements.Count;
                            break;
                        case (4):
                            probability = listElements.Select(x => newK * Math.Pow(x.Charge, alf) * Math.Pow(x.Distance, bet) > x.Sum ? 1 : 0).Sum() / (double)listElements.Count;
                            break;
                    }
                    #endregion

                    #region Condição de termino
                    // Each time the probability overshoots, the last step is taken back and h is
                    // halved. Each time it undershoots, newK moves up by h. For example, with b =
                    // 500, the first test is at 10500. If that gives 1.0 against 0.95, newK drops
                    // back to 500 and h becomes 5000. If 500 then gives 0.4, newK rises to 5500,
                    // and so on, narrowing toward the target.
                    if (Math.Abs(probability - confidenceLevel) < 0.0005)
                    {
                        break;
                    }
                    else if (probability > confidenceLevel)
                    {
                        newK -= h;
                        h /= 2;
                    }
                    else
                    {
                        newK += h;
                    }
                    #endregion

                }

                #region Monta o CL
                List<double> valuesX = new List<double>();
                List<double> valuesY = new List<double>();

                // Builds one curve point per valid record. X is that record's SdSquare or SdCubic,
                // matching the distance switch, and Y is the fitted prediction at its charge and
                // distance.
                for (int i = 0; i < listElements.Count; i++)
                {
                    valuesX.Add(Main.switchButtonScaledDistance.Value == true ? listElements[i].SdSquare : listElements[i].SdCubic);
                    valuesY.Add(newK * Math.Pow(listElements[i].Charge, alf) * Math.Pow(listElements[i].Distance, bet));
                }



                // Series 2 holds the confidence curve, while series 0 holds the measured points
                // that are recolored below.
                chartMain.Series[2].Points.DataBindXY(valuesX, valuesY);

                for (int i = 0; i < indexOutlaiers.Count; i++)
                {
                    chartMain.Series[0].Points[indexOutlaiers[i]].MarkerColor = Color.Red;
                }

                // newK is rounded to a whole number and left-padded to at least four characters.
                // For example, 812.6 becomes " 813".
                string kValue = string.Format("{0:0}", newK);
                while (kValue.Length < 4)
                {
                    kValue = " " + kValue;
                }
                Main.k2.Text = kValue;
                // Builds the label from the confidence level box text with any % removed, so "95%"
                // gives "PPV (95%) =".
                Main.ppv2.Text = "PPV (" + Main.textBoxConfidenceLevel.Text.Replace("%", "") + "%) =";

                #endregion
            }
            catch
            {
            }
        }


        public void associateEvents()
        {
        }

        private void FeatureLayerCollection_PolylineMouseOut(object sender, FeatureMouseEventArgs e)
        {

        }
        private void FeatureLayerCollection_PolylineMouseMove(object sender, FeatureMouseEventArgs e)
        {
        }
        private void Map_MapMouseClick(object sender, MapMouseClickEventArgs e)
        {
        }
        /// <summary>
        /// In structure mode, whether Main.addStructure() is true or structures are being edited,
        /// the clicked point is converted to UTM. The result is passed as [X, Y, Latitude,
        /// Longitude] to an already open addStructureToMap form if one exists. Otherwise a new
        /// topmost form is opened with it. Outside structure mode the event is stored in
        /// positionToUpdateBlast.
        /// </summary>
        private void Map_MapMouseDown(object sender, MapMouseEventArgs e)
        {
            try
            {
                if (Main.addStructure() || isEditingStructures)
                {
                    bool showWindow = true;
                    addStructureToMap f1 = null;
                    // Scans the open forms for one of type addStructureToMap, so only one such
                    // window is used and later clicks just move its position.
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(addStructureToMap))
                        {
                            f1 = (addStructureToMap)Application.OpenForms[i];
                            showWindow = false;
                            break;
                        }
                    }

                    var ConvertPositionToMeter = new Topograph.ConvertBetweenUTMandLatLong();

                    ConvertPositionToMeter.Hemi = hemi;
                    ConvertPositionToMeter.Zone = Zone;
                    ConvertPositionToMeter.ToUTM(e.Location.Lat, e.Location.Lng);

                    if (showWindow)
                    {
                        // abre uma janela que direciona para a 
                        addStructureToMap frm = new addStructureToMap(Main, this, new List<double>() {  ConvertPositionToMeter.X, //0
                                                                                                    ConvertPositionToMeter.Y, //1
                                                                                                    ConvertPositionToMeter.Latitude, //2
                                                                                                    ConvertPositionToMeter.Longitude //3
                        });
                        frm.TopMost = true;
                        frm.Show(this);
                    }
                    else
                    {
                        f1.updatePosition(new List<double>(){   ConvertPositionToMeter.X,
                                                                ConvertPositionToMeter.Y,
                                                                ConvertPositionToMeter.Latitude,
                                                                ConvertPositionToMeter.Longitude });
                    }
                }
                else
                {
                    // Atualiza a posição do furo movel
                    positionToUpdateBlast = e;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Converts the cursor to UTM on every move. While the blast marker is selected, it drags
        /// the blast center with the cursor. It always shows the planar distance from the center
        /// and the PPV predicted there by the law in myPpvMouseMove.
        /// </summary>
        private void Map_MapMouseMove(object sender, MapMouseEventArgs e)
        {
            try
            {

                WinFormsGraphicsDevice.Class.Topograph.ConvertBetweenUTMandLatLong ConvertPositionToMeter = new WinFormsGraphicsDevice.Class.Topograph.ConvertBetweenUTMandLatLong();

                ConvertPositionToMeter.Hemi = hemi;
                ConvertPositionToMeter.Zone = Zone;
                ConvertPositionToMeter.Latitude = e.Location.Lat;
                ConvertPositionToMeter.Longitude = e.Location.Lng;
                ConvertPositionToMeter.ToUTM(ConvertPositionToMeter.Latitude, ConvertPositionToMeter.Longitude);

                if (selectedMarker)
                {
                    // Latitude and longitude are written before predictionPPV runs, and the UTM
                    // entries are written after it.
                    Main.getTerrain().CenterOfBlast[2] = e.Location.Lat;
                    Main.getTerrain().CenterOfBlast[3] = e.Location.Lng;
                    
                    predictionPPV(false, false);
                    Main.getTerrain().CenterOfBlast[0] = ConvertPositionToMeter.X;
                    Main.getTerrain().CenterOfBlast[1] = ConvertPositionToMeter.Y;

                    labelCenter.Text = "X: " + Math.Round(Main.getTerrain().CenterOfBlast[0], 3).ToString() + "\nY: " + Math.Round(Main.getTerrain().CenterOfBlast[1], 3).ToString();
                    // The coordinate label follows the cursor, offset 10 pixels to the right.
                    labelCenter.Location = new System.Drawing.Point((int)e.Position.X + 10, (int)e.Position.Y);
                }

                Main.setLabelPosition(new Vector2((float)ConvertPositionToMeter.X, (float)ConvertPositionToMeter.Y));
                // The distance is a straight-line distance in UTM meters. For example, a cursor 30
                // m east and 40 m north of the center gives 50.0 m.
                double distance = Math.Sqrt(Math.Pow((ConvertPositionToMeter.X - Main.getTerrain().CenterOfBlast[0]), 2) + Math.Pow((ConvertPositionToMeter.Y - Main.getTerrain().CenterOfBlast[1]), 2));

                // The prediction is K · mic^Alpha · distance^Beta, using the charge stored in
                // this.ppv.mic from the last updateMICInfo call.
                double ppv = myPpvMouseMove.K * Math.Pow(this.ppv.mic, myPpvMouseMove.Alpha) * Math.Pow(distance, myPpvMouseMove.Beta);

                Main.getLabelInfo().Text = "Info: " + string.Format("{0:0.0}", distance) + "m " + string.Format("{0:0.00}", ppv) + "mm/s ";
            }
            catch
            {
            }
        }
        private void Map_MapZoomChanged(object sender, MapZoomChangedEventArgs e)
        {
        }

        private void Map_MapInitialized(object sender, MapInitializedEventArgs e)
        {

        }

        /// <summary>
        /// Recomputes the MIC options for the current time window and stores them in the ppv field,
        /// which the mouse-move prediction reads. It then shows the charge in kilograms, or
        /// multiplied by 2.205 in pounds when the configuration is not metric. For example, 10 kg
        /// shows as 22.05 Lb.
        /// </summary>
        public void updateMICInfo()
        {
            try
            {
                ppv = Histogram.getMic(Main, timeWindow);
                Main.getLabelMicCharge().Text = "MIC = " + string.Format("{0:0.00}", Math.Round(ppv.mic * (Main.getConfiguration().IsMetric == true ? 1 : 2.205), 2)) + (Main.getConfiguration().IsMetric == true ? " Kg" : " Lb");
            }
            catch
            {

            }

        }
        /// <summary>
        /// Returns the blast center as [latitude, longitude]. It uses the center of the MIC
        /// boreholes if there are any, otherwise the terrain boreholes, otherwise the triangulation
        /// vertices. Positions are local, so the corrected initial coordinates are added before
        /// converting UTM to latitude and longitude. Any exception yields [0, 0].
        /// </summary>
        public static List<double> getCenterBlast(Main Main)
        {
            try
            {
                MicOptions mic = Histogram.getMic(Main, Main.MyVibrationOptions.timeWindow);
                Vector3 point = new Vector3();
                if (mic.boreholes.Count > 0)
                {
                    point = Mathes.getCenterOfPoints(mic.boreholes.Select(x => x.Position).ToList());
                }
                else
                     if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    point = Mathes.getCenterOfPoints(Main.getTerrain().BoreholesList.Select(x => x.Position).ToList());
                }
                else
                {
                    point = Mathes.getCenterOfPoints(Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                }

                Topograph.ConvertBetweenUTMandLatLong ConvertPositionToMeter = new Topograph.ConvertBetweenUTMandLatLong();
                ConvertPositionToMeter.Hemi = Main.MyVibrationOptions.hemi;
                ConvertPositionToMeter.Zone = Main.MyVibrationOptions.zone;
                ConvertPositionToMeter.X = point.X + Main.getConfiguration().getInitialCoordinatesWithCorrection()[0];
                ConvertPositionToMeter.Y = point.Y + Main.getConfiguration().getInitialCoordinatesWithCorrection()[1];
                ConvertPositionToMeter.ToLatLon();
                return new List<double>() { ConvertPositionToMeter.Latitude, ConvertPositionToMeter.Longitude };
            }
            catch
            {
            }

            return new List<double>() { 0, 0 };
        }

        /// <summary>
        /// Disables the timer on its first tick, so each enabling gives a single tick.
        /// </summary>
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            try
            {
                timerRefresh.Enabled = false;
            }
            catch
            {
            }

        }
        /// <summary>
        /// Maps a PPV value to a display color in bands. 50 or more is red. Above 25 up to 50 it
        /// blends from yellow toward red. Above 10 up to 25 it blends from red toward yellow. Above
        /// 5 up to 10 it blends from blue toward red. Any exception returns red.
        /// </summary>
        public Color getColorPPV(double myppv)
        {

            try
            {
                if (myppv >= 50)
                {
                    return Color.Red;
                }
                else if (myppv > 25)
                {
                    // The blend factor is the position within the band. For example, 37.5 gives
                    // (37.5 - 25) / 25 = 0.5, halfway between yellow and red.
                    Microsoft.Xna.Framework.Color color = Microsoft.Xna.Framework.Color.Lerp(Microsoft.Xna.Framework.Color.Yellow, Microsoft.Xna.Framework.Color.Red, (float)((myppv - 25) / 25.0));
                    return Color.FromArgb(color.R, color.G, color.B);
                }
                else if (myppv > 10)
                {
                    Microsoft.Xna.Framework.Color color = Microsoft.Xna.Framework.Color.Lerp(Microsoft.Xna.Framework.Color.Red, Microsoft.Xna.Framework.Color.Yellow, (float)((myppv - 10) / 15.0));
                    return Color.FromArgb(color.R, color.G, color.B);
                }
                else if (myppv > 5)
                {
                    Microsoft.Xna.Framework.Color color = Microsoft.Xna.Framework.Color.Lerp(Microsoft.Xna.Framework.Color.Blue, Microsoft.Xna.Framework.Color.Red, (float)((myppv - 5) / 5.0));
                    return Color.FromArgb(color.R, color.G, color.B);
                }
                // At 5 or below the color is blue, with alpha rising from 0 at 0 to 255 at 5. For
                // example, 2.5 gives Math.Round(127.5) = 128. A negative value gives a negative
                // alpha, FromArgb throws, and the catch returns red.
                Microsoft.Xna.Framework.Color lowColor = Microsoft.Xna.Framework.Color.Lerp(Microsoft.Xna.Framework.Color.Blue, Microsoft.Xna.Framework.Color.Blue, (float)(myppv / 5.0));
                return Color.FromArgb((int)Math.Round(myppv / 5.0 * 255), lowColor.R, lowColor.G, lowColor.B);
            }
            catch
            {

                return Color.Red;
            }
        }
        /// <summary>
        /// Reloads the attenuation laws and keeps the one whose Name equals Main's selected law,
        /// then refreshes the map data. If no law matches, First throws, and the catch leaves
        /// myPpvMouseMove and the map unchanged.
        /// </summary>
        public void updateMyppv()
        {
            try
            {
                List<WinFormsGraphicsDevice.Class.Elements_Class.PpvClass> ppvs = DatabaseExtraction.getAttenuationLaws(Main);
                myPpvMouseMove = ppvs.First(x => x.Name == Main.getSelectedAttenuationLaw());
                Map.UpdateData(true, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ends any marker drag when the map loses focus. It requires a terrain and a four-entry
        /// blast center. It hides the coordinate label and recomputes UTM entries 0 and 1 from
        /// latitude and longitude in entries 2 and 3, so both forms of the center match the last
        /// dragged position.
        /// </summary>
        public void Map_Leave(object sender, EventArgs e)
        {
            try
            {
                if (Main.GetInstance(null).getTerrain() == null || Main.getTerrain().CenterOfBlast.Count < 4) { return; }

                selectedMarker = false;
                labelCenter.Visible = false;

                // Atualiza o centro do furo para a utm novamente
                Topograph.ConvertBetweenUTMandLatLong ConvertPositionToMeter = new Topograph.ConvertBetweenUTMandLatLong();
                ConvertPositionToMeter.Hemi = hemi;
                ConvertPositionToMeter.Zone = Zone;
                ConvertPositionToMeter.ToUTM(Main.getTerrain().CenterOfBlast[2], Main.getTerrain().CenterOfBlast[3]);

                Main.getTerrain().CenterOfBlast[0] = ConvertPositionToMeter.X;
                Main.getTerrain().CenterOfBlast[1] = ConvertPositionToMeter.Y;
            }
            catch { }
        }
    }
}
