/*
 * Draws one landscape report page that shows a predicted fragment-size distribution for the
 * blast's production boreholes. The page has two parts: a 24-row table of sizes at set passing
 * percentages plus the design parameters behind them, and a log-scale curve to its right. When the
 * borehole data are too thin, it prints a notice instead. The page relies on shared fields: gfx,
 * the current line actualLine, and the scratch text and size values that the drawing helpers
 * overwrite on every call. Two smaller helpers draw detonator markers and labels onto any
 * XGraphics supplied by the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Management;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Utilities;
using WinFormsGraphicsDevice.Class.Logging;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Fonts;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.Advanced;
using System.Drawing.Printing;
using WinFormsGraphicsDevice.Class;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Builds the page from the current terrain, the rock properties and the unit flags. In
        /// preview mode no page is added, and drawing goes to the page passed in and to whatever
        /// gfx already holds. The row height is taken from actualLine as it stands after
        /// drawHeadInfo runs, so the table always fills exactly the space left between the header
        /// and the footer band.
        /// </summary>
        public void drawFragmentation(PdfPage page)
        {
            try
            {
                if (!isPreview)
                {
                    // A new landscape page gets its own XGraphics, so gfx must be replaced here
                    // before any drawing; otherwise the output would land on the previous page.
                    page = document.AddPage();
                    page.Size = myPdfSize;
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    gfx = XGraphics.FromPdfPage(page);
                }


                drawHeadInfo(page, false);
                // Adds a small gap below the header so the frame's top line does not touch the
                // header text.
                actualLine += 3;
                // Splits the frame into 24 equal rows. For example, with a page height of 600, a
                // font height of 10 and actualLine at 96, this gives (576 - 20 - 96) / 24 ≈ 19.17
                // points per row.
                double height = ((double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - actualLine) / 24;
                // Draws the outer frame from 5% to 95% of the page width. Its bottom edge sits two
                // small-font lines above 96% of the page height, which leaves room for the footer
                // text.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, (double)page.Width * 0.95, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                {
                    // Three independent checks decide whether a distribution can be drawn. These
                    // are: at least one production borehole, at least one borehole of any type
                    // with a line number, and a total charge of at least 0.1.
                    bool hasDP = true;
                    if (!Main.getTerrain().BoreholesList.Any(x => x.Type == Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production))
                    {
                        hasDP = false;
                    }
                    // This check looks at every borehole, not only production ones, so it passes
                    // even when the line-numbered boreholes are of another type.
                    if (!Main.getTerrain().BoreholesList.Any(x => x.LineNumber > -1))
                    {
                        hasDP = false;
                    }
                    if (Main.getTerrain().BoreholesList.Sum(x => x.getCharge) < 0.1)
                    {
                        hasDP = false;
                    }
                    if (hasDP)
                    {
                        // The gray header row covers the left table column, from 5% to 25% of the
                        // page width.
                        gfx.DrawRectangle(XPens.Black, XBrushes.LightGray, (double)page.Width * 0.05, actualLine, (double)page.Width * 0.2, height);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine + height, (double)page.Width * 0.25, actualLine + height);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.25, actualLine, (double)page.Width * 0.25, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                        // The divider between the percentage column and the size column runs for
                        // 12 rows: the header plus the 11 percentage rows below it.
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.15, actualLine, (double)page.Width * 0.15, actualLine + height * 12);

                        size = gfx.MeasureString("%", fontCalibri12Bold);
                        gfx.DrawString("%", fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.10 - size.Width / 2, actualLine + height / 2 + size.Height / 2 - 3);
                        size = gfx.MeasureString(isMetric ? "mm" : "in", fontCalibri12Bold);
                        gfx.DrawString(isMetric ? "mm" : "in", fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.20 - size.Width / 2, actualLine + height / 2 + size.Height / 2 - 3);
                        //Distribution of borehole data to predict friability
                        List<Class.Elements_Class.Borehole.Borehole> boreholesDesign = Main.getTerrain().BoreholesList.Where(x => x.Type == Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production && x.LineNumber > -1).ToList();
                        // Combines the production boreholes that have a line number into one
                        // weighted set of design values. All the sizes and parameters printed
                        // below come from that set.
                        Fragmentation fragmentation = KCOUtils.CalculateVolumeWeightedFragmentation(boreholesDesign, "Production Weighted", null);
                        // Replaces the rock factor with the global rock properties and zeroes the
                        // hole deviation. This happens before both values feed averageSize and
                        // uniformityIndex.
                        fragmentation.rockFactor = Main.RockProperties.RockFactor;
                        fragmentation.holeDesviation = 0;
                        // This local value is the weighted explosive density ratio, later printed
                        // as "Density Exp."; it is separate from fragmentation.powderFactor. It
                        // stays 0 when total is 0, so no division by zero can happen.
                        double powderFactor = 0;
                        var (density, total) = KCOUtils.CalculateExplosiveWeightedDensity(boreholesDesign, true);
                        if (total > 0)
                            powderFactor = Math.Round(density / total, 2);
                        // This uses fragmentation.powderFactor, not the local density ratio
                        // computed above.
                        double averageSize = KCOUtils.CalculateAverageFragmentSize(fragmentation.rockFactor, fragmentation.powderFactor, fragmentation.kgPerHole, fragmentation.rWS);
                        // Uniformity Index
                        double uniformityIndex = KCOUtils.CalculateUniformityIndex(fragmentation.burden, fragmentation.diameter * 1000, fragmentation.spacing, fragmentation.holeDesviation, fragmentation.ChargeHeight, fragmentation.length, true);
                        // These are the passing fractions listed in the table, eleven rows from
                        // 10% to 95% with extra steps at 85% and 95%.
                        List<double> percentage = new List<double> { 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.85, 0.9, 0.95 };
                        List<double> values = new List<double>();
                        // Logs the inputs of the average-size calculation. averageSize appears
                        // under two keys.
                        Logger2.Log("report - Fragment Size Parameters", new Dictionary<string, double>
                        {
                            {"rockFactor", fragmentation.rockFactor },
                            {"powderFactor", fragmentation.powderFactor },
                            {"explosiveWeight", fragmentation.kgPerHole },
                            {"rws", fragmentation.rWS },
                            {"calculatedXm", averageSize },
                            {"averageFragmentSize", averageSize },
                        });
                        // Holds the bottom edge of the last row drawn, so each later block can
                        // continue from it.
                        double topPoint = 0;
                        for (int i = 0; i < percentage.Count; i++)
                        {
                            //calculo rossim ramler
                            values.Add(rramler(percentage[i], averageSize, uniformityIndex));
                            // Row i sits below the header and the rows before it. With i = 0,
                            // topPoint is actualLine + 2·height, the bottom edge of the first data
                            // row. The text is placed half a row above that edge so it sits
                            // centred in the row.
                            topPoint = actualLine + height * (i + 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, topPoint, (double)page.Width * 0.25, topPoint);
                            size = gfx.MeasureString(string.Format("{0:0}", percentage[i] * 100), fontCalibri12Bold);
                            gfx.DrawString(string.Format("{0:0}", percentage[i] * 100), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                            // The sizes are kept in millimetres, and mm2in is applied only for
                            // display.
                            size = gfx.MeasureString(string.Format("{0:0}", values[i] * (isMetric ? 1 : mm2in)), fontCalibri12Bold);
                            gfx.DrawString(string.Format("{0:0}", values[i] * (isMetric ? 1 : mm2in)), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.15 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        }
                        // Row 12 is a second gray header, labelling the average size and
                        // uniformity columns.
                        gfx.DrawRectangle(XPens.Black, XBrushes.LightGray, (double)page.Width * 0.05, topPoint, (double)page.Width * 0.2, height);
                        size = gfx.MeasureString("Xm", fontCalibri12Bold);
                        gfx.DrawString("Xm", fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.1 - size.Width / 2, topPoint + height / 2 + size.Height / 2 - 3);
                        size = gfx.MeasureString("n", fontCalibri12Bold);
                        gfx.DrawString("n", fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.20 - size.Width / 2, topPoint + height / 2 + size.Height / 2 - 3);
                        // Skips the header row so the values land in row 13.
                        topPoint += height * 2;
                        // Converts the same average size with a literal millimetre-to-inch factor
                        // when the report is not metric.
                        size = gfx.MeasureString(string.Format("{0:0}", averageSize * (isMetric ? 1 : 0.0393701)), fontCalibri12Bold);
                        gfx.DrawString(string.Format("{0:0}", averageSize * (isMetric ? 1 : 0.0393701)), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        size = gfx.MeasureString(string.Format("{0:0.00}", uniformityIndex), fontCalibri12Bold);
                        gfx.DrawString(string.Format("{0:0.00}", uniformityIndex), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.15 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, topPoint, (double)page.Width * 0.25, topPoint);
                        topPoint += height;
                        // Ten parameter rows follow, one row each. The table has 1 + 11 + 2 + 10 =
                        // 24 rows, which is exactly the count used to compute height.
                        size = gfx.MeasureString("Burden: " + string.Format("{0:0.00}", fragmentation.burden * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft"), fontCalibri12Bold);
                        gfx.DrawString("Burden: " + string.Format("{0:0.00}", fragmentation.burden * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft"), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        topPoint += height;
                        size = gfx.MeasureString("Spacing: " + string.Format("{0:0.00}", fragmentation.spacing * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft"), fontCalibri12Bold);
                        gfx.DrawString("Spacing: " + string.Format("{0:0.00}", fragmentation.spacing * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft"), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        topPoint += height;
                        size = gfx.MeasureString("Stemming: " + string.Format("{0:0.00}", fragmentation.stemming * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft"), fontCalibri12Bold);
                        gfx.DrawString("Stemming: " + string.Format("{0:0.00}", fragmentation.stemming * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft"), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        topPoint += height;
                        size = gfx.MeasureString("Subdrilling: " + string.Format("{0:0.00}", fragmentation.subdrilling * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft"), fontCalibri12Bold);
                        gfx.DrawString("Subdrilling: " + string.Format("{0:0.00}", fragmentation.subdrilling * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft"), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        topPoint += height;
                        // The diameter is multiplied by 1000 so it prints in millimetres, the same
                        // scale used when it was passed to CalculateUniformityIndex.
                        size = gfx.MeasureString("Diameter: " + string.Format("{0:0}", fragmentation.diameter * 1000 * (isMetric ? 1 : mm2in)) + (isMetric ? " mm" : " in"), fontCalibri12Bold);
                        gfx.DrawString("Diameter: " + string.Format("{0:0}", fragmentation.diameter * 1000 * (isMetric ? 1 : mm2in)) + (isMetric ? " mm" : " in"), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        topPoint += height;
                        size = gfx.MeasureString("Powder Factor: " + string.Format("{0:0.000}", fragmentation.powderFactor * (isMetric ? 1 : KgByM3ToLbByYd3)) + (isMetric ? " Kg/m³" : " Lb/yd³"), fontCalibri12Bold);
                        gfx.DrawString("Powder Factor: " + string.Format("{0:0.00}", fragmentation.powderFactor * (isMetric ? 1 : KgByM3ToLbByYd3)) + (isMetric ? " Kg/m³" : " Lb/yd³"), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        topPoint += height;
                        size = gfx.MeasureString((isMetric ? "Kg" : "Lb") + " / hole: " + string.Format("{0:0.0}", fragmentation.kgPerHole), fontCalibri12Bold);
                        gfx.DrawString((isMetric ? "Kg" : "Lb") + " / hole: " + string.Format("{0:0.0}", fragmentation.kgPerHole), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        topPoint += height;
                        // The density ratio is multiplied by 1000 before display. In imperial mode
                        // it is then converted like the powder factor.
                        size = gfx.MeasureString("Density Exp.: " + string.Format("{0:0}", powderFactor * 1000 * (isMetric ? 1 : KgByM3ToLbByYd3)) + (isMetric ? " Kg/m³" : " Lb/yd³"), fontCalibri12Bold);
                        gfx.DrawString("Density Exp.: " + string.Format("{0:0}", powderFactor * 1000 * (isMetric ? 1 : KgByM3ToLbByYd3)) + (isMetric ? " Kg/m³" : " Lb/yd³"), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        topPoint += height;
                        size = gfx.MeasureString("RWS" + string.Format("{0:0}", fragmentation.rWS), fontCalibri12Bold);
                        gfx.DrawString("RWS:" + string.Format("{0:0}", fragmentation.rWS), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        topPoint += height;
                        size = gfx.MeasureString("Rock Factor: " + string.Format("{0:0.00}", fragmentation.rockFactor), fontCalibri12Bold);
                        gfx.DrawString("Rock Factor: " + string.Format("{0:0.00}", fragmentation.rockFactor), fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.05 + 5, topPoint - height / 2 + size.Height / 2 - 3);
                        topPoint += height;
                        //Blast design Rosin Ramler Line
                        //Graph
                        values = new List<double>();
                        // Rebuilds the percentage list as 0.01 to 0.99 in steps of 0.01, giving 99
                        // points on the curve.
                        percentage = new List<double>();
                        percentage.Add(0.01);
                        // The loop uses a tolerance because repeated addition of 0.01 drifts from
                        // exact decimals. An exact comparison with 0.99 might never match, and the
                        // loop would not end.
                        while (Math.Abs(percentage.Last() - 0.99) > 0.001)
                        {
                            percentage.Add(percentage.Last() + 0.01);
                        }
                        for (int i = 0; i < percentage.Count; i++)
                        {
                            //calculo rossim ramler
                            values.Add(rramler(percentage[i], averageSize, uniformityIndex));
                        }
                        XPen bluePen = new XPen(XColors.Black, 2);
                        XPen grayPen = new XPen(XColors.Gray, 1);
                        XPen grayPenDash = new XPen(XColors.Gray, 0.7);
                        grayPenDash.DashStyle = XDashStyle.Dash;
                        //draw a Rosin ramler
                        double graphW = (double)page.Width * 0.7 * 0.9;
                        double graphH = height * 24 * 0.9;
                        double initW = (double)page.Width * 0.25 + (double)page.Width * 0.7 * 0.05;
                        // initW and initH are the graph origin. It sits at the bottom-left corner,
                        // inset by a 5% margin inside the graph area, so y values decrease
                        // upwards.
                        double initH = (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - height * 24 * 0.05;
                        // Draws 11 horizontal grid lines from 0% to 100% in steps of 10%, each
                        // labelled just left of the axis.
                        for (int i = 0; i <= 10; i++)
                        {
                            gfx.DrawLine(grayPen, initW, initH - (graphH / 10 * i), initW + graphW, initH - (graphH / 10 * i));
                            text = string.Format("{0:0}", i * 10) + "%";
                            size = gfx.MeasureString(text, fontArial8Regular);
                            gfx.DrawString(text, fontArial8Regular, XBrushes.Black, initW - size.Width - 2, initH - (graphH / 10 * i) + size.Height / 2);
                        }
                        //logs vertical lines
                        List<double> logs = new List<double> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000 };
                        // The x axis spans four decades, from 1 to 10000 millimetres: x = initW +
                        // graphW·log10(v)/4. For example, 100 gives log10 = 2, which places the
                        // line halfway across.
                        for (int i = 0; i < logs.Count; i++)
                        {
                            var initLog = logs[i];
                            // The list entry is overwritten with its logarithm. initLog keeps the
                            // raw value so it can be used for the label.
                            logs[i] = Math.Log10(logs[i]);
                            double lineX = initW + (graphW * logs[i] / 4);
                            gfx.DrawLine(grayPenDash, lineX, initH, lineX, initH - graphH);
                            // Only whole decades (1, 10, 100, 1000, 10000) get a solid line and a
                            // label. The tolerance absorbs rounding in Math.Log10.
                            if (new List<double> { 0, 1, 2, 3, 4 }.Any(x => Math.Abs(x - logs[i]) < 0.0001))
                            {
                                gfx.DrawLine(grayPen, lineX, initH, lineX, initH - graphH);
                                // In imperial mode the label is the same grid position converted
                                // to inches with two decimals. For example, 1000 mm prints as
                                // 39.37.
                                text = string.Format(Main.getConfiguration().IsMetric?"{0:0}" : "{0:0.00}", initLog * (Main.getConfiguration().IsMetric ? 1 : 0.0393701));
                                size = gfx.MeasureString(text, fontArial8Regular);
                                gfx.DrawString(text, fontArial8Regular, XBrushes.Black, lineX - size.Width / 2, initH + size.Height + 2);
                            }
                        }
                        //main lines
                        gfx.DrawLine(bluePen, initW, initH, initW, initH - graphH);
                        gfx.DrawLine(bluePen, initW, initH, initW + graphW, initH);
                        //draw texts
                        text = Main.getConfiguration().IsMetric ? "mm" : "in";
                        size = gfx.MeasureString(text, fontArial8Regular);
                        gfx.DrawString(text, fontArial8Regular, XBrushes.Black, initW + graphW + 10, initH);
                        // Connects consecutive curve points with red segments, x from the
                        // logarithm of each size and y from its passing fraction.
                        for (int i = 0; i < percentage.Count - 1; i++)
                        {

                            // A segment is drawn only when its first size is at least 1 mm and its
                            // second at most 10000 mm, which keeps it within the four-decade axis.
                            // A size of zero or below makes Math.Log10 return negative infinity or
                            // NaN, so both comparisons fail and that segment is skipped.
                            if ((Math.Log10(values[i]) / 4) >= 0 && (Math.Log10(values[i + 1]) / 4) <= 1)
                            {
                                double y0 = initH - percentage[i] * graphH;
                                double x0 = initW + (Math.Log10(values[i]) / 4) * graphW;
                                double y1 = initH - percentage[i + 1] * graphH;
                                double x1 = initW + (Math.Log10(values[i + 1]) / 4) * graphW;
                                gfx.DrawLine(XPens.Red, x0, y0, x1, y1);
                            }
                        }
                    }
                    else
                    {
                        // Centres the notice on the whole page, not on the frame.
                        double width = (double)page.Width / 2;
                        double height2 = (double)page.Height / 2;
                        text = "NOT ENOUGH DATA";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, width - size.Width / 2, height2 - size.Height / 2);
                    }
                }
                // The footer is drawn after the body on the normal path.
                drawToeInfo(page);
            }
            catch (Exception e)
            {
                // Any exception raised while drawing the body is caught and not rethrown. The
                // footer is still drawn, so the page keeps its toe information even when the body
                // is incomplete.
                drawToeInfo(page);
                string s = e.Message;
            }
        }
        /// <summary>
        /// Draws a leader line in the given colour to (x1, y1) and puts a detonator marker there
        /// with the detonator name to its right. The marker is sized as a fraction of wid. For
        /// example, with wid = 800, the white outer box is 8 × 24 points and the orange inner box
        /// is 6.4 × 19.2, both centred on the end point.
        /// </summary>
        public void drawDetonator(double x0, double x1, double y0, double y1, XColor cor, double wid, XGraphics gfx, WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator det)
        {
            gfx.DrawLine(new XPen(cor, 1), x0, y0, x1, y1);
            gfx.DrawRectangle(new XSolidBrush(XColors.White), x1 - (wid * 0.005), y1 - (wid * 0.015), (wid * 0.01), (wid * 0.03));
            gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(237, 125, 49)), x1 - (wid * 0.004), y1 - (wid * 0.012), (wid * 0.008), (wid * 0.024));

            // Sets the shared text and size fields, which callers read afterwards for the last
            // label drawn.
            text = det.Name;
            size = gfx.MeasureString(text, fontCalibri8Regular);
            gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, x1 + (wid * 0.005), y1 - size.Height / 2 + 3);
        }
        /// <summary>
        /// Draws a semi-transparent blue marker at (x, y) for one more detonator. A thin line runs
        /// from the marker to xPos + wid - 3, where the name is right-aligned. sumHeight shifts the
        /// marker, line and label down by that many text heights, so several extra detonators at
        /// one point stack without overlapping.
        /// </summary>
        public void drawExtraDetonator(double x, double y, double wid, XGraphics gfx, WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator det, double xPos, int sumHeight)
        {
            text = det.Name;
            size = gfx.MeasureString(text, fontCalibri8Regular);
            // The size measurement has to come first, because the vertical offset for sumHeight is
            // a multiple of the label height.
            gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(100, XColors.White)), x - (wid * 0.005), y - (wid * 0.01) + sumHeight * size.Height, (wid * 0.01), (wid * 0.02));
            gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(100, XColors.Blue)), x - (wid * 0.0037), y - (wid * 0.008) + sumHeight * size.Height, (wid * 0.007), (wid * 0.016));
            //Draw a blue line to indicate the detonator is overlaped
            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.White), 2), x, y + (sumHeight * size.Height), xPos + wid - 3, y + (sumHeight * size.Height));
            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Blue), 1), x, y + (sumHeight * size.Height), xPos + wid - 3, y + (sumHeight * size.Height));
            // The label's right edge lines up with the end of the line, 3 points inside xPos +
            // wid.
            gfx.DrawString(text, fontCalibri8Regular, XBrushes.Blue, xPos + wid - 3 - size.Width, y - size.Height / 2 + 3 + (sumHeight * size.Height));
        }
        /// <summary>
        /// This overload takes a plain string label instead of a detonator and draws exactly the
        /// same way.
        /// </summary>
        public void drawExtraDetonator(double x, double y, double wid, XGraphics gfx, string det, double xPos, int sumHeight)
        {
            text = det;
            size = gfx.MeasureString(text, fontCalibri8Regular);
            gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(100, XColors.White)), x - (wid * 0.005), y - (wid * 0.01) + sumHeight * size.Height, (wid * 0.01), (wid * 0.02));
            gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(100, XColors.Blue)), x - (wid * 0.0037), y - (wid * 0.008) + sumHeight * size.Height, (wid * 0.007), (wid * 0.016));
            //Draw a blue line to indicate the detonator is overlaped
            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.White), 2), x, y + (sumHeight * size.Height), xPos + wid - 3, y + (sumHeight * size.Height));
            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Blue), 1), x, y + (sumHeight * size.Height), xPos + wid - 3, y + (sumHeight * size.Height));
            gfx.DrawString(text, fontCalibri8Regular, XBrushes.Blue, xPos + wid - 3 - size.Width, y - size.Height / 2 + 3 + (sumHeight * size.Height));
        }
    }
}
