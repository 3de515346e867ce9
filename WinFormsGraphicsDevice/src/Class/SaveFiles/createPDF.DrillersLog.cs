/*
 * Draws the driller's log pages of the PDF report: a titled grid with one row per non-ghost
 * borehole, ordered by number. Each row shows planned diameter, length, subdrilling, angle and
 * azimuth, leaves the "Actual" columns empty, and can carry the borehole label in the comments
 * column. drawDrillersLog works through fields it shares with the rest of the partial class: gfx,
 * document, actualLine, actualPage, the fonts, pen1, isMetric and isPreview. drawHeadInfo runs at
 * the top of every page and drawToeInfo runs once after the last row. When rows reach the bottom
 * margin a new page is added with its header redrawn, except in preview, where drawing stops at
 * that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp;
using PdfSharp.Drawing;     // <== Use standard namespaces
using PdfSharp.Drawing.Layout;     // <== Use standard namespaces
using PdfSharp.Pdf;         // <== This is different in PDFsharpWPF!
using Calvobex.GoogleMap;
using System.Data;
using System.Windows;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Takes the page that is drawn on first when previewing; otherwise a fresh page is added.
        /// Reassigning the parameter only changes the local reference, so the caller's variable
        /// still points at whatever it passed in.
        /// </summary>
        private void drawDrillersLog(PdfPage page)
        {
            // Every exception from here down, including a borehole number that Convert.ToInt32
            // cannot parse or a null company name, lands in the catch below. That ends the method
            // with the pages drawn so far left as they are.
            try
            {
                // The comparison is case-insensitive. For the matching company the shared
                // configuration flag is set to true before any row is drawn, so the angle and
                // azimuth conversions below always apply for that user. The flag stays set on the
                // configuration object after this method returns.
                if (Main.getUsuario().Company.ToLower() == "dornenia")
                    Main.getConfiguration().IsAzimuthReference = true; //Dornenia quer angulos de azimute sempre na sua referencia!

                //Desenhada a página
                if (!isPreview)
                {
                    // A new page is added only when not previewing. gfx is replaced by a graphics
                    // object for that page, and every later draw call, including those in
                    // drawHeadInfo and drawToeInfo, goes to that page.
                    page = document.AddPage();
                    page.Size = myPdfSize;
                    gfx = XGraphics.FromPdfPage(page);

                    // Orientation is assigned after the size and after gfx was created from the
                    // page.
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                }

                // The head block is drawn first; the title below is then placed at whatever
                // actualLine holds after that call.
                drawHeadInfo(page, false);

                // The English title is the lookup key; Translation.getTranslation returns the text
                // in the user's language.
                text = "Driller's Log";
                text = Translation.getTranslation(text, Main);
                // The measured size is not used for this left-aligned title; only the centred
                // column labels below need it.
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, //Posição
                                fontCalibri10Bold, //Fonte
                                XBrushes.Black,
                                page.Width * 0.05, //positionX
                                actualLine); //positionY
                // Drops three points below the title baseline so the rule sits under the text
                // rather than through it.
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                //Pontos de sondagem
                actualLine += fontCalibri10Regular.GetHeight() * 2; gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                // The eleven vertical lines that follow are the column borders, at 5, 9, 15, 21,
                // 27, 33, 39, 45, 51, 57 and 95 percent of the page width. They give ten columns,
                // the last one, for comments, spanning 57 to 95 percent. Each line runs two font
                // heights up from the current line, the full height of the header box.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.09, actualLine, page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.15, actualLine, page.Width * 0.15, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.21, actualLine, page.Width * 0.21, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.27, actualLine, page.Width * 0.27, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.33, actualLine, page.Width * 0.33, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.39, actualLine, page.Width * 0.39, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.45, actualLine, page.Width * 0.45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.51, actualLine, page.Width * 0.51, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.57, actualLine, page.Width * 0.57, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                // Single-line labels such as "Nr." are centred on their column and placed half a
                // font height above the bottom edge, minus three points, so they sit mid-box. The
                // 0.07 centre is the midpoint of the 0.05 to 0.09 column.
                size = gfx.MeasureString("Nr.", fontCalibri10Regular);
                gfx.DrawString("Nr.", //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.07 - size.Width / 2, //positionX
                                actualLine - fontCalibri10Regular.GetHeight() / 2 - 3); //positionY

                // Two-line labels put their first line one font height above the bottom edge and
                // their second line four points above it. The x centre is the column midpoint:
                // 0.12 lies halfway between 0.09 and 0.15.
                text = Translation.getTranslation("Diameter", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.12 - size.Width / 2, //positionX
                                actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                // The unit suffix follows isMetric. It is the same flag that decides below whether
                // diameters are multiplied by mm2in.
                size = gfx.MeasureString(isMetric ? "(mm)" : "(in)", fontCalibri10Regular);
                gfx.DrawString(isMetric ? "(mm)" : "(in)", //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.12 - size.Width / 2, //positionX
                                actualLine - 4); //positionY

                // Each pair of headers uses the same x centre for both lines. Here the centre is
                // 0.18, between the 0.15 and 0.21 borders.
                text = Translation.getTranslation("Planned", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.18 - size.Width / 2, //positionX
                                actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                text = Translation.getTranslation("Length", Main);
                // Here the unit is joined to the translated text before measuring, so the whole
                // string is centred. Measuring only the translated part would push the longer
                // drawn string off centre.
                size = gfx.MeasureString(text + (isMetric ? " (m)" : " (ft)"), fontCalibri10Regular);
                gfx.DrawString(text + (isMetric ? " (m)" : " (ft)"), //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.18 - size.Width / 2, //positionX
                                actualLine - 4); //positionY

                // The planned subdrilling column is centred at 0.24, between the 0.21 and 0.27
                // borders.
                text = Translation.getTranslation("Planned", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.24 - size.Width / 2, //positionX
                                actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                // The key "Subd. " includes a trailing space and the unit follows without one.
                // This differs from the "Length" key above, which adds the space in the unit
                // string instead.
                text = Translation.getTranslation("Subd. ", Main);
                size = gfx.MeasureString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                gfx.DrawString(text + (isMetric ? "(m)" : "(ft)"), //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.24 - size.Width / 2, //positionX
                                actualLine - 4); //positionY

                // The actual length column, centred at 0.30, gets a header here, but the row loop
                // writes nothing into it.
                text = Translation.getTranslation("Actual", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.30 - size.Width / 2, //positionX
                                actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                // The key "Length " has a trailing space, so it is a different lookup key from
                // "Length" used for the planned column.
                text = Translation.getTranslation("Length ", Main);
                size = gfx.MeasureString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                gfx.DrawString(text + (isMetric ? "(m)" : "(ft)"), //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.30 - size.Width / 2, //positionX
                                actualLine - 4); //positionY

                // The planned angle column is centred at 0.36; each row's converted angle is
                // written at the same centre.
                text = Translation.getTranslation("Planned", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.36 - size.Width / 2, //positionX
                                actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                text = Translation.getTranslation("Angle (º)", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.36 - size.Width / 2, //positionX
                                actualLine - 4); //positionY

                // The actual angle column at 0.42 is also left empty in every row.
                text = Translation.getTranslation("Actual", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.42 - size.Width / 2, //positionX
                                actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                text = Translation.getTranslation("Angle (º)", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.42 - size.Width / 2, //positionX
                                actualLine - 4); //positionY

                // The planned azimuth column is centred at 0.48 and matches where each row's
                // azimuth value is drawn.
                text = Translation.getTranslation("Planned", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.48 - size.Width / 2, //positionX
                                actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                text = Translation.getTranslation("Azim. (º)", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.48 - size.Width / 2, //positionX
                                actualLine - 4); //positionY

                // The actual azimuth column at 0.54 is likewise header only.
                text = Translation.getTranslation("Actual", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.54 - size.Width / 2, //positionX
                                actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                text = Translation.getTranslation("Azim. (º)", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.54 - size.Width / 2, //positionX
                                actualLine - 4); //positionY

                // The comments header is centred at 0.76, the midpoint of the wide 0.57 to 0.95
                // column. Labels in rows are instead left-aligned three points inside that column.
                text = Translation.getTranslation("Comments", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, //Posição
                                fontCalibri10Regular, //Fonte
                                XBrushes.Black,
                                page.Width * 0.76 - size.Width / 2, //positionX
                                actualLine - fontCalibri10Regular.GetHeight() / 2 - 3); //positionY

                //Lista de furos por ordem
                List<Borehole> bOrder = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).OrderBy(x => Convert.ToInt32(x.Number)).ToList();

                // Each row occupies the band from one font height above actualLine down to
                // actualLine. This step puts actualLine at the bottom of the first row.
                actualLine += fontCalibri10Regular.GetHeight();
                // Drives alternate row shading: the first row on each page is unshaded, the second
                // shaded, and so on.
                bool isOdd = false;
                foreach (Borehole b in bOrder)
                {
                    // A page break happens when the next row's bottom plus three points would pass
                    // 96 percent of the page height less two font heights. For example, with a
                    // page height of 842 and a font height of 12, the limit is 808.32 − 24 =
                    // 784.32, so a row whose bottom would reach past 781.32 goes to a new page.
                    if (actualLine + fontCalibri10Regular.GetHeight() + 3 > page.Height * 0.96 - fontCalibri10Regular.GetHeight() * 2)
                    {
                        // Reset so every new page starts with an unshaded first row.
                        isOdd = false;

                        //Linha abaixo da caixa de furos
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(),
                            page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());

                        // The page counter shared with the rest of the class is advanced for each
                        // added page. It is advanced before the preview check, so it also counts
                        // up in preview mode.
                        actualPage++;

                        //Desenhada a página
                        if (!isPreview)
                        {
                            // Same page setup as at the start of the method, so continuation pages
                            // match the first page's size and orientation.
                            page = document.AddPage();
                            page.Size = myPdfSize;
                            gfx = XGraphics.FromPdfPage(page);

                            page.Orientation = PdfSharp.PageOrientation.Portrait;
                        }
                        else return;

                        // The head block, title and column header that follow repeat the first
                        // page's layout exactly. A change to one copy must be made to both, or
                        // continuation pages will differ.
                        drawHeadInfo(page, false);

                        text = "Driller's Log";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Bold, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.05, //positionX
                                        actualLine); //positionY
                        actualLine += 3;

                        //Pontos de sondagem
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        // Leaves two font heights for the header labels and draws the header's
                        // bottom edge, as on the first page.
                        actualLine += fontCalibri10Regular.GetHeight() * 2; gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        // Header column borders, at the same eleven fractions of the width used on
                        // the first page.
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.09, actualLine, page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.15, actualLine, page.Width * 0.15, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.21, actualLine, page.Width * 0.21, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.27, actualLine, page.Width * 0.27, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.33, actualLine, page.Width * 0.33, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.39, actualLine, page.Width * 0.39, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.45, actualLine, page.Width * 0.45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.51, actualLine, page.Width * 0.51, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.57, actualLine, page.Width * 0.57, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                        // Header labels are redrawn with the same offsets as on the first page.
                        size = gfx.MeasureString("Nr.", fontCalibri10Regular);
                        gfx.DrawString("Nr.", //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.07 - size.Width / 2, //positionX
                                        actualLine - fontCalibri10Regular.GetHeight() / 2 - 3); //positionY

                        // Diameter header, with its unit on the second line as on the first page.
                        text = Translation.getTranslation("Diameter", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.12 - size.Width / 2, //positionX
                                        actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                        size = gfx.MeasureString(isMetric ? "(mm)" : "(in)", fontCalibri10Regular);
                        gfx.DrawString(isMetric ? "(mm)" : "(in)", //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.12 - size.Width / 2, //positionX
                                        actualLine - 4); //positionY

                        // Planned length header, centred at 0.18.
                        text = Translation.getTranslation("Planned", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.18 - size.Width / 2, //positionX
                                        actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                        text = Translation.getTranslation("Length", Main);
                        size = gfx.MeasureString(text + (isMetric ? " (m)" : " (ft)"), fontCalibri10Regular);
                        gfx.DrawString(text + (isMetric ? " (m)" : " (ft)"), //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.18 - size.Width / 2, //positionX
                                        actualLine - 4); //positionY

                        // Planned subdrilling header, centred at 0.24.
                        text = Translation.getTranslation("Planned", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.24 - size.Width / 2, //positionX
                                        actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                        text = Translation.getTranslation("Subd. ", Main);
                        size = gfx.MeasureString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                        gfx.DrawString(text + (isMetric ? "(m)" : "(ft)"), //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.24 - size.Width / 2, //positionX
                                        actualLine - 4); //positionY

                        // Actual length header, centred at 0.30.
                        text = Translation.getTranslation("Actual", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.30 - size.Width / 2, //positionX
                                        actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                        text = Translation.getTranslation("Length ", Main);
                        size = gfx.MeasureString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                        gfx.DrawString(text + (isMetric ? "(m)" : "(ft)"), //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.30 - size.Width / 2, //positionX
                                        actualLine - 4); //positionY

                        // Planned angle header, centred at 0.36.
                        text = Translation.getTranslation("Planned", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.36 - size.Width / 2, //positionX
                                        actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                        text = Translation.getTranslation("Angle (º)", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.36 - size.Width / 2, //positionX
                                        actualLine - 4); //positionY

                        // Actual angle header, centred at 0.42.
                        text = Translation.getTranslation("Actual", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.42 - size.Width / 2, //positionX
                                        actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                        text = Translation.getTranslation("Angle (º)", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.42 - size.Width / 2, //positionX
                                        actualLine - 4); //positionY

                        // Planned azimuth header, centred at 0.48.
                        text = Translation.getTranslation("Planned", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.48 - size.Width / 2, //positionX
                                        actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                        text = Translation.getTranslation("Azim. (º)", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.48 - size.Width / 2, //positionX
                                        actualLine - 4); //positionY

                        // Actual azimuth header, centred at 0.54.
                        text = Translation.getTranslation("Actual", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.54 - size.Width / 2, //positionX
                                        actualLine - fontCalibri10Regular.GetHeight() - 3); //positionY
                        text = Translation.getTranslation("Azim. (º)", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.54 - size.Width / 2, //positionX
                                        actualLine - 4); //positionY

                        // Comments header, centred in the wide last column.
                        text = Translation.getTranslation("Comments", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, //Posição
                                        fontCalibri10Regular, //Fonte
                                        XBrushes.Black,
                                        page.Width * 0.76 - size.Width / 2, //positionX
                                        actualLine - fontCalibri10Regular.GetHeight() / 2 - 3); //positionY

                        // Positions actualLine at the bottom of the first row band on the new
                        // page, matching the step taken before the loop.
                        actualLine += fontCalibri10Regular.GetHeight();
                    }

                    // pen1 is a field shared with the rest of the class. Its dash style is set to
                    // Dot here, and any later user of pen1 sees that style unless it resets it.
                    pen1.DashStyle = XDashStyle.Dot;
                    // The shading rectangle covers the row band from one font height above
                    // actualLine down to actualLine, across 90 percent of the width. It is drawn
                    // before the borders and text so they appear on top of it.
                    if (isOdd)
                        gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(250, 230, 230, 250)), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.90, fontCalibri10Regular.GetHeight());

                    // The outer borders at 5 and 95 percent stay solid while the inner ones are
                    // dotted. Each segment reaches two font heights up, so it also covers the row
                    // above; for the first row that is the header box.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.09, actualLine, page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.15, actualLine, page.Width * 0.15, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.21, actualLine, page.Width * 0.21, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.27, actualLine, page.Width * 0.27, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.33, actualLine, page.Width * 0.33, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.39, actualLine, page.Width * 0.39, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.45, actualLine, page.Width * 0.45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.51, actualLine, page.Width * 0.51, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.57, actualLine, page.Width * 0.57, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                    // Texts in a row share a baseline three points above the row's bottom edge.
                    // Each value is centred on its column midpoint using its measured width.
                    size = gfx.MeasureString(String.Format("{0:#,0}", b.Number), fontCalibri10Regular);
                    gfx.DrawString(String.Format("{0:#,0}", b.Number), //Posição
                                   fontCalibri10Regular, //Fonte
                                   XBrushes.Black,
                                   page.Width * 0.07 - size.Width / 2, //positionX
                                   actualLine - 3); //positionY

                    // The diameter is multiplied by 1000 for the millimetre column and shown
                    // without decimals. In imperial mode it is further multiplied by mm2in and
                    // shown with two decimals, to suit the smaller inch values.
                    size = gfx.MeasureString(String.Format(isMetric ? "{0:#,0}" : "{0:#,0.00}", b.Diameter * 1000 * (isMetric ? 1 : mm2in)), fontCalibri10Regular);
                    gfx.DrawString(String.Format(isMetric ? "{0:#,0}" : "{0:#,0.00}", b.Diameter * 1000 * (isMetric ? 1 : mm2in)), //Posição
                                   fontCalibri10Regular, //Fonte
                                   XBrushes.Black,
                                   page.Width * 0.12 - size.Width / 2, //positionX
                                   actualLine - 3); //positionY

                    // The length is shown with one decimal. In imperial mode it is first
                    // multiplied by meter2feet, matching the "(ft)" header.
                    size = gfx.MeasureString(String.Format("{0:#,0.0}", b.Length * (isMetric ? 1 : meter2feet)), fontCalibri10Regular);
                    gfx.DrawString(String.Format("{0:#,0.0}", b.Length * (isMetric ? 1 : meter2feet)), //Posição
                                   fontCalibri10Regular, //Fonte
                                   XBrushes.Black,
                                   page.Width * 0.18 - size.Width / 2, //positionX
                                   actualLine - 3); //positionY

                    // Subdrilling uses the same unit handling and format as the length, in the
                    // 0.24 column.
                    size = gfx.MeasureString(String.Format("{0:#,0.0}", b.Subdrilling * (isMetric ? 1 : meter2feet)), fontCalibri10Regular);
                    gfx.DrawString(String.Format("{0:#,0.0}", b.Subdrilling * (isMetric ? 1 : meter2feet)), //Posição
                                   fontCalibri10Regular, //Fonte
                                   XBrushes.Black,
                                   page.Width * 0.24 - size.Width / 2, //positionX
                                   actualLine - 3); //positionY

                    // With the reference flag on, the angle is shown as 90 minus the stored angle.
                    // A negative result is wrapped once by adding 360: a stored 100 gives −10,
                    // shown as 350.0.
                    float Angle = Main.getConfiguration().IsAzimuthReference ? 90 - b.Angle : b.Angle;
                    if (Angle < 0) Angle = 360 + Angle;
                    size = gfx.MeasureString(String.Format("{0:#,0.0}", Angle), fontCalibri10Regular);
                    gfx.DrawString(String.Format("{0:#,0.0}", Angle), //Posição
                                   fontCalibri10Regular, //Fonte
                                   XBrushes.Black,
                                   page.Width * 0.36 - size.Width / 2, //positionX
                                   actualLine - 3); //positionY

                    // With the reference flag on, the terrain's reference angle is subtracted from
                    // the stored azimuth. A stored 30 with a reference of 45 gives −15, which the
                    // next step turns into 345.0.
                    double Azimuth = Main.getConfiguration().IsAzimuthReference ? b.Azimuth - Main.getTerrain().AzimuthReference.getAngle() : b.Azimuth;

                    // A single addition of 360 maps results between −360 and 0 into the 0 to 360
                    // range.
                    if (Azimuth < 0) Azimuth = 360 + Azimuth;
                    size = gfx.MeasureString(String.Format("{0:#,0.0}", Azimuth), fontCalibri10Regular);
                    gfx.DrawString(String.Format("{0:#,0.0}", Azimuth), //Posição
                                   fontCalibri10Regular, //Fonte
                                   XBrushes.Black,
                                   page.Width * 0.48 - size.Width / 2, //positionX
                                   actualLine - 3); //positionY

                    //Label do furo se existir 
                    if (PrintOptions.printUseLabel && b.Label != String.Empty)
                    {
                        String label = b.Label;
                        size = gfx.MeasureString(label, fontCalibri10Regular);
                        // The label is shortened one character at a time until it is narrower than
                        // 38 percent of the page width, the span from 57 to 95 percent. For
                        // example, on a 595-point-wide page it must measure under 226.1 points. An
                        // empty label stops the loop through the length check.
                        while (size.Width >= page.Width * 0.38 && label.Length > 0)
                        {
                            label = label.Substring(0, label.Length - 1);
                            size = gfx.MeasureString(label, fontCalibri10Regular);
                        }
                        // Left-aligned three points inside the comments column's left border
                        // rather than centred like the other values.
                        gfx.DrawString(label, //Posição
                                       fontCalibri10Regular, //Fonte
                                       XBrushes.Black,
                                       page.Width * 0.57 + 3, //positionX
                                       actualLine - 3); //positionY
                    }

                    // A new dashed pen is created for each row, so the dotted shared pen1 is not
                    // changed a second time.
                    XPen pen2 = new XPen(XColors.Black, 0.5);
                    pen2.DashStyle = XDashStyle.Dash;
                    // The dashed line is drawn across the top edge of the current row, separating
                    // it from the row above.
                    gfx.DrawLine(pen2, page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(),
                        page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());

                    // Moves to the next row band and flips the shading for it.
                    actualLine += fontCalibri10Regular.GetHeight();
                    isOdd = !isOdd;
                }
                // After the last row, actualLine sits one font height below that row's bottom
                // edge, so subtracting one height draws the table's closing line exactly under it.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(),
                    page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());

                // drawToeInfo runs once, on the final page, using the gfx and actualLine left by
                // the loop.
                drawToeInfo(page);
            }
            catch (Exception err)
            {
                // An error ends the method without rethrowing, so the caller cannot tell a failed
                // page from a finished one.
                return;
            }
        }
    }
}
