/*
 * Draws the "Blast Resume" section of a PDF report: a translated title, a bordered six-row table
 * of blast statistics, and a footnote explaining how the volume was obtained. drawBlastResume
 * reads holes, configuration, rock properties and print options from Main. It draws through the
 * createPDF class's shared gfx, text, size, pen1 and actualLine state, and moves actualLine down
 * as each row is drawn. Ghost holes are filtered out of the hole counts, lengths, charges and
 * stemming figures computed here. When isMetric is false, values are converted with the class's
 * conversion factors, and many cells show "-" when there are no non-ghost holes or no positive
 * volume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using WinFormsGraphicsDevice.Controles;
using PdfSharp.Charting;
using WinFormsGraphicsDevice.Class.General_Class;
using PdfSharp.Pdf.Advanced;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Security.Cryptography;
using Calvobex.GoogleMap.Data;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        #region blastResume for PDF

        /// <summary>
        /// Expects gfx to be drawing on page and actualLine to hold the current baseline. On
        /// return, actualLine sits two row heights below the table's last row, which leaves room
        /// for the footnote drawn under the box. Every row is fontCalibri10Bold.GetHeight() tall,
        /// called h in the comments below.
        /// </summary>
        private void drawBlastResume(PdfPage page)
        {
            // If an exception is thrown while drawing, the section is left partly drawn and the
            // empty catch at the end absorbs it, so the caller carries on building the rest of the
            // PDF.
            try
            {
                // Only the two powder factor cells use this list to sum charges; the other rows
                // rebuild the same ghost-free filter from BoreholesList each time.
                List<Borehole> listBoreholes = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                // If fewer than three title-font heights remain above marInf, drawToeInfoPlusPage
                // is called with the page before anything of this section is drawn.
                if (actualLine + fontCalibri10Bold.GetHeight() * 3 > marInf)
                {
                    drawToeInfoPlusPage(page);
                }
                text = "Blast Resume";
                text = Translation.getTranslation(text, Main);

                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);

                // Chooses the English footnote sentence that names the volume source; it is
                // translated once after the switch and gets an asterisk in front.
                switch (Main.getConfiguration().VolumeMet)
                {
                    case Configuration.volumeMethod.ByHoles:
                        text = "Volume based on the hole's length.";
                        break;
                    case Configuration.volumeMethod.ConvexHull:
                        text = "Volume based on the convex hull polygon.";
                        break;
                    case Configuration.volumeMethod.ManualPolygon:
                        text = "Volume based on the manual polygon.";
                        break;
                    case Configuration.volumeMethod.Theoretical:
                        // The theoretical method has two wordings, depending on whether the user
                        // typed the volume in or it was calculated.
                        if (Main.getConfiguration().UseVolumeTheoreticalyInputed)
                            text = "Volume calculated theoretically (inputed by user).";
                        else
                            text = "Volume calculated theoretically.";
                        break;
                }
                
                // The leading "*" links this footnote to the "Volume*" label in the first row of
                // the table.
                text = "*" + Translation.getTranslation(text, Main);

                // Optional clauses are added to the same footnote string, each translated on its
                // own and separated by a space.
                if (Main.getConfiguration().FirstRowUseAverageBurden)
                    text = text + " " + Translation.getTranslation("Average burden (collar and toe) used for the first row holes.", Main);
                if (Main.useTheoreticalBenchForVolume())
                    text = text + " " + Translation.getTranslation("Using teoretical bench height.", Main);

                // The "**" marker matches the "**" added to the bench height label when the
                // theoretical bench value is printed instead of the hole-based average.
                if (PrintOptions.printTheoreticalBench)
                {
                    text = text + "   **" + Translation.getTranslation("Theoretical Information.", Main);   
                }

                // A 3-point gap keeps the title text off the table's top border.
                actualLine += 3;

                // Outer box: this is the top edge, and the next three lines draw the left, bottom
                // and right edges, 6h tall between 5% and 95% of the page width.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 6);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 6, page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 6);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 6);

                // pen1 is a shared field, so its dash style is switched to dotted only for the row
                // separators and set back to solid after the footnote.
                pen1.DashStyle = XDashStyle.Dot;
                // Dotted separators at h, 2h, 3h, 4h and 5h split the box into six rows.
                gfx.DrawLine(pen1, page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 1, page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 1);
                gfx.DrawLine(pen1, page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 2, page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 2);
                gfx.DrawLine(pen1, page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 3, page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 3);
                gfx.DrawLine(pen1, page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 4, page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 4);
                gfx.DrawLine(pen1, page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 5, page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 5);

                // Vertical lines at 20%, 35%, 50%, 65% and 80% create three label/value pairs:
                // labels begin at 5%, 35% and 65%, and values are centred at 27.5%, 57.5% and
                // 87.5%.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.2, actualLine, page.Width * 0.2, actualLine + fontCalibri10Bold.GetHeight() * 6);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine + fontCalibri10Bold.GetHeight() * 6);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.5, actualLine, page.Width * 0.5, actualLine + fontCalibri10Bold.GetHeight() * 6);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.65, actualLine, page.Width * 0.65, actualLine + fontCalibri10Bold.GetHeight() * 6);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.8, actualLine, page.Width * 0.8, actualLine + fontCalibri10Bold.GetHeight() * 6);

                // The footnote is right-aligned to the box's right edge with its baseline at 7h-3.
                // That is below the 6h box bottom and inside the 2h advance made after the last
                // row.
                size = gfx.MeasureString(text, fontCalibri8Regular);
                gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, page.Width * 0.95 - size.Width, actualLine + fontCalibri10Bold.GetHeight() * 7 - 3);

                pen1.DashStyle = XDashStyle.Solid;

                // Each row first moves actualLine down by h and then draws at actualLine-3, so the
                // text sits just above that row's lower separator.
                actualLine += fontCalibri10Bold.GetHeight();
                // The "**" is added after translation, so the check below matches only when the
                // translation returned "Bench High" unchanged and no marker was added.
                text = Translation.getTranslation("Bench High", Main) + (PrintOptions.printTheoreticalBench ? "**" : "");
                if (text == "Bench High")
                {
                    text = "Bench Height";
                }


                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05 + 2, actualLine - 3);

                // Bench height comes from Main.TheoreticalBenchHigh when the theoretical bench is
                // printed, even if there are no holes; otherwise it is the hole-based average, or
                // "-" when there are no holes.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    if (PrintOptions.printTheoreticalBench)
                    {
                        text = string.Format("{0:#,0.00}", Main.TheoreticalBenchHigh * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft");
                    }
                    else
                    {
                        // For each hole, the vertical depth without subdrilling is (Length -
                        // Subdrilling) times the cosine of Angle in degrees; for example, 12 m
                        // length, 1 m subdrilling and 10° give 11 × 0.985 ≈ 10.83 m, and these
                        // values are averaged.
                        text = string.Format("{0:#,0.00}", Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => (x.Length - x.Subdrilling) * Math.Cos(x.Angle / 180f * Math.PI)).Average() * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft");
                    }
                }
                else
                {
                    if (PrintOptions.printTheoreticalBench)
                    {
                        text = string.Format("{0:#,0.00}", Main.TheoreticalBenchHigh * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft");
                    }
                    else
                    {
                        text = "-";
                    }
                }

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.275 - size.Width / 2, actualLine - 3);

                text = Translation.getTranslation("Volume", Main) + "*";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.35 + 2, actualLine - 3);

                // This single volume figure feeds the volume, tonnage, powder factor and specific
                // drilling cells below.
                double volume = CalculateSurfaceAreaVolume.getBlastVolume(Main);

                // Volume is shown with thousands separators and no decimals, for example 2000 m³
                // as "2,000 m³".
                if (volume > 0)
                    text = string.Format("{0:#,0}", volume * (isMetric ? 1 : m3toyd3)) + (isMetric ? " m³" : " yd³");
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.575 - size.Width / 2, actualLine - 3);

                text = "Powder Factor";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 + 2, actualLine - 3);

                if (volume > 0)
                {
                    // Powder factor by volume is the total charge of non-ghost holes divided by
                    // volume; for example, 500 kg over 2000 m³ gives "0.250 Kg/m³".
                    text = string.Format("{0:#,0.000}", listBoreholes.Select(x => x.getCharge).Sum() / volume * (isMetric ? 1 : KgByM3ToLbByYd3)) + (isMetric ? " Kg/m³" : " Lb/Yd³");
                }
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.875 - size.Width / 2, actualLine - 3);

                //Line 2
                actualLine += fontCalibri10Bold.GetHeight();
                text = "Total of Holes";
                text = Translation.getTranslation(text, Main);

                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05 + 2, actualLine - 3);

                // Counts the non-ghost holes, and prints "0" rather than "-" when there are none.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                    text = string.Format("{0:#,0}", Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Count());
                else
                    text = "0";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.275 - size.Width / 2, actualLine - 3);

                text = (isMetric ? "Tonnes" : "Tons");
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.35 + 2, actualLine - 3);

                // Density is in g/cm³, which equals tonnes per m³, so volume times density gives
                // tonnes; for example, 2000 m³ × 2.7 gives "5,400.0 t".
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                    text = string.Format("{0:#,0.0}", volume * Main.RockProperties.Density * (isMetric ? 1 : tonelada2Ton)) + (isMetric ? " t" : " ton");
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.575 - size.Width / 2, actualLine - 3);

                text = "Powder Factor";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 + 2, actualLine - 3);

                // Powder factor by mass divides the total charge by tonnage; for example, 500 kg /
                // 5400 t gives "0.093 Kg/t". Unlike the volume-based cell, this one is guarded by
                // the presence of holes, not by volume > 0.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                    text = string.Format("{0:#,0.000}", listBoreholes.Select(x => x.getCharge).Sum() / (volume * Main.RockProperties.Density) * (isMetric ? 1 : 2.0009)) + (isMetric ? " Kg/t" : " Lb/ton");
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.875 - size.Width / 2, actualLine - 3);

                //Line 3
                actualLine += fontCalibri10Bold.GetHeight();
                text = "Drilled";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05 + 2, actualLine - 3);

                // Drilled length is the full Length of every non-ghost hole, subdrilling included,
                // summed.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                    text = string.Format("{0:#,0.00}", Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.Length).Sum() * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft");
                else
                    text = "0 " + (isMetric ? " m" : " ft");

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.275 - size.Width / 2, actualLine - 3);

                text = "Specific Drilling";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.35 + 2, actualLine - 3);

                // Specific drilling is the drilled length per unit of volume; for example, 24 m
                // over 2000 m³ gives "0.012 m/m³".
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                    text = string.Format("{0:#,0.000}", Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.Length).Sum() / volume * (isMetric ? 1 : 2.50841)) + (isMetric ? " m/m³" : " ft/yd³");
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.575 - size.Width / 2, actualLine - 3);

                text = "Rock Density";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 + 2, actualLine - 3);

                // Density is printed in g/cm³ whatever the unit system.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                    text = string.Format("{0:#,0.000}", Main.RockProperties.Density) + " g/cm³";
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.875 - size.Width / 2, actualLine - 3);

                //Linha 4
                actualLine += fontCalibri10Bold.GetHeight();
                text = "Design Burden";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05 + 2, actualLine - 3);
                // Design burden and design spacing come straight from Main's theoretical values
                // and are printed whether or not any holes exist.
                text = string.Format("{0:#,0.00}", Main.TheoreticalBurden * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft");

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.275 - size.Width / 2, actualLine - 3);

                text = "Design Spacing";
                text = Translation.getTranslation(text, Main);

                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.35 + 2, actualLine - 3);
                text = string.Format("{0:#,0.00}", Main.TheoreticalSpacing * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft");

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.575 - size.Width / 2, actualLine - 3);

                text = "Design Volume";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 + 2, actualLine - 3);

                // Design volume sums each hole's getVolumeTheoretical, and is shown as "-" when
                // the configured volume method is Theoretical or when there are no holes.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost) && Main.getConfiguration().VolumeMet != Configuration.volumeMethod.Theoretical)
                    text = string.Format("{0:#,0}", Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.getVolumeTheoretical).Sum() * (isMetric ? 1 : m3toyd3)) + (isMetric ? " m³" : " yd³");
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.875 - size.Width / 2, actualLine - 3);

                //Linha 5
                actualLine += fontCalibri10Bold.GetHeight();
                text = "Average Stemming";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05 + 2, actualLine - 3);

                // Average stemming is the plain mean of the Stemming lengths of non-ghost holes.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                    text = string.Format("{0:#,0.00}", Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.Stemming).Average() * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft");
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.275 - size.Width / 2, actualLine - 3);

                text = "Total Stemming Vol.";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.35 + 2, actualLine - 3);

                // The total and average stemming volumes both use getStemmingVolume over the same
                // ghost-free set, with the sum and the mean converted by the same factor.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                    text = string.Format("{0:#,0.00}", Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.getStemmingVolume).Sum() * (isMetric ? 1 : m3toyd3)) + (isMetric ? " m³" : " yd³");
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.575 - size.Width / 2, actualLine - 3);

                text = "Avg. Stemming Vol.";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 + 2, actualLine - 3);

                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                    text = string.Format("{0:#,0.000}", Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.getStemmingVolume).Average() * (isMetric ? 1 : m3toyd3)) + (isMetric ? " m³" : " yd³");
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.875 - size.Width / 2, actualLine - 3);

                //Linha 6
                actualLine += fontCalibri10Bold.GetHeight();
                // The MIC figure comes from Histogram.getMic, evaluated over the vibration
                // options' time window.
                Controles.MicOptions microMic = Controles.Histogram.getMic(Main, Main.MyVibrationOptions.timeWindow);

                text = "MIC";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05 + 2, actualLine - 3);

                // An "s" is added unless the value is exactly 0 or 1. The test uses the
                // unconverted kilogram value, so the plural follows the kilogram figure even when
                // pounds are shown.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                    text = string.Format("{0:0.0}", microMic.mic * (isMetric ? 1 : kilo2libra)) + (isMetric ? " Kg" : " Lb") + (microMic.mic == 1 || microMic.mic == 0 ? "" : "s");
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.275 - size.Width / 2, actualLine - 3);

                text = "Avg. Filling Coeff.";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.35 + 2, actualLine - 3);

                // Each hole's realLength() is computed once and kept in an anonymous pair. The
                // fill percentage is (realLength - Stemming) / realLength × 100, so a 12 m hole
                // with 3 m of stemming gives 75%, and the mean over all holes is shown.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                    text = string.Format("{0:#,0.0}", Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => new { realLength = x.realLength(), x}).Select(x => (x.realLength - x.x.Stemming) / x.realLength * 100).Average()) + "%";
                else
                    text = "-";

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.575 - size.Width / 2, actualLine - 3);

                text = "Blasting mat";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 + 2, actualLine - 3);

                // The blasting mat cell shows "Yes" or "No" in English, without translation, based
                // on Main's checkbox state.
                text = (Main.getCheckboxUseBlastingMat() ? "Yes" : "No");
                
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.875 - size.Width / 2, actualLine - 3);

                // Moves past the last row and the footnote line so the next section begins below
                // the table.
                actualLine += fontCalibri10Bold.GetHeight() * 2;
            }
            catch { }
        }
        #endregion
    }
}
