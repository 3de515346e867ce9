/*
 * Draws two optional decorations on a PDF page through the class's shared gfx surface: a legend
 * near the lower right that shows where each value is written around a hole, and a word-wrapped
 * block of the blast comments. Both methods read their on/off switches from PrintOptions and their
 * colours and text from Main, and each returns early when its option is off. Both overwrite the
 * class-level size field as scratch, so after a call it holds the last measurement taken. Any
 * exception while drawing is caught and discarded, which can leave a legend or comment block
 * partly drawn.
 */
using System.Linq;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Draws a sample hole circle with a label above it and, depending on type, labels to its
        /// left, right and below. Type values 1 to 6 select the label set; any other value draws
        /// only the circle and the top label. A key row for crest and toe lines, or for the type 6
        /// angle range, is added further down.
        /// </summary>
        private void drawLegend(PdfSharp.Pdf.PdfPage page, int type)
        {
            try
            {
                if (!PrintOptions.printLegend) return;

                // Centre of the sample circle, at 88% of page width; for a 612-point page, X =
                // 581.4 - 42.84 = 538.56.
                var X = page.Width * 0.95 - page.Width * 0.07;
                // Lifted above 96% of page height by two Calibri 8 line heights plus a margin that
                // scales with page width, not height.
                var Y = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Width * 0.035;

                // Radius of the sample circle in points; labels are offset from its edge, and the
                // type 6 branch reuses this variable for a smaller swatch.
                double width = 10;

                // Gray fill at alpha 100 of 255, then a 0.5-point dotted black outline over the
                // same 20 by 20 bounding box.
                gfx.DrawEllipse(new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(100, PdfSharp.Drawing.XColors.Gray.R, PdfSharp.Drawing.XColors.Gray.G, PdfSharp.Drawing.XColors.Gray.B)), (X - width), (Y - width), 2 * width, 2 * width);
                gfx.DrawEllipse(new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black, 0.5) { DashStyle = PdfSharp.Drawing.XDashStyle.Dot}, (X - width), (Y - width), 2 * width, 2 * width);

                // The top label follows whether holes are printed by label or by number, and type
                // 2 appends the path order.
                var text = "Hole " + (PrintOptions.printUseLabel ? "Label" : "Number");
                if (type == 2) text += "/Path Order";
                // Measured first so the text can be centred on X; every label below follows this
                // measure-then-draw pattern.
                size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                // Colour comes from the matching print preview picker at alpha 120, so the legend
                // text is tinted like the value it names; it sits one point above the circle's top
                // edge.
                gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), (float)(X - size.Width / 2), (float)(Y - width - 1));

                // Label positions in every case: left text is right-aligned 3 points off the
                // circle's left edge using its measured width, right text starts 3 points past the
                // right edge, and bottom text is centred one point plus one text height below the
                // circle.
                switch (type)
                {
                    // Azimuth on the left, angle on the right, length below, with the unit
                    // switched by isMetric.
                    case 1:

                        text = "Azimuth (º)";                        
                        size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                        gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, Main.PrintPreviewWindow.LeftColor.SelectedColor.R, Main.PrintPreviewWindow.LeftColor.SelectedColor.G, Main.PrintPreviewWindow.LeftColor.SelectedColor.B)), (float)(X - width - size.Width - 3), (float)(Y + size.Height / 2));

                        text = "Angle (º)";
                        size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                        gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, Main.PrintPreviewWindow.RightColor.SelectedColor.R, Main.PrintPreviewWindow.RightColor.SelectedColor.G, Main.PrintPreviewWindow.RightColor.SelectedColor.B)), (float)(X + width + 3), (float)(Y + size.Height / 2));

                        text = "Length " + (isMetric ? "(m)" : "(ft)");                        
                        size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                        gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(X - size.Width / 2), (float)(Y + width + 1 + size.Height));

                        break;
                    // Only a bottom label, for the timing values in milliseconds.
                    case 2:
                        
                        text = "Det. Time / Extra Det. (ms)";
                        size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                        gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(X - size.Width / 2), (float)(Y + width + 1 + size.Height));

                        break;
                    // Three labels, all with units switched by isMetric: stemming left, length
                    // right, charge below in Kg or Lb.
                    case 3:
                        
                        text = "Stemming " + (isMetric ? "(m)" : "(ft)");
                        size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                        gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, Main.PrintPreviewWindow.LeftColor.SelectedColor.R, Main.PrintPreviewWindow.LeftColor.SelectedColor.G, Main.PrintPreviewWindow.LeftColor.SelectedColor.B)), (float)(X - width - size.Width - 3), (float)(Y + size.Height / 2));

                        text = "Length " + (isMetric ? "(m)" : "(ft)");
                        size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                        gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, Main.PrintPreviewWindow.RightColor.SelectedColor.R, Main.PrintPreviewWindow.RightColor.SelectedColor.G, Main.PrintPreviewWindow.RightColor.SelectedColor.B)), (float)(X + width + 3), (float)(Y + size.Height / 2));

                        text = "Charge " + (isMetric ? "(Kg)" : "(Lb)");
                        size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                        gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(X - size.Width / 2), (float)(Y + width + 1 + size.Height));

                        break;
                    // Types 4, 5 and 6 each have only a bottom label.
                    case 4:

                        text = "Radius Crack " + (isMetric ? "(m)" : "(ft)");
                        size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                        gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(X - size.Width / 2), (float)(Y + width + 1 + size.Height));

                        break;
                    case 5:
                        
                        text = "Det. Time (ms)";
                        size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                        gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(X - size.Width / 2), (float)(Y + width + 1 + size.Height));

                        break;
                    case 6:
                        
                        text = "Angle (º)";
                        size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                        gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(X - size.Width / 2), (float)(Y + width + 1 + size.Height));

                        break;
                }

                // The crest and toe key is skipped for type 6, whose key row takes the same place;
                // both rows start at a quarter of page width, three Calibri line heights above 96%
                // of page height.
                if (PrintOptions.crestAndToe && type != 6)
                {
                    var x = page.Width * 0.25;
                    var y = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 3;

                    text = "Crest: ";
                    size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                    gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, 0, 0, 0)), x, y);
                    // Each sample line runs from 5 to 50 points after its caption, a quarter of
                    // the text height above y so it sits near mid-text; x then jumps 60 points,
                    // leaving 10 points before the next caption.
                    x += size.Width;
                    gfx.DrawLine(new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColor.FromArgb(120, 255, 0, 0)), x + 5, y - size.Height / 4, x + 50, y - size.Height / 4);
                    x += 60;

                    text = "Toe: ";
                    size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                    gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(120, 0, 0, 0)), x, y);
                    x += size.Width;
                    // Toe uses the same layout as crest, with a blue line instead of red.
                    gfx.DrawLine(new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColor.FromArgb(120, 0, 0, 255)), x + 5, y - size.Height / 4, x + 50, y - size.Height / 4);
                }

                if (type == 6)
                {
                    var x = page.Width * 0.25;
                    var y = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 3;

                    // Bounds are read from the configuration at draw time and formatted with two
                    // decimals under the current culture, so the key states the inclusive range
                    // the green swatch stands for.
                    text = "Between (including) " + Main.getConfiguration().MinAngleHole.ToString("n2") + "º and " + Main.getConfiguration().MaxAngleHole.ToString("n2") + "º";
                    size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                    gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColors.Green), x, y);
                    x += size.Width + 5;

                    // Radius becomes half the text height so each swatch is as tall as the text,
                    // spanning from one text height above y down to y; adding four radii leaves a
                    // gap of one swatch width before the next caption.
                    width = size.Height / 2;
                    gfx.DrawEllipse(new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColors.Green), (x), y - width * 2, 2 * width, 2 * width);
                    gfx.DrawEllipse(new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black, 0.5) { DashStyle = PdfSharp.Drawing.XDashStyle.Dot }, (x), y - width * 2, 2 * width, 2 * width);
                    x += 4 * width;

                    text = "Other values";
                    size = gfx.MeasureString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options));
                    gfx.DrawString(text, new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options), new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColors.Red), x, y);
                    x += size.Width + 5;

                    // Red swatch after the "Other values" caption, the same size and outline as
                    // the green one.
                    gfx.DrawEllipse(new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColors.Red), (x), y - width * 2, 2 * width, 2 * width);
                    gfx.DrawEllipse(new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black, 0.5) { DashStyle = PdfSharp.Drawing.XDashStyle.Dot }, (x), y - width * 2, 2 * width, 2 * width);
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes the blast comments as a word-wrapped block in the right-hand part of the page,
        /// starting one line below actualLine and returning to a fixed left column whenever the
        /// next word would cross 95% of page width. actualLine itself is not advanced here.
        /// </summary>
        private void drawComment(PdfSharp.Pdf.PdfPage page)
        {
            try
            {
                // Empty comments draw nothing; a null comment throws on the first string call
                // below and the catch swallows it.
                if (!PrintOptions.printComments || Main.BlastInformation.Comments == "") return;

                var font = new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, options);
                var x = page.Width * 0.7;
                var y = actualLine + font.GetHeight();
                // Runs of spaces collapse to one and each newline becomes a space, so the text is
                // reflowed word by word instead of keeping its own line breaks.
                var text = Main.BlastInformation.Comments;

                while (text.Contains("  ")) text = text.Replace("  ", " ");
                while (text.Contains("\n")) text = text.Replace("\n", " ");

                var list = text.Split(' ').ToList();
                if (list.Count == 0) return;
                var newLineX = x;

                // The column normally starts at 70% of page width, leaving 25% up to the 95%
                // margin; if any single word is wider than that, the start moves left so the
                // widest word ends exactly at the margin. Example: on a 600-point page the column
                // is 420 to 570, and a 200-point word moves the start to 370.
                if (list.Any(word => gfx.MeasureString(word, font).Width > page.Width * 0.25)) newLineX = page.Width * 0.95 - list.Max(word => gfx.MeasureString(word, font).Width);

                // Column that every wrapped line returns to.
                var firstNewLineX = newLineX;

                if (x < page.Width * 0.5) return;

                for (int i = 0; i < list.Count; i++)
                {
                    // Text is black at alpha 80, lighter than the legend text.
                    gfx.DrawString(list[i] + " ", font, new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromArgb(80, PdfSharp.Drawing.XColors.Black.R, PdfSharp.Drawing.XColors.Black.G, PdfSharp.Drawing.XColors.Black.B)), newLineX, y);
                    // The advance measures the word plus a hyphen, so the gap after each word is a
                    // hyphen's width; the same height is used as the line step on a wrap.
                    size = gfx.MeasureString(list[i] + "-", font);

                    // The last word needs no advance or wrap check.
                    if (i < list.Count - 1)
                    {
                        // Look-ahead: if the current word, the gap and the next word together
                        // would end past 95% of page width, the next word starts one line lower at
                        // firstNewLineX; otherwise x moves past the current word.
                        var test = gfx.MeasureString(list[i] + "-" + list[i + 1], font);

                        if (newLineX + test.Width > page.Width * 0.95)
                        {
                            newLineX = firstNewLineX;
                            y += size.Height;
                        }
                        else
                        {
                            newLineX += size.Width;
                        }
                    }
                }
            }
            catch { }
        }
    }
}
