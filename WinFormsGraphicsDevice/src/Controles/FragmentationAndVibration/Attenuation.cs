/*
 * Recomputes the attenuation view from listVibrationInfo: each valid record's Trans, Vert, Longi
 * or Sum value is plotted against a scaled distance, a power law K·SD^β is fitted in log10 space
 * for every component, and the fitted curve is drawn beside the points. Shared switches on Main
 * pick the distance (SdSquare when switchButtonScaledDistance is on, SdCubic otherwise) and the
 * fitting routine (RegresionMMQ2D or RegresionByMinRes2D). selectedChart decides which component
 * is copied to chartMain, written into Main's K, alfa and beta labels, and checked for outliers.
 * Outlier flags are stored back on the records themselves. The method works on state held in this
 * class and in Main, and calls mountConfidenceLevel only after the fits, labels and flags of the
 * run are in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Export;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Controles.Import.Vibration;
using static WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    public partial class Attenuation : UserControl
    {

        /// <summary>
        /// Takes no arguments and returns nothing. It reads isLog, selectedChart, listVibrationInfo
        /// and several controls on Main, and writes tReg, lReg, vReg, sReg, indexOutlaiers and each
        /// record's IsOutlier. Each run resets axis scales, series types and flags before
        /// rebuilding, so calling it again after an input changes replaces the previous result
        /// instead of adding to it.
        /// </summary>
        public void updateInfo()
        {
            // Two records is the least a line through log–log points needs; with fewer, a toast is
            // shown and no chart or label changes. The count includes records whose IsValid is
            // false, so a list of two with one invalid record still gets past this check.
            if (listVibrationInfo.Count < 2)
            {
                ToastNotification.Show(this, "You need more points...");
                return;
            }

            // Everything below runs inside this try, and the catch at the end is empty. A failure
            // at any step stops the update with no message, leaving the charts and labels changed
            // up to that step.
            try
            {
                // isLog only changes how the five charts scale their axes. The data bound later,
                // and the fits, are the same in both modes.
                if (isLog)
                {

                    // An Interval of 0 lets the chart choose tick spacing itself. Each chart's
                    // first chart area is set alike on both axes with base 10.
                    chartTran.ChartAreas[0].AxisX.IsLogarithmic = true;
                    chartTran.ChartAreas[0].AxisX.LogarithmBase = 10;
                    chartTran.ChartAreas[0].AxisX.Interval = 0;
                    chartTran.ChartAreas[0].AxisY.IsLogarithmic = true;
                    chartTran.ChartAreas[0].AxisY.LogarithmBase = 10;
                    chartTran.ChartAreas[0].AxisY.Interval = 0;

                    chartLong.ChartAreas[0].AxisX.IsLogarithmic = true;
                    chartLong.ChartAreas[0].AxisX.LogarithmBase = 10;
                    chartLong.ChartAreas[0].AxisX.Interval = 0;
                    chartLong.ChartAreas[0].AxisY.IsLogarithmic = true;
                    chartLong.ChartAreas[0].AxisY.LogarithmBase = 10;
                    chartLong.ChartAreas[0].AxisY.Interval = 0;

                    chartVert.ChartAreas[0].AxisX.IsLogarithmic = true;
                    chartVert.ChartAreas[0].AxisX.LogarithmBase = 10;
                    chartVert.ChartAreas[0].AxisX.Interval = 0;
                    chartVert.ChartAreas[0].AxisY.IsLogarithmic = true;
                    chartVert.ChartAreas[0].AxisY.LogarithmBase = 10;
                    chartVert.ChartAreas[0].AxisY.Interval = 0;

                    chartMain.ChartAreas[0].AxisX.IsLogarithmic = true;
                    chartMain.ChartAreas[0].AxisX.LogarithmBase = 10;
                    chartMain.ChartAreas[0].AxisX.Interval = 0;
                    chartMain.ChartAreas[0].AxisY.IsLogarithmic = true;
                    chartMain.ChartAreas[0].AxisY.LogarithmBase = 10;
                    chartMain.ChartAreas[0].AxisY.Interval = 0;

                    chartSum.ChartAreas[0].AxisX.IsLogarithmic = true;
                    chartSum.ChartAreas[0].AxisX.LogarithmBase = 10;
                    chartSum.ChartAreas[0].AxisX.Interval = 0;
                    chartSum.ChartAreas[0].AxisY.IsLogarithmic = true;
                    chartSum.ChartAreas[0].AxisY.LogarithmBase = 10;
                    chartSum.ChartAreas[0].AxisY.Interval = 0;

                }
                else
                {
                    // Linear mode clears the log flag on each axis. LogarithmBase is left as it
                    // was, since the chart only uses it while IsLogarithmic is true.
                    chartTran.ChartAreas[0].AxisX.IsLogarithmic = false;
                    chartTran.ChartAreas[0].AxisX.Interval = 0;
                    chartTran.ChartAreas[0].AxisY.IsLogarithmic = false;
                    chartTran.ChartAreas[0].AxisY.Interval = 0;

                    chartLong.ChartAreas[0].AxisX.IsLogarithmic = false;
                    chartLong.ChartAreas[0].AxisX.Interval = 0;
                    chartLong.ChartAreas[0].AxisY.IsLogarithmic = false;
                    chartLong.ChartAreas[0].AxisY.Interval = 0;

                    chartVert.ChartAreas[0].AxisX.IsLogarithmic = false;
                    chartVert.ChartAreas[0].AxisX.Interval = 0;
                    chartVert.ChartAreas[0].AxisY.IsLogarithmic = false;
                    chartVert.ChartAreas[0].AxisY.Interval = 0;

                    chartSum.ChartAreas[0].AxisX.IsLogarithmic = false;
                    chartSum.ChartAreas[0].AxisX.Interval = 0;
                    chartSum.ChartAreas[0].AxisY.IsLogarithmic = false;
                    chartSum.ChartAreas[0].AxisY.Interval = 0;

                    chartMain.ChartAreas[0].AxisX.IsLogarithmic = false;
                    chartMain.ChartAreas[0].AxisX.Interval = 0;
                    // Only chartMain's X axis gets the whole-number label format, and only in
                    // linear mode. In log mode, whatever format the axis already had stays in
                    // place.
                    chartMain.ChartAreas[0].AxisX.LabelStyle.Format = "0";
                    chartMain.ChartAreas[0].AxisY.IsLogarithmic = false;
                    chartMain.ChartAreas[0].AxisY.Interval = 0;
                }
                // On every chart, series 0 holds the measured points and series 1 the fitted
                // curve, so each chart needs at least two series for these indexes.
                chartTran.Series[0].ChartType = SeriesChartType.Point;
                chartVert.Series[0].ChartType = SeriesChartType.Point;
                chartLong.Series[0].ChartType = SeriesChartType.Point;
                chartSum.Series[0].ChartType = SeriesChartType.Point;
                chartMain.Series[0].ChartType = SeriesChartType.Point;

                chartTran.Series[1].ChartType = SeriesChartType.Line;
                chartVert.Series[1].ChartType = SeriesChartType.Line;
                chartLong.Series[1].ChartType = SeriesChartType.Line;
                chartSum.Series[1].ChartType = SeriesChartType.Line;
                chartMain.Series[1].ChartType = SeriesChartType.Line;


                // Flags from an earlier run are cleared first. A record no longer judged an
                // outlier, or a run with selectedChart outside 1 to 4, is then left unflagged.
                foreach (VibrationInfo vibrationInfo in listVibrationInfo)
                {
                    vibrationInfo.IsOutlier = false;
                }
                // The list is replaced by a new list ordered by SdSquare, whichever distance is
                // plotted. The line series are joined in this order, and the outlier indexes later
                // map back through this same order.
                listVibrationInfo = listVibrationInfo.OrderBy(x => x.SdSquare).ToList();


                // Measured points are bound only to enabled charts. A disabled chart keeps
                // whatever points it had, and its matching button is shown instead.
                if (chartTran.Enabled)
                {
                    // The nested conditional gives SdSquare values when switchButtonScaledDistance
                    // is on and SdCubic values otherwise; Y is Trans. DataBindXY pairs the two
                    // lists by position. That works because both use the same IsValid filter over
                    // the same ordered list, so they match in length and order.
                    chartTran.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Trans).ToList());

                    // The button beside a chart is visible only while that chart is disabled.
                    buttonX1.Visible = false;
                }
                else
                {
                    buttonX1.Visible = true;
                }

                if (chartVert.Enabled)
                {
                    // Same pairing as the first chart, with Vert as the Y value.
                    chartVert.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Vert).ToList());

                    buttonX2.Visible = false;
                }
                else
                {
                    buttonX2.Visible = true;
                }

                if (chartLong.Enabled)
                {
                    // Same pairing, with Longi as the Y value.
                    chartLong.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Longi).ToList());

                    buttonX3.Visible = false;
                }
                else
                {
                    buttonX3.Visible = true;
                }

                if (chartSum.Enabled)
                {
                    // Same pairing, with Sum as the Y value.
                    chartSum.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Sum).ToList());

                    buttonX4.Visible = false;
                }
                else
                {
                    buttonX4.Visible = true;
                }

                // All fits use log10 of distance against log10 of the component, so a power law
                // value = K·SD^β becomes a straight line, log value = log K + β·log SD. The switch
                // on means RegresionMMQ2D; off means RegresionByMinRes2D. Z is always 0. A zero or
                // negative value gives negative infinity or NaN from Math.Log10 before the cast to
                // float.
                if (Main.switchButtonRegression.Value)
                {
                    // All four components are fitted on every run, even for disabled charts,
                    // because the curves in series 1 are bound for all four below.
                    tReg = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RegresionMMQ2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Trans), 0)).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Trans), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Trans), 0)).ToList()));

                    lReg = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RegresionMMQ2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Longi), 0)).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Longi), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Longi), 0)).ToList()));

                    vReg = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RegresionMMQ2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Vert), 0)).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Vert), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Vert), 0)).ToList()));

                    sReg = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RegresionMMQ2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Sum), 0)).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Sum), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Sum), 0)).ToList()));

                }
                else
                {
                    // Same four fits through the other routine, with the same log10 inputs and the
                    // same distance choice.
                    tReg = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RegresionByMinRes2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Trans), 0)).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Trans), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Trans), 0)).ToList()));
                    lReg = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RegresionByMinRes2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Longi), 0)).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Longi), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Longi), 0)).ToList()));

                    vReg = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RegresionByMinRes2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Vert), 0)).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Vert), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Vert), 0)).ToList()));

                    sReg = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RegresionByMinRes2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Sum), 0)).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Sum), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Sum), 0)).ToList()));
                }

                // The code treats the fit's X as the log10 intercept and turns it into the
                // coefficient K, while Y is kept as the exponent β. For example, X = 3 and Y =
                // -1.6 give K = 1000. The curve then predicts 1000 × 10^-1.6 ≈ 25.1 at a distance
                // of 10.
                tReg = new Microsoft.Xna.Framework.Vector3((float)Math.Pow(10, tReg.X), tReg.Y, 0);
                lReg = new Microsoft.Xna.Framework.Vector3((float)Math.Pow(10, lReg.X), lReg.Y, 0);
                vReg = new Microsoft.Xna.Framework.Vector3((float)Math.Pow(10, vReg.X), vReg.Y, 0);
                sReg = new Microsoft.Xna.Framework.Vector3((float)Math.Pow(10, sReg.X), sReg.Y, 0);

                // Fitted curves are bound to every chart, enabled or not, at the same X values as
                // the points. Each curve is therefore a polyline through K·SD^β at the measured
                // distances. The exponent base follows the same switch as the X values, so the
                // curve and the points share one distance.
                chartTran.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, tReg.Y) * tReg.X : Math.Pow(x.SdCubic, tReg.Y) * tReg.X).ToList());
                chartLong.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, lReg.Y) * lReg.X : Math.Pow(x.SdCubic, lReg.Y) * lReg.X).ToList());
                chartVert.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, vReg.Y) * vReg.X : Math.Pow(x.SdCubic, vReg.Y) * vReg.X).ToList());
                chartSum.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, sReg.Y) * sReg.X : Math.Pow(x.SdCubic, sReg.Y) * sReg.X).ToList());


                // These lists and indexOutlaiers are rebuilt on each run. When selectedChart is
                // not 1 to 4, indexOutlaiers stays empty and chartMain keeps its previous data and
                // title, and the K, alfa and beta labels keep their previous text.
                List<double> listSelectValue = new List<double>();
                List<double> listBindedValue = new List<double>();
                indexOutlaiers = new List<int>();

                // Cases 1 to 4 put Trans, Vert, Longi and Sum on chartMain with the fits tReg,
                // vReg, lReg and sReg. Each case binds points and curve, sets the title, fills the
                // labels and flags outliers.
                switch (selectedChart)
                {
                    case 1:
                        // chartMain repeats the chosen component's points and curve. They are
                        // bound whether or not that component's own chart is enabled.
                        chartMain.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Trans).ToList());
                        chartMain.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, tReg.Y) * tReg.X : Math.Pow(x.SdCubic, tReg.Y) * tReg.X).ToList());

                        chartMain.Titles[0].Text = "TRAN";

                        // k1 shows K rounded to a whole number. alfa is -β/2 with SdSquare and
                        // -β/3 with SdCubic; with β = -1.6 that gives 0.80 or 0.53, and beta1
                        // shows -1.60.
                        Main.k1.Text = $"{tReg.X:0}";
                        Main.alfa1.Text = $"{(Main.switchButtonScaledDistance.Value ? -tReg.Y / 2.0f : -tReg.Y / 3.0f):0.00}";
                        Main.beta1.Text = $"{tReg.Y:0.00}";

                        // alfa2 and beta2 get the same values as alfa1 and beta1. k2 is not
                        // written anywhere in this method.
                        Main.alfa2.Text = $"{(Main.switchButtonScaledDistance.Value ? -tReg.Y / 2.0f : -tReg.Y / 3.0f):0.00}";
                        Main.beta2.Text = $"{tReg.Y:0.00}";

                        // The same distance choice and valid filter are applied again, so index i
                        // here matches index i of the valid records used for marking below.
                        listSelectValue = Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList());
                        listBindedValue = listVibrationInfo.Where(x => x.IsValid).Select(x => x.Trans).ToList();
                        List<Microsoft.Xna.Framework.Vector3> lisloogden = new List<Microsoft.Xna.Framework.Vector3>();
                        // Each point is (log10 distance, log10 component) with Z at 0, the same
                        // log–log form the regression received. A zero or negative value again
                        // gives an infinite or NaN coordinate.
                        for (int i = 0; i < listSelectValue.Count; i++)
                        {
                            lisloogden.Add(new Microsoft.Xna.Framework.Vector3((float)Math.Log10(listSelectValue[i]), (float)Math.Log10(listBindedValue[i]), 0));
                        }
                        // The code uses the returned integers as positions in lisloogden, which
                        // are positions among valid records only, not in listVibrationInfo.
                        indexOutlaiers = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.detectOutliers2D(lisloogden);

                        // lisloogden2 holds the same valid records in the same order, so each
                        // returned position reaches the matching record. VibrationInfo is a
                        // reference type, since its foreach variable is assigned to, so setting
                        // IsOutlier here changes the records held in listVibrationInfo.
                        var lisloogden2 = listVibrationInfo.Where(x => x.IsValid).ToList();
                        foreach (VibrationInfo vibrationInfo in listVibrationInfo)
                        {
                            vibrationInfo.IsOutlier = false;
                        }

                        // Only valid records can be flagged; records with IsValid false stay false
                        // after the reset just above.
                        for (int i = 0; i < indexOutlaiers.Count; i++)
                        {
                            lisloogden2[indexOutlaiers[i]].IsOutlier = true;
                        }
                        break;
                    // Same steps as case 1, using Vert and vReg, with the title VERT.
                    case 2:

                        chartMain.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Vert).ToList());
                        chartMain.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, vReg.Y) * vReg.X : Math.Pow(x.SdCubic, vReg.Y) * vReg.X).ToList());


                        chartMain.Titles[0].Text = "VERT";

                        // With vReg, for example X after conversion 500 and Y -1.2 show k1 500,
                        // alfa 0.60 with SdSquare or 0.40 with SdCubic, and beta -1.20.
                        Main.k1.Text = $"{vReg.X:0}";
                        Main.alfa1.Text = $"{(Main.switchButtonScaledDistance.Value ? -vReg.Y / 2.0f : -vReg.Y / 3.0f):0.00}";
                        Main.beta1.Text = $"{vReg.Y:0.00}";

                        Main.alfa2.Text = $"{(Main.switchButtonScaledDistance.Value ? -vReg.Y / 2.0f : -vReg.Y / 3.0f):0.00}";
                        Main.beta2.Text = $"{vReg.Y:0.00}";

                        // Distances are rebuilt with the same filter so the log pairs line up with
                        // the Vert values by position.
                        listSelectValue = Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList());
                        listBindedValue = listVibrationInfo.Where(x => x.IsValid).Select(x => x.Vert).ToList();
                        List<Microsoft.Xna.Framework.Vector3> lisloogden3 = new List<Microsoft.Xna.Framework.Vector3>();
                        for (int i = 0; i < listSelectValue.Count; i++)
                        {
                            lisloogden3.Add(new Microsoft.Xna.Framework.Vector3((float)Math.Log10(listSelectValue[i]), (float)Math.Log10(listBindedValue[i]), 0));
                        }
                        // Positions returned here index lisloogden4, the valid-only list built
                        // next.
                        indexOutlaiers = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.detectOutliers2D(lisloogden3);


                        var lisloogden4 = listVibrationInfo.Where(x => x.IsValid).ToList();
                        foreach (VibrationInfo vibrationInfo in listVibrationInfo)
                        {
                            vibrationInfo.IsOutlier = false;
                        }

                        for (int i = 0; i < indexOutlaiers.Count; i++)
                        {
                            lisloogden4[indexOutlaiers[i]].IsOutlier = true;
                        }
                        break;
                    // Same steps as case 1, using Longi and lReg, with the title LONG.
                    case 3:
                        chartMain.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Longi).ToList());
                        chartMain.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, lReg.Y) * lReg.X : Math.Pow(x.SdCubic, lReg.Y) * lReg.X).ToList());


                        chartMain.Titles[0].Text = "LONG";

                        Main.k1.Text = $"{lReg.X:0}";
                        Main.alfa1.Text = $"{(Main.switchButtonScaledDistance.Value ? -lReg.Y / 2.0f : -lReg.Y / 3.0f):0.00}";
                        Main.beta1.Text = $"{lReg.Y:0.00}";

                        Main.alfa2.Text = $"{(Main.switchButtonScaledDistance.Value ? -lReg.Y / 2.0f : -lReg.Y / 3.0f):0.00}";
                        Main.beta2.Text = $"{lReg.Y:0.00}";

                        // Distances and Longi values are paired by position, as in the other
                        // cases.
                        listSelectValue = Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList());
                        listBindedValue = listVibrationInfo.Where(x => x.IsValid).Select(x => x.Longi).ToList();
                        List<Microsoft.Xna.Framework.Vector3> lisloogden5 = new List<Microsoft.Xna.Framework.Vector3>();
                        for (int i = 0; i < listSelectValue.Count; i++)
                        {
                            lisloogden5.Add(new Microsoft.Xna.Framework.Vector3((float)Math.Log10(listSelectValue[i]), (float)Math.Log10(listBindedValue[i]), 0));
                        }
                        // Positions returned here index lisloogden6, the valid-only list in the
                        // same order.
                        indexOutlaiers = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.detectOutliers2D(lisloogden5);


                        var lisloogden6 = listVibrationInfo.Where(x => x.IsValid).ToList();
                        foreach (VibrationInfo vibrationInfo in listVibrationInfo)
                        {
                            vibrationInfo.IsOutlier = false;
                        }

                        for (int i = 0; i < indexOutlaiers.Count; i++)
                        {
                            lisloogden6[indexOutlaiers[i]].IsOutlier = true;
                        }
                        break;
                    // Same steps as case 1, using Sum and sReg, with the title VECTOR SUM.
                    case 4:
                        chartMain.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Sum).ToList());
                        chartMain.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList()), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, sReg.Y) * sReg.X : Math.Pow(x.SdCubic, sReg.Y) * sReg.X).ToList());


                        chartMain.Titles[0].Text = "VECTOR SUM";

                        Main.k1.Text = $"{sReg.X:0}";
                        Main.alfa1.Text = $"{(Main.switchButtonScaledDistance.Value ? -sReg.Y / 2.0f : -sReg.Y / 3.0f):0.00}";
                        Main.beta1.Text = $"{sReg.Y:0.00}";

                        Main.alfa2.Text = $"{(Main.switchButtonScaledDistance.Value ? -sReg.Y / 2.0f : -sReg.Y / 3.0f):0.00}";
                        Main.beta2.Text = $"{sReg.Y:0.00}";

                        // Distances and Sum values are paired by position, as in the other cases.
                        listSelectValue = Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : (!Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList());
                        listBindedValue = listVibrationInfo.Where(x => x.IsValid).Select(x => x.Sum).ToList();
                        List<Microsoft.Xna.Framework.Vector3> lisloogden7 = new List<Microsoft.Xna.Framework.Vector3>();
                        for (int i = 0; i < listSelectValue.Count; i++)
                        {
                            lisloogden7.Add(new Microsoft.Xna.Framework.Vector3((float)Math.Log10(listSelectValue[i]), (float)Math.Log10(listBindedValue[i]), 0));
                        }
                        // Positions returned here index lisloogden8, the valid-only list in the
                        // same order.
                        indexOutlaiers = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.detectOutliers2D(lisloogden7);


                        var lisloogden8 = listVibrationInfo.Where(x => x.IsValid).ToList();
                        foreach (VibrationInfo vibrationInfo in listVibrationInfo)
                        {
                            vibrationInfo.IsOutlier = false;
                        }

                        for (int i = 0; i < indexOutlaiers.Count; i++)
                        {
                            lisloogden8[indexOutlaiers[i]].IsOutlier = true;
                        }
                        break;
                }
                // Every point now in chartMain's series 0 is given the same blue marker after
                // binding. When selectedChart was outside 1 to 4, this recolours the points left
                // from an earlier run.
                for (int i = 0; i < chartMain.Series[0].Points.Count; i++)
                {
                    chartMain.Series[0].Points[i].MarkerColor = Color.FromArgb(63, 139, 240);
                }


                // Any percent signs typed into textBoxConfidenceLevel are removed before one is
                // added back. Both 95 and 95% therefore produce PPV (95%) =.
                Main.ppv2.Text = "PPV (" + Main.textBoxConfidenceLevel.Text.Replace("%", "") + "%) =";

                // Update makes each chart repaint now with the data bound above, instead of
                // waiting for the next paint message.
                chartTran.Update();
                chartVert.Update();
                chartLong.Update();
                chartSum.Update();
                chartMain.Update();

                // mountConfidenceLevel is called only after this run's fits, labels, outlier flags
                // and confidence text are in place.
                mountConfidenceLevel();

                // Refresh repaints the Main items straight away. k2 is refreshed too, though this
                // method does not change its text.
                Main.alfa1.Refresh();
                Main.beta1.Refresh();
                Main.k1.Refresh();
                Main.alfa2.Refresh();
                Main.beta2.Refresh();
                Main.k2.Refresh();
                Main.itemContainerPPVLAW.Refresh();
            }

            catch { }


        }
    }
}
