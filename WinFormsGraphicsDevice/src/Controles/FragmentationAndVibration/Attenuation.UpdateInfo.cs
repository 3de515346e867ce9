/*
 * Refits and redraws the attenuation charts of the Attenuation control from its list of vibration
 * records. updateInfo stops when there are fewer than two records. Otherwise it sets linear or
 * base-10 log axes on five charts, sorts the records, and binds the measured points (series 0) and
 * fitted curves (series 1) of the four components. Each component is fitted in log-log space with
 * one of two Mathes regressions, chosen by a switch on Main. The component picked by selectedChart
 * is copied to chartMain, its coefficients go to labels on Main, and its outliers are flagged on
 * the records. The state shared across the steps is listVibrationInfo, the fit vectors tReg, lReg,
 * vReg and sReg, indexOutlaiers, and controls on Main.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NGenerics.DataStructures.Mathematical;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;
using WinFormsGraphicsDevice.Controles.Import.Vibration;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    public partial class Attenuation : UserControl
    {
        #region Methods

        /// <summary>
        /// Rebuilds charts, fits, labels and outlier flags from the current records, isLog, Main's
        /// switches and selectedChart, so it can be called again after any of these change.
        /// </summary>
        public void updateInfo()

        {
            // The count covers every record, valid or not. With zero or one record, a red toast
            // shows for 5000 ms and the method returns before any chart, fit or label is touched.
            if (listVibrationInfo.Count < 2)
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "You need more points...", null, 5000, DevComponents.DotNetBar.eToastGlowColor.Red);
                return;
            }

            // Any exception inside this block is caught and discarded, so the method returns
            // quietly. Charts or labels already updated keep their new state and the rest keep the
            // old one.
            try
            {
                // isLog switches all five charts together. An Interval of 0 lets each chart pick
                // its own axis spacing for the new scale instead of keeping an earlier fixed
                // value.
                if (isLog)
                {
                    chartTran.ChartAreas[0].AxisX.IsLogarithmic = true;
                    chartTran.ChartAreas[0].AxisX.LogarithmBase = 10d;
                    chartTran.ChartAreas[0].AxisX.Interval = 0;

                    chartTran.ChartAreas[0].AxisY.IsLogarithmic = true;
                    chartTran.ChartAreas[0].AxisY.LogarithmBase = 10d;
                    chartTran.ChartAreas[0].AxisY.Interval = 0;

                    chartLong.ChartAreas[0].AxisX.IsLogarithmic = true;
                    chartLong.ChartAreas[0].AxisX.LogarithmBase = 10d;
                    chartLong.ChartAreas[0].AxisX.Interval = 0;

                    chartLong.ChartAreas[0].AxisY.IsLogarithmic = true;
                    chartLong.ChartAreas[0].AxisY.LogarithmBase = 10d;
                    chartLong.ChartAreas[0].AxisY.Interval = 0;

                    chartVert.ChartAreas[0].AxisX.IsLogarithmic = true;
                    chartVert.ChartAreas[0].AxisX.LogarithmBase = 10d;
                    chartVert.ChartAreas[0].AxisX.Interval = 0;

                    chartVert.ChartAreas[0].AxisY.IsLogarithmic = true;
                    chartVert.ChartAreas[0].AxisY.LogarithmBase = 10d;
                    chartVert.ChartAreas[0].AxisY.Interval = 0;

                    chartMain.ChartAreas[0].AxisX.IsLogarithmic = true;
                    chartMain.ChartAreas[0].AxisX.LogarithmBase = 10d;
                    chartMain.ChartAreas[0].AxisX.Interval = 0;

                    chartMain.ChartAreas[0].AxisY.IsLogarithmic = true;
                    chartMain.ChartAreas[0].AxisY.LogarithmBase = 10d;
                    chartMain.ChartAreas[0].AxisY.Interval = 0;

                    chartSum.ChartAreas[0].AxisX.IsLogarithmic = true;
                    chartSum.ChartAreas[0].AxisX.LogarithmBase = 10d;
                    chartSum.ChartAreas[0].AxisX.Interval = 0;

                    chartSum.ChartAreas[0].AxisY.IsLogarithmic = true;
                    chartSum.ChartAreas[0].AxisY.LogarithmBase = 10d;
                    chartSum.ChartAreas[0].AxisY.Interval = 0;
                }
                else
                {
                    // LogarithmBase is left untouched in this branch; IsLogarithmic alone decides
                    // the scale, so the base set before only matters once log mode is turned back
                    // on.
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
                    // Whole-number labels are set only on chartMain's X axis and only here. The
                    // log branch does not reset this format, so it stays in effect after switching
                    // back to log mode.
                    chartMain.ChartAreas[0].AxisX.LabelStyle.Format = "0";
                    chartMain.ChartAreas[0].AxisY.IsLogarithmic = false;
                    chartMain.ChartAreas[0].AxisY.Interval = 0;
                }

                // In every chart, series 0 holds the measured records as markers and series 1 the
                // fitted curve as a line. All later bindings rely on these two indexes.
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

                // Flags start cleared so that a record marked in an earlier call, or under another
                // component, is not carried over. If selectedChart matches no case below, every
                // record stays unflagged.
                foreach (VibrationInfo x in listVibrationInfo)
                {
                    x.IsOutlier = false;
                }

                // Sorting by SdSquare replaces the list with a new ordered one. Every later
                // projection filters this same list with IsValid, so x lists, y lists, fit points
                // and the valid-record list used for outliers all share one index order.
                listVibrationInfo = listVibrationInfo.OrderBy(x => x.SdSquare).ToList();

                // A component chart is filled only while enabled. When it is disabled its points
                // are left as they were and the matching buttonX is shown instead; that button is
                // hidden again once the chart is enabled.
                if (chartTran.Enabled)
                {
                    // X values are SdSquare when Main's scaled-distance switch is on and SdCubic
                    // when it is off. Y values are the Trans readings of the same valid records in
                    // the same order, so the two lists pair up item by item.
                    chartTran.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Trans).ToList());
                    buttonX1.Visible = false;
                }
                else
                {
                    buttonX1.Visible = true;
                }

                // Same binding for the Vert component, with x chosen by the same switch.
                if (chartVert.Enabled)
                {
                    chartVert.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Vert).ToList());
                    buttonX2.Visible = false;
                }
                else
                {
                    buttonX2.Visible = true;
                }

                // Same binding for the Longi component.
                if (chartLong.Enabled)
                {
                    chartLong.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Longi).ToList());
                    buttonX3.Visible = false;
                }
                else
                {
                    buttonX3.Visible = true;
                }

                // Same binding for the Sum component.
                if (chartSum.Enabled)
                {
                    chartSum.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x => x.Sum).ToList());
                    buttonX4.Visible = false;
                }
                else
                {
                    buttonX4.Visible = true;
                }

                // Each component is fitted on points (log10 x, log10 y, 0), with x taken as on the
                // charts. The regression switch picks RegresionMMQ2D when on and
                // RegresionByMinRes2D when off. Log10 needs positive values: a zero reading gives
                // negative infinity and a negative one gives NaN, and these go into the fit as
                // they are.
                if (Main.switchButtonRegression.Value)
                {
                    tReg = Mathes.RegresionMMQ2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Trans), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Trans), 0)).ToList());
                    lReg = Mathes.RegresionMMQ2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Longi), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Longi), 0)).ToList());
                    vReg = Mathes.RegresionMMQ2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Vert), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Vert), 0)).ToList());
                    sReg = Mathes.RegresionMMQ2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Sum), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Sum), 0)).ToList());
                }
                else
                {
                    // Same four fits through the other regression routine. Both branches feed the
                    // identical conversion that follows.
                    tReg = Mathes.RegresionByMinRes2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Trans), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Trans), 0)).ToList());
                    lReg = Mathes.RegresionByMinRes2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Longi), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Longi), 0)).ToList());
                    vReg = Mathes.RegresionByMinRes2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Vert), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Vert), 0)).ToList());
                    sReg = Mathes.RegresionByMinRes2D(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdSquare), (float)Math.Log10(x.Sum), 0)).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => new Microsoft.Xna.Framework.Vector3((float)Math.Log10(x.SdCubic), (float)Math.Log10(x.Sum), 0)).ToList());
                }

                // From here on, each fit's X is used as the log10 of the coefficient and Y as the
                // exponent. X becomes 10^X and Y is kept, so each curve is y = X·x^Y. For example,
                // a fit of X = 3, Y = -1.6 becomes X = 1000, and at x = 10 the curve gives
                // 1000·10^-1.6 ≈ 25.1. The curve bindings and label formatting below all read the
                // converted X, so this step must come first.
                tReg = new(((float)Math.Pow(10, tReg.X)), tReg.Y, 0);
                lReg = new(((float)Math.Pow(10, lReg.X)), lReg.Y, 0);
                vReg = new(((float)Math.Pow(10, vReg.X)), vReg.Y, 0);
                sReg = new(((float)Math.Pow(10, sReg.X)), sReg.Y, 0);

                // Each fitted curve is evaluated at the x of every valid record rather than on its
                // own grid. The line therefore has as many points as the marker series and bends
                // only where records lie. These curves are bound whether or not the chart is
                // enabled.
                chartTran.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, tReg.Y) * tReg.X :
                Math.Pow(x.SdCubic, tReg.Y) * tReg.X).ToList());

                chartLong.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, lReg.Y) * lReg.X :
                Math.Pow(x.SdCubic, lReg.Y) * lReg.X).ToList());

                chartVert.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, vReg.Y) * vReg.X :
                Math.Pow(x.SdCubic, vReg.Y) * vReg.X).ToList());

                chartSum.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x => Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, sReg.Y) * sReg.X :
                                Math.Pow(x.SdCubic, sReg.Y) * sReg.X).ToList());

                // tAxisX and tAxisy hold the x and y lists of the component shown in chartMain;
                // they are used only to build the points for outlier detection.
                List<double> tAxisX = new(), tAxisy = new();
                // Emptied before the switch, so a selectedChart that matches no case leaves no
                // indexes from an earlier call.
                indexOutlaiers = [];

                // selectedChart picks the component shown in chartMain: 1 Trans, 2 Vert, 3 Longi,
                // 4 Sum. Each case follows the same steps with its own fit vector: bind markers
                // and curve, set the title, write the coefficients to Main, then detect and flag
                // outliers.
                switch (selectedChart)
                {
                    case 1:
                        chartMain.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x =>
                            x.Trans).ToList());
                        chartMain.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x =>
                            Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, tReg.Y) * tReg.X :
                        Math.Pow(x.SdCubic, tReg.Y) * tReg.X).ToList());
                        chartMain.Titles[0].Text = "TRAN";
                        // k1 shows the converted coefficient with no decimals. Alfa is the negated
                        // exponent divided by 2 when the scaled-distance switch is on and by 3
                        // when off; beta is the exponent itself. With Y = -1.6, alfa shows 0.80 or
                        // 0.53 and beta shows -1.60. Both label pairs get the same values, and k2
                        // is not set here.
                        Main.k1.Text = string.Format("{0:0}", tReg.X);
                        Main.alfa1.Text = string.Format("{0:0.00}", Main.switchButtonScaledDistance.Value ? -tReg.Y / 2 : -tReg.Y / 3);
                        Main.beta1.Text = string.Format("{0:0.00}", tReg.Y);
                        Main.alfa2.Text = string.Format("{0:0.00}", Main.switchButtonScaledDistance.Value ? -tReg.Y / 2 : -tReg.Y / 3);
                        Main.beta2.Text = string.Format("{0:0.00}", tReg.Y);
                        // X list for detection, chosen by the same switch as the bindings above.
                        tAxisX = Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList();
                        tAxisy = listVibrationInfo.Where(x => x.IsValid).Select(x => x.Trans).ToList();
                        // Outlier detection works on the same log-log points as the fit, rebuilt
                        // here from tAxisX and tAxisy. Both lists come from the valid records in
                        // sorted order, so they have equal length.
                        List<Microsoft.Xna.Framework.Vector3> points = [];
                        for (int i = 0; i < tAxisX.Count; i++)
                        {
                            points.Add(new Microsoft.Xna.Framework.Vector3((float)Math.Log10(tAxisX[i]), ((float)Math.Log10(tAxisy[i])), 0));
                        }

                        // detectOutliers2D returns positions within points, which are also
                        // positions within the valid-record list built next, because both filter
                        // the same sorted list with IsValid. For example, with records A, B, C, D
                        // where only B is invalid, points holds A, C, D and an index of 1 flags C.
                        indexOutlaiers = Mathes.detectOutliers2D(points);

                        var _listVibrationInfo = listVibrationInfo.Where(x => x.IsValid).ToList();
                        // Flags are cleared again just before marking, so only the outliers of the
                        // component now shown stay set.
                        foreach (VibrationInfo x in listVibrationInfo)
                        {
                            x.IsOutlier = false;
                        }
                        // Each returned index goes straight into the valid-only list. The records
                        // are reference objects, so IsOutlier set here is also seen through
                        // listVibrationInfo.
                        for (int i = 0; i < indexOutlaiers.Count; i++)
                        {
                            _listVibrationInfo[indexOutlaiers[i]].IsOutlier = true;
                        }

                        break;

                    // Vert component: same steps as case 1, with vReg and Vert readings.
                    case 2:
                        chartMain.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x =>
                            x.Vert).ToList());
                        chartMain.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x =>
                           Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, vReg.Y) * vReg.X :
                        Math.Pow(x.SdCubic, vReg.Y) * vReg.X).ToList());
                        chartMain.Titles[0].Text = "VERT";
                        Main.k1.Text = string.Format("{0:0}", vReg.X);
                        Main.alfa1.Text = string.Format("{0:0.00}", Main.switchButtonScaledDistance.Value ? -vReg.Y / 2 : -vReg.Y / 3);
                        Main.beta1.Text = string.Format("{0:0.00}", vReg.Y);
                        Main.alfa2.Text = string.Format("{0:0.00}", Main.switchButtonScaledDistance.Value ? -vReg.Y / 2 : -vReg.Y / 3);
                        Main.beta2.Text = string.Format("{0:0.00}", vReg.Y);
                        tAxisX = Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList();
                        tAxisy = listVibrationInfo.Where(x => x.IsValid).Select(x => x.Vert).ToList();
                        List<Microsoft.Xna.Framework.Vector3> points2 = [];
                        for (int i = 0; i < tAxisX.Count; i++)
                        {
                            points2.Add(new Microsoft.Xna.Framework.Vector3((float)Math.Log10(tAxisX[i]), ((float)Math.Log10(tAxisy[i])), 0));
                        }

                        // Outliers for Vert, mapped back through a fresh valid-only list in the
                        // same sorted order.
                        indexOutlaiers = Mathes.detectOutliers2D(points2);

                        var __listVibrationInfo = listVibrationInfo.Where(x => x.IsValid).ToList();
                        foreach (VibrationInfo x in listVibrationInfo)
                        {
                            x.IsOutlier = false;
                        }
                        for (int i = 0; i < indexOutlaiers.Count; i++)
                        {
                            __listVibrationInfo[indexOutlaiers[i]].IsOutlier = true;
                        }

                        break;

                    // Longi component: same steps as case 1, with lReg and Longi readings.
                    case 3:
                        chartMain.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x =>
                            x.Longi).ToList());
                        chartMain.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x =>
                           Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, lReg.Y) * lReg.X :
                        Math.Pow(x.SdCubic, lReg.Y) * lReg.X).ToList());
                        chartMain.Titles[0].Text = "LONG";
                        Main.k1.Text = string.Format("{0:0}", lReg.X);
                        Main.alfa1.Text = string.Format("{0:0.00}", Main.switchButtonScaledDistance.Value ? -lReg.Y / 2 : -lReg.Y / 3);
                        Main.beta1.Text = string.Format("{0:0.00}", lReg.Y);
                        Main.alfa2.Text = string.Format("{0:0.00}", Main.switchButtonScaledDistance.Value ? -lReg.Y / 2 : -lReg.Y / 3);
                        Main.beta2.Text = string.Format("{0:0.00}", lReg.Y);
                        tAxisX = Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList();
                        tAxisy = listVibrationInfo.Where(x => x.IsValid).Select(x => x.Longi).ToList();
                        List<Microsoft.Xna.Framework.Vector3> points3 = [];
                        for (int i = 0; i < tAxisX.Count; i++)
                        {
                            points3.Add(new Microsoft.Xna.Framework.Vector3((float)Math.Log10(tAxisX[i]), ((float)Math.Log10(tAxisy[i])), 0));
                        }

                        // Outliers for Longi, mapped back the same way as in case 1.
                        indexOutlaiers = Mathes.detectOutliers2D(points3);

                        var ___listVibrationInfo = listVibrationInfo.Where(x => x.IsValid).ToList();
                        foreach (VibrationInfo x in listVibrationInfo)
                        {
                            x.IsOutlier = false;
                        }
                        for (int i = 0; i < indexOutlaiers.Count; i++)
                        {
                            ___listVibrationInfo[indexOutlaiers[i]].IsOutlier = true;
                        }

                        break;

                    // Sum component: same steps as case 1, with sReg and Sum readings, titled
                    // VECTOR SUM.
                    case 4:
                        chartMain.Series[0].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x =>
                            x.Sum).ToList());

                        chartMain.Series[1].Points.DataBindXY(Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList(), listVibrationInfo.Where(x => x.IsValid).Select(x =>
                           Main.switchButtonScaledDistance.Value ? Math.Pow(x.SdSquare, sReg.Y) * sReg.X :
                        Math.Pow(x.SdCubic, sReg.Y) * sReg.X).ToList());
                        chartMain.Titles[0].Text = "VECTOR SUM";
                        Main.k1.Text = string.Format("{0:0}", sReg.X);
                        Main.alfa1.Text = string.Format("{0:0.00}", Main.switchButtonScaledDistance.Value ? -sReg.Y / 2 : -sReg.Y / 3);
                        Main.beta1.Text = string.Format("{0:0.00}", sReg.Y);
                        Main.alfa2.Text = string.Format("{0:0.00}", Main.switchButtonScaledDistance.Value ? -sReg.Y / 2 : -sReg.Y / 3);
                        Main.beta2.Text = string.Format("{0:0.00}", sReg.Y);
                        tAxisX = Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdSquare).ToList() : !Main.switchButtonScaledDistance.Value ? listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList() : listVibrationInfo.Where(x => x.IsValid).Select(x => x.SdCubic).ToList();
                        tAxisy = listVibrationInfo.Where(x => x.IsValid).Select(x => x.Sum).ToList();
                        List<Microsoft.Xna.Framework.Vector3> points4 = [];
                        for (int i = 0; i < tAxisX.Count; i++)
                        {
                            points4.Add(new Microsoft.Xna.Framework.Vector3((float)Math.Log10(tAxisX[i]), ((float)Math.Log10(tAxisy[i])), 0));
                        }

                        // Outliers for Sum, mapped back the same way as in case 1.
                        indexOutlaiers = Mathes.detectOutliers2D(points4);

                        var ____listVibrationInfo = listVibrationInfo.Where(x => x.IsValid).ToList();
                        foreach (VibrationInfo x in listVibrationInfo)
                        {
                            x.IsOutlier = false;
                        }
                        for (int i = 0; i < indexOutlaiers.Count; i++)
                        {
                            ____listVibrationInfo[indexOutlaiers[i]].IsOutlier = true;
                        }

                        break;
                }

                // Every marker in chartMain's measured series gets one fixed color, including
                // records just flagged as outliers. This also happens when selectedChart matched
                // no case and the points come from an earlier call.
                for (int i = 0; i < chartMain.Series[0].Points.Count; i++)
                {
                    chartMain.Series[0].Points[i].MarkerColor = Color.FromArgb(63, 139, 240);
                }

                // Any % signs are stripped from the confidence text and one is added back, so
                // "95%" and "95" both give "PPV (95%) =".
                Main.ppv2.Text = "PPV (" + Main.textBoxConfidenceLevel.Text.Replace("%", "") + "%) =";

                // The charts are repainted after all bindings are done. mountConfidenceLevel is
                // then called once the fits and labels above are set.
                chartTran.Update();
                chartVert.Update();
                chartLong.Update();
                chartSum.Update();
                chartMain.Update();
                mountConfidenceLevel();
                // Refresh forces an immediate repaint of each coefficient label and their
                // container, k2 included even though this method does not set its text.
                Main.alfa1.Refresh();
                Main.beta1.Refresh();
                Main.k1.Refresh();
                Main.alfa2.Refresh();
                Main.beta2.Refresh();
                Main.k2.Refresh();
                Main.itemContainerPPVLAW.Refresh();
                return;
            }
            catch { }
        }

        #endregion Methods
    }
}
