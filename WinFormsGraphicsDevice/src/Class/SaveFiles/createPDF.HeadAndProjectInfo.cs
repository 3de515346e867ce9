/*
 * Draws the top of a PDF report page and sets up the fonts used to draw it, all through fields
 * shared across the partial createPDF class: gfx, image, text, size, actualLine and the font
 * fields. updateFonts has to run first, since both drawing methods measure and draw with the font
 * fields it creates. drawHeadInfo draws the logos and, unless told not to, the centered title and
 * blast ID; it then sets actualLine to the vertical position where the next content starts.
 * drawProjectInfo starts at that actualLine, draws a heading, a rule and two rows of three
 * label/value pairs, and moves actualLine down as it goes. Each method swallows its own
 * exceptions, so a failure stops only the rest of that method's drawing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using Newtonsoft.Json;
using TellaRio;
using WinFormsGraphicsDevice.Class.General_Class;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Drawing.Layout;

namespace WinFormsGraphicsDevice.Class.SaveFiles {
    public partial class createPDF {

        /// <summary>
        /// Draws the logos at the top of the page; avoidLabel skips the title and blast ID but
        /// still updates actualLine for the content below.
        /// </summary>
        private void drawHeadInfo(PdfPage page, Boolean avoidLabel = false) {
            try {
                // Imagem logo
                image = XImage.FromFile(Application.StartupPath + "\\Resources\\Images\\logoHorizontal.png");
                // Holds the drawn height of the application logo so the customer logo can be drawn
                // at the same height.
                Double heightImage = 0;
                if (page.Orientation == PageOrientation.Portrait) {
                    // Keeps the logo's aspect ratio by scaling its height by the same factor as
                    // its width: a 400x100 logo on a 595-point-wide portrait page is drawn 148.75
                    // wide and 37.19 high, 5% in from the left and 2% down from the top.
                    gfx.DrawImage(image, page.Width * 0.05, page.Height * 0.02, page.Width * 0.25, image.Height / image.Width * page.Width * 0.25);
                    heightImage = image.Height / image.Width * page.Width * 0.25;
                } else {
                    // Landscape pages are wider, so the logo takes 18% of the page width instead
                    // of 25%.
                    gfx.DrawImage(image, page.Width * 0.05, page.Height * 0.02, page.Width * 0.18, image.Height / image.Width * page.Width * 0.18);
                    heightImage = image.Height / image.Width * page.Width * 0.18;
                }

                // Imagem Costumer logo, if have
                try {
                    // The customer logo is optional; an empty address skips it, and any error
                    // while loading or drawing it is caught here so the rest of the header is
                    // still drawn.
                    if (Main.CompanyLogoAddress != "") {
                        if (File.Exists(Main.CompanyLogoAddress)) {
                            image = XImage.FromFile(Main.CompanyLogoAddress);
                            // Derives the width from the customer logo's own aspect ratio at the
                            // shared height: a 200x100 logo next to a 37.19-high application logo
                            // becomes 74.38 wide.
                            Double widthImage = image.Width / image.Height * heightImage;
                            // Right-aligns the customer logo so its right edge sits at 95% of the
                            // page width, mirroring the 5% left margin of the application logo.
                            gfx.DrawImage(image, page.Width * 0.95 - widthImage, page.Height * 0.02, widthImage, heightImage);
                            // Reloads the application logo into the shared image field, because
                            // the actualLine calculation at the end of this method reads image's
                            // dimensions.
                            image = XImage.FromFile(Application.StartupPath + "\\Resources\\Images\\logoHorizontal.png");
                        } else {
                            // Clears the stored address when the file no longer exists, so later
                            // calls fail the empty-address test and skip the file check.
                            Main.CompanyLogoAddress = "";
                        }
                    }
                } catch { }

                // Blast Planner 
                if (!avoidLabel) {
                    // The title is passed through Translation as an English key, so the key text
                    // must stay in step with the translation data.
                    text = "Blast Plan";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri12Regular);
                    // Centers the text by starting it half of its measured width to the left of
                    // the page middle, at the top margin marSup.
                    gfx.DrawString(text, fontCalibri12Bold, XBrushes.Black, page.Width * 0.5 - size.Width / 2, marSup);
                    // The blast ID line goes directly below the title, one point past the measured
                    // text height.
                    actualLine = marSup + size.Height + 1;
                    // Uses blastTitle when it is set and falls back to Main.TitleFile when it is
                    // an empty string.
                    text = "Blast ID: " + (blastTitle == "" ? Main.TitleFile : blastTitle);
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri12Regular);
                    gfx.DrawString(text, fontCalibri12Regular, XBrushes.Black, page.Width * 0.5 - size.Width / 2, actualLine);
                }
                // Puts the next content 15 points below the logo area, working out the logo height
                // from the image field with the 25% width factor; this runs whether or not the
                // labels were drawn.
                actualLine = page.Height * 0.02 + image.Height / image.Width * page.Width * 0.25 + 15;
            } catch { }
        }

        /// <summary>
        /// Draws the project information block: a bold heading over a full-width rule, then Site
        /// name, Date and Shotfirer on one row and Country, Location and D&amp;B Resp. on the next,
        /// in columns at marEsq, 35% and 65% of the page width.
        /// </summary>
        private void drawProjectInfo(PdfPage page){
            try {
                // Project information:
                text = "Project Information";
                // Every label is translated, and the translated text decides how much room is left
                // for its value.
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                // Moves down three points so the rule sits just under the heading text.
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                // Moves down one line of the bold 10-point font so the first row clears the rule.
                actualLine += fontCalibri10Bold.GetHeight();
                text = Translation.getTranslation("Site name", Main) + ": ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                // Each value is cut one character at a time from the end until the label and value
                // together, measured in the regular font, fit within 29.5% of the page width
                // (175.5 points on a 595-point page), which stops it from running into the next
                // column.
                text = Main.BlastInformation.SiteName;
                size = gfx.MeasureString(Translation.getTranslation("Site name", Main) + ": " + text, fontCalibri10Regular);
                // If the label alone is wider than the limit, trimming goes on until the value is
                // empty, and Substring then throws; the catch ends the method and the remaining
                // fields are not drawn.
                while (size.Width > page.Width * 0.295) {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(Translation.getTranslation("Site name", Main) + ": " + text, fontCalibri10Regular);
                }
                // Measures the label in bold, the font it was drawn in, so the value starts
                // exactly where the label ends.
                size = gfx.MeasureString(Translation.getTranslation("Site name", Main) + ": ", fontCalibri10Bold);
                // Adds a space so the value does not touch the label's colon.
                text = " " + text;
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, marEsq + size.Width, actualLine);
                text = Translation.getTranslation("Date", Main) + ": ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.35, actualLine);
                // The custom format gives day, month, year, hours and minutes; "/" in a .NET
                // custom format string is replaced by the current culture's date separator.
                text = String.Format("{0:dd/MM/yyyy, HH:mm}", Main.BlastInformation.Date);
                size = gfx.MeasureString(Translation.getTranslation("Date", Main) + ": " + text, fontCalibri10Regular);
                while (size.Width > page.Width * 0.295) {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(Translation.getTranslation("Date", Main) + ": " + text, fontCalibri10Regular);
                }
                size = gfx.MeasureString(Translation.getTranslation("Date", Main) + ": ", fontCalibri10Bold);
                text = " " + text;
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.35 + size.Width, actualLine);
                text = Translation.getTranslation("Shotfirer", Main) + ": ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65, actualLine);
                text = Main.BlastInformation.Shotfirer;
                size = gfx.MeasureString(Translation.getTranslation("Shotfirer", Main) + ": " + text, fontCalibri10Regular);
                while (size.Width > page.Width * 0.295) {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(Translation.getTranslation("Shotfirer", Main) + ": " + text, fontCalibri10Regular);
                }
                size = gfx.MeasureString(Translation.getTranslation("Shotfirer", Main) + ": ", fontCalibri10Bold);
                text = " " + text;
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.65 + size.Width, actualLine);
                // Moves to the second row by the height of the last bold label measured, plus one
                // point.
                actualLine += 1 + size.Height;
                text = Translation.getTranslation("Country", Main) + ": ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq , actualLine);
                text = Main.BlastInformation.Country;
                size = gfx.MeasureString(Translation.getTranslation("Country", Main) + ": " + text, fontCalibri10Regular);
                while (size.Width > page.Width * 0.295) {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(Translation.getTranslation("Country", Main) + ": " + text, fontCalibri10Regular);
                }
                size = gfx.MeasureString(Translation.getTranslation("Country", Main) + ": ", fontCalibri10Bold);
                text = " " + text;
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, marEsq + size.Width, actualLine);
                text = Translation.getTranslation("Location", Main) + ": ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.35, actualLine);
                text = Main.BlastInformation.Location;
                size = gfx.MeasureString(Translation.getTranslation("Location", Main) + ": " + text, fontCalibri10Regular);
                while (size.Width > page.Width * 0.295) {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(Translation.getTranslation("Location", Main) + ": " + text, fontCalibri10Regular);
                }
                size = gfx.MeasureString(Translation.getTranslation("Location", Main) + ": ", fontCalibri10Bold);
                text = " " + text;
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.35 + size.Width, actualLine);
                // The period is added outside the translation, so the key "D&B Resp" is looked up
                // without it.
                text = Translation.getTranslation("D&B Resp", Main) + ".: ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65, actualLine);
                text = Main.BlastInformation.DbResponsible;
                size = gfx.MeasureString(Translation.getTranslation("D&B Resp", Main) + ".: " + text, fontCalibri10Regular);
                while (size.Width > page.Width * 0.295) {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(Translation.getTranslation("D&B Resp", Main) + ".: " + text, fontCalibri10Regular);
                }
                size = gfx.MeasureString(Translation.getTranslation("D&B Resp", Main) + ".: ", fontCalibri10Bold);
                text = " " + text;
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.65 + size.Width, actualLine);
                // Moves down two line heights so a blank line separates this block from whatever
                // is drawn next.
                actualLine += 1 + size.Height * 2;
            } catch { }
        }

        /// <summary>
        /// Rebuilds every font field; isChinese selects Arial Unicode MS for all of them, otherwise
        /// the Calibri and Arial faces that the field names refer to. The four user-sized fonts
        /// take their sizes from Main's print preview inputs, or from Main2's when Main is null;
        /// when both are null those four keep their earlier values.
        /// </summary>
        private void updateFonts(Main Main2 = null) {
            try {
                // In this branch the field names still read Calibri or Arial, but every font is
                // created as Arial Unicode MS.
                if (isChinese) {
                    // Setup font options with Unicode encoding
                    PdfFontEncoding fontEncoding = PdfFontEncoding.Unicode;
                    // Unicode encoding with automatic embedding is used in both branches, so
                    // characters outside a single-byte code page can still be written to the PDF.
                    PdfFontEmbedding fontEmbedding = PdfFontEmbedding.Automatic;

                    // Create XPdfFontOptions with encoding and embedding options
                    XPdfFontOptions options = new XPdfFontOptions(fontEncoding, fontEmbedding);

                    // Font adjustments
                    fontCalibri12Regular = new XFont("Arial Unicode MS", 12, XFontStyleEx.Regular, options);
                    fontCalibri12Bold = new XFont("Arial Unicode MS", 12, XFontStyleEx.Bold, options);
                    fontCalibri11Regular = new XFont("Arial Unicode MS", 11, XFontStyleEx.Regular, options);
                    fontCalibri8Regular = new XFont("Arial Unicode MS", 8, XFontStyleEx.Regular, options);
                    fontCalibri10Bold = new XFont("Arial Unicode MS", 10, XFontStyleEx.Bold, options);
                    fontCalibri10Regular = new XFont("Arial Unicode MS", 10, XFontStyleEx.Regular, options);
                    fontArial8Bold = new XFont("Arial Unicode MS", 8, XFontStyleEx.Bold, options);
                    fontArial8Regular = new XFont("Arial Unicode MS", 8, XFontStyleEx.Regular, options);
                    fontArial10Regular = new XFont("Arial Unicode MS", 10, XFontStyleEx.Regular, options);
                    fontArial7Regular = new XFont("Arial Unicode MS", 7, XFontStyleEx.Regular, options);
                    fontArial7Bold = new XFont("Arial Unicode MS", 7, XFontStyleEx.Bold, options);
                    fontArial6Regular = new XFont("Arial Unicode MS", 6, XFontStyleEx.Regular, options);
                    if (Main != null) {
                        // The number, main, left and right fonts are sized from the print preview
                        // window's integer inputs.
                        fontNumber = new XFont("Arial Unicode MS", Main.PrintPreviewWindow.integerInputNumber.Value, XFontStyleEx.Regular, options);
                        fontMain = new XFont("Arial Unicode MS", Main.PrintPreviewWindow.integerInputMain.Value, XFontStyleEx.Regular, options);
                        fontLeft = new XFont("Arial Unicode MS", Main.PrintPreviewWindow.integerInputLeft.Value, XFontStyleEx.Regular, options);
                        fontRight = new XFont("Arial Unicode MS", Main.PrintPreviewWindow.integerInputRight.Value, XFontStyleEx.Regular, options);
                    } else if (Main2 != null) {
                        // Main2 lets a caller supply the window to read sizes from when this
                        // instance's Main is not set.
                        fontNumber = new XFont("Arial Unicode MS", Main2.PrintPreviewWindow.integerInputNumber.Value, XFontStyleEx.Regular, options);
                        fontMain = new XFont("Arial Unicode MS", Main2.PrintPreviewWindow.integerInputMain.Value, XFontStyleEx.Regular, options);
                        fontLeft = new XFont("Arial Unicode MS", Main2.PrintPreviewWindow.integerInputLeft.Value, XFontStyleEx.Regular, options);
                        fontRight = new XFont("Arial Unicode MS", Main2.PrintPreviewWindow.integerInputRight.Value, XFontStyleEx.Regular, options);
                    }
                } else {
                    // Setup font options with Unicode encoding
                    PdfFontEncoding fontEncoding = PdfFontEncoding.Unicode;
                    PdfFontEmbedding fontEmbedding = PdfFontEmbedding.Automatic;

                    // Create XPdfFontOptions with desired encoding and embedding options
                    XPdfFontOptions options = new XPdfFontOptions(fontEncoding, fontEmbedding);

                    // Font adjustments
                    fontCalibri12Regular = new XFont("Calibri", 12, XFontStyleEx.Regular, options);
                    // If creating any font throws, the catch leaves every field from that point on
                    // with its previous value.
                    fontCalibri12Bold = new XFont("Calibri", 12, XFontStyleEx.Bold, options);
                    fontCalibri11Regular = new XFont("Calibri", 11, XFontStyleEx.Regular, options);
                    fontCalibri8Regular = new XFont("Calibri", 8, XFontStyleEx.Regular, options);
                    fontCalibri10Bold = new XFont("Calibri", 10, XFontStyleEx.Bold, options);
                    fontCalibri10Regular = new XFont("Calibri", 10, XFontStyleEx.Regular, options);
                    fontArial8Bold = new XFont("Arial", 8, XFontStyleEx.Bold, options);
                    fontArial8Regular = new XFont("Arial", 8, XFontStyleEx.Regular, options);
                    fontArial10Regular = new XFont("Arial", 10, XFontStyleEx.Regular, options);
                    fontArial7Regular = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                    fontArial7Bold = new XFont("Arial", 7, XFontStyleEx.Bold, options);
                    fontArial6Regular = new XFont("Arial", 6, XFontStyleEx.Regular, options);


                    // Same choice as in the Unicode branch: Main comes first and Main2 is the
                    // fallback.
                    if (Main != null) {
                        fontNumber = new XFont("Arial", Main.PrintPreviewWindow.integerInputNumber.Value, XFontStyleEx.Regular, options);
                        fontMain = new XFont("Arial", Main.PrintPreviewWindow.integerInputMain.Value, XFontStyleEx.Regular, options);
                        fontLeft = new XFont("Arial", Main.PrintPreviewWindow.integerInputLeft.Value, XFontStyleEx.Regular, options);
                        fontRight = new XFont("Arial", Main.PrintPreviewWindow.integerInputRight.Value, XFontStyleEx.Regular, options);
                    } else if (Main2 != null) {
                        fontNumber = new XFont("Arial", Main2.PrintPreviewWindow.integerInputNumber.Value, XFontStyleEx.Regular, options);
                        fontMain = new XFont("Arial", Main2.PrintPreviewWindow.integerInputMain.Value, XFontStyleEx.Regular, options);
                        fontLeft = new XFont("Arial", Main2.PrintPreviewWindow.integerInputLeft.Value, XFontStyleEx.Regular, options);
                        fontRight = new XFont("Arial", Main2.PrintPreviewWindow.integerInputRight.Value, XFontStyleEx.Regular, options);
                    }
                }
            } catch { }
        }
    }
}
