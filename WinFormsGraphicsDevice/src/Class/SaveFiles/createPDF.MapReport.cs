/*
 * Renders the map page of a PDF report: it converts the captured map picture to a PDF image, draws
 * it centred below the header, overlays a legend with blast position, charge and attenuation-law
 * parameters, then draws a label box for each nearby structure at its position on the map. Both
 * drawing methods share the class's fields (gfx, document, actualLine, size, text and the fonts)
 * with drawHeadInfo and drawToeInfo, calling the header first and the footer last. Label boxes are
 * shifted sideways away from earlier boxes and skipped when they touch the legend area. The two
 * methods differ in where the map's corner coordinates come from: drawMapReport reads stored UTM
 * corners, while drawMapReportOld converts the map's latitude/longitude bounds to UTM. Any
 * exception ends drawing of the page without being reported to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Topograph;
using static WinFormsGraphicsDevice.Controles.Mapa;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using static WinFormsGraphicsDevice.Class.SaveFiles.createPDF;


namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// The map picture as a PDF image. PDFsharp 6 takes no System.Drawing image, so it goes
        /// in as PNG.
        /// </summary>
        private static XImage toXImage(Image image)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            // Rewinds the stream after Save so FromStream reads the PNG from its first byte; left
            // at the end, the stream would have nothing left to read.
            stream.Position = 0;
            return XImage.FromStream(stream);
        }

        /// <summary>
        /// Draws one map page in a fixed order: header, map image, legend, structure labels,
        /// footer. When isPreview is false it appends a new page to document and rebinds the shared
        /// gfx to it, replacing the page argument; in preview it draws onto the given page with
        /// whatever gfx is already set.
        /// </summary>
        public void drawMapReport(PdfSharp.Pdf.PdfPage page)
        {
            try
            {
                try
                {

                    // In preview the caller's page and gfx are used as they are, so no page is
                    // added to the document.
                    if (!isPreview)
                    {
                        //Create page in PDF
                        page = document.AddPage();
                        page.Size = myPdfSize;
                        gfx = XGraphics.FromPdfPage(page);
                        page.Orientation = PdfSharp.PageOrientation.Landscape;
                    }

                    // drawHeadInfo runs first, and actualLine is then advanced from wherever the
                    // header leaves it.
                    drawHeadInfo(page, false);

                    actualLine += 3;

                    //Draw screenshot
                    if (Main.MapImage == null)
                    {
                        // The message is centred on the whole page, independent of actualLine.
                        double centerX = page.Width / 2d;
                        double centerY = page.Height / 2d;

                        text = "NO PICTURE TAKEN";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, centerX - size.Width / 2, centerY - size.Height / 2);

                    }

                    // The conversion runs whether or not the null branch above was taken.
                    XImage img = toXImage(Main.MapImage);
                    // The legend box width comes from measuring this fixed sample string, not the
                    // real values, so the box is the same width for any data.
                    size = gfx.MeasureString("Blast Pos Y: 445455445.5   ", fontArial10Regular);

                    // Keeps the picture's aspect ratio at 90% of the page width; for an 800×600
                    // picture on an 842-wide page: 600/800 × 842 × 0.9 ≈ 473.6.
                    double imgHeight = (img.Height / img.Width * page.Width) * 0.9;
                    // Centres the image vertically in the space left between the header and a
                    // footer reserve of two 8-point lines inside 96% of the page height. With
                    // height 595, a line height of 10, actualLine 100 and imgHeight 300: (571.2 −
                    // 20 − 100 − 300) / 2 = 75.6, so the image top lands at 175.6.
                    actualLine += ((page.Height * 0.96) - (fontCalibri8Regular.GetHeight() * 2) - actualLine - imgHeight) / 2;


                    // The image spans 5% to 95% of the page width; the structure positions below
                    // are mapped into this rectangle.
                    gfx.DrawImage(img, page.Width * 0.05, actualLine, page.Width * 0.9, imgHeight);
                    // imageBottomLine is saved before actualLine moves on, because the structure
                    // mapping needs the image's bottom edge.
                    var imageBottomLine = actualLine + imgHeight;

                    var imageWidth = page.Width * 0.9;
                    var imageHeight = imgHeight;





                    // Legenda
                    gfx.DrawRectangle(XPens.Black, XBrushes.White, (page.Width * 0.05) + page.Width * 0.05 / 6, actualLine + 35, size.Width + 5, size.Height * 11);
                    // The legend box starts 35 points below the image top; its first baseline is
                    // one line height further down. The box is 11 line heights tall, enough for
                    // seven lines spaced 1.5 heights apart.
                    actualLine += fontArial10Regular.Height + 35;

                    gfx.DrawString("Blast Pos X: " + $"{Main.getTerrain().CenterOfBlast[0]:0.0}", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    gfx.DrawString("Blast Pos Y: " + $"{Main.getTerrain().CenterOfBlast[1]:0.0}", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    gfx.DrawString("MIC: " + $"{Main.MyVibrationOptions.ppv.mic:0.0}" + " Kg", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    // The same attenuation-law parameters serve the legend and every structure's
                    // predicted value below.
                    PpvClass atl = Main.getSelectedAttenuationLawParameters();
                    gfx.DrawString("K: " + $"{atl.K:0}", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    gfx.DrawString("α: " + $"{atl.Alpha:0.00}", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    gfx.DrawString("β: " + $"{atl.Beta:0.00}", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    gfx.DrawString("L: Limit    P: Predicted", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    // Steps actualLine back from the last legend line to the β line; the legend
                    // overlap test further down is measured from this value.
                    actualLine -= 1.5 * fontArial10Regular.Height;


                    // The map's north-west and south-east corners in UTM; the structure mapping
                    // treats coord1 as the left edge and coord2 as the bottom edge.
                    UTMCoordinate coord1 = Main.MyVibrationOptions.Map.topLeftLatLng2;
                    UTMCoordinate coord2 = Main.MyVibrationOptions.Map.bottomRightLatLng2;

                    //Draw the structures
                    List<Structure> structures = DatabaseExtraction.getAllStructures(Main).Where(x =>
                        Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2((float)x.X, (float)x.Y),
                            new Microsoft.Xna.Framework.Vector2((float)Main.getTerrain().CenterOfBlast[0],
                                (float)Main.getTerrain().CenterOfBlast[1])) < 3000 && x.Valid).ToList();

                    // The map's extent in metres along each axis; Math.Abs keeps both positive
                    // whichever corner holds the larger value.
                    double lenghtX = Math.Abs(coord1.Easting - coord2.Easting);
                    double lenghtY = Math.Abs(coord1.Northing - coord2.Northing);

                    double blastX = Main.getTerrain().CenterOfBlast[0];
                    double blastY = Main.getTerrain().CenterOfBlast[1];

                    // When structures are hidden, only the label step is skipped; the footer is
                    // still drawn.
                    if (Main.structuresShow())
                    {
                        // Boxes placed so far on this page; each new box is tested against all of
                        // them to work out its sideways shift.
                        List<System.Drawing.Rectangle> listRect = new List<System.Drawing.Rectangle>();

                        for (int i = 0; i < structures.Count; i++)
                        {
                            // Linear map from easting to page x: with corners 1000 and 2000
                            // (lenghtX 1000), X = 1500 and imageWidth 700 gives 0.5 × 700 + 35 =
                            // 385.
                            double px = (structures[i].X - coord1.Easting) / lenghtX * imageWidth + imageWidth * 0.05;
                            // Y is inverted because page y grows downward: a northing equal to
                            // coord2.Northing lands on imageBottomLine, and one lenghtY higher
                            // lands on the image top.
                            double py = -(structures[i].Y - coord2.Northing) / lenghtY * imageHeight + imageBottomLine;

                            // Writes each structure's map and page coordinates to the console for
                            // every structure in range, including those outside the image.
                            Console.WriteLine($"Structure {i}: X = {structures[i].X}, Y = {structures[i].Y}, px = {px}, py = {py}, difX = {lenghtX}, difY = {lenghtY}");
                            Console.WriteLine($"Structure {i}: px = {px}, py = {py}");

                            // Only structures whose anchor point falls inside the drawn image get
                            // a label.
                            if ((px >= page.Width * 0.05 && px <= page.Width * 0.95) && (py <= imageBottomLine && py >= (imageBottomLine - imageHeight)))
                            {
                                // Starting at −10 means that, after the +10 below, the width is
                                // just the widest measured line plus 10 points of padding.
                                double width = -10;

                                if (!string.IsNullOrEmpty(structures[i].Name))
                                {
                                    XSize nameSize = gfx.MeasureString(structures[i].Name, fontArial8Regular);
                                    if (nameSize.Width > width)
                                    {
                                        width = nameSize.Width;
                                    }
                                }

                                // The distance shown on the label is from the blast centre to the
                                // structure's X, Y, computed in float like the 3000-unit filter
                                // above.
                                double dist = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2((float)structures[i].X, (float)structures[i].Y), new Microsoft.Xna.Framework.Vector2((float)Main.getTerrain().CenterOfBlast[0], (float)Main.getTerrain().CenterOfBlast[1]));

                                XSize distSize = gfx.MeasureString($"{dist:0.0}" + "m", fontArial8Regular);
                                if (distSize.Width > width)
                                {
                                    width = distSize.Width;
                                }

                                XSize limitSize = gfx.MeasureString("L:" + $"{structures[i].Ppv:0}" + "mm/s", fontArial8Regular);
                                if (limitSize.Width > width)
                                {
                                    width = limitSize.Width;
                                }

                                // The box is 10 points wider than its widest text line: the name
                                // if present, the distance, or the limit line.
                                width += 10;

                                XSolidBrush semiTransparentWhiteBrush = new XSolidBrush(XColor.FromArgb(120, 255, 255, 255));

                                // Sum of the sideways shifts caused by every earlier box this one
                                // overlaps; every overlap is tested against the unshifted box.
                                int moveRectValue = 0;

                                // The rectangle used for overlap tests is a square of side width
                                // with its top at py, not the drawn label's real height.
                                if (listRect.Count == 0)
                                {
                                    listRect.Add(new System.Drawing.Rectangle((int)(px - width / 2), (int)py, (int)width, (int)width));
                                }
                                else
                                {
                                    var currentRect = new System.Drawing.Rectangle((int)(px - width / 2), (int)py, (int)width, (int)width);
                                    // Each intersecting earlier box adds its own shift. Earlier
                                    // box X 100, width 60: a current box with left edge 130 moves
                                    // right by 160 − 130 + 5 = 35; a box with left 80 and width 40
                                    // moves by −(120 − 100 − 5) = −15.
                                    for (int j = 0; j < listRect.Count; j++)
                                    {
                                        if (listRect[j].IntersectsWith(currentRect))
                                        {
                                            // Right shift applies only when the current box's left
                                            // edge lies inside the earlier box's horizontal span;
                                            // continue stops the left-shift step from also
                                            // running.
                                            if (px - width / 2 >= listRect[j].Location.X)
                                            {
                                                if (px - width / 2 <= listRect[j].Location.X + listRect[j].Width)
                                                {
                                                    moveRectValue += listRect[j].Location.X + listRect[j].Width - (int)(px - width / 2) + 5;
                                                    continue;
                                                }
                                            }

                                            // Otherwise the box starts left of the earlier one and
                                            // is moved left by its overlap minus 5.
                                            moveRectValue -= (int)(px - width / 2 + width - listRect[j].Location.X) - 5;
                                        }
                                    }

                                    // The shifted rectangle is what later boxes are tested
                                    // against.
                                    currentRect.X += moveRectValue;
                                    listRect.Add(currentRect);
                                }


                                //If structure tooltip intersect with the legend it will not be drawn

                                System.Drawing.Rectangle legend = new System.Drawing.Rectangle((int)(page.Width * 0.05 + page.Width * 0.05 / 6), (int)(actualLine + 35), (int)(distSize.Width + 5), (int)(distSize.Height * 11));

                                // A box whose shifted rectangle meets this legend rectangle is not
                                // drawn, but it stays in listRect and still pushes later boxes
                                // aside.
                                if (!legend.IntersectsWith(listRect.Last()))
                                {
                                    //Draw rectangle
                                    gfx.DrawRectangle(XPens.Black, semiTransparentWhiteBrush, px - width / 2 + (moveRectValue), py, width, (string.IsNullOrEmpty(structures[i].Name) ? 3.5 : 4.5) * fontArial8Regular.Height);

                                    if (!string.IsNullOrEmpty(structures[i].Name))
                                    {
                                        XSize nameSize = gfx.MeasureString(structures[i].Name, fontArial8Regular);
                                        gfx.DrawString(structures[i].Name, fontArial8Regular, XBrushes.Black, px - nameSize.Width / 2 + (moveRectValue), py + fontArial8Regular.Height);
                                    }

                                    gfx.DrawString($"{dist:0.0}" + "m", fontArial8Regular, XBrushes.Black, px - distSize.Width / 2 + (moveRectValue), py + fontArial8Regular.Height * (string.IsNullOrEmpty(structures[i].Name) ? 1 : 2));
                                    gfx.DrawString("L:" + $"{structures[i].Ppv:0}" + "mm/s", fontArial8Regular, XBrushes.Black, px - limitSize.Width / 2 + (moveRectValue), py + fontArial8Regular.Height * (string.IsNullOrEmpty(structures[i].Name) ? 2 : 3));

                                    // The predicted value uses the distance to the structure's
                                    // offset point (X + Cx, Y + Cy), so it can use a different
                                    // distance than the one printed above it.
                                    double dist2 = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2((float)blastX, (float)blastY),
                                        new Microsoft.Xna.Framework.Vector2(
                                            (float)(structures[i].X + structures[i].Cx),
                                            (float)(structures[i].Y + structures[i].Cy)));
                                    // Predicted value K · MIC^α · D^β; with K = 1000, MIC = 10, α
                                    // = 0.5, β = −1.5 and D = 100: 1000 × 3.162 × 0.001 ≈ 3.16,
                                    // printed as "P:3mm/s".
                                    double predValue = atl.K * Math.Pow(Main.MyVibrationOptions.ppv.mic, atl.Alpha) * Math.Pow(dist2, atl.Beta);
                                    XSize predSize = gfx.MeasureString("P:" + $"{predValue:0}" + "mm/s", fontArial8Regular);
                                    gfx.DrawString("P:" + $"{predValue:0}" + "mm/s", fontArial8Regular, XBrushes.Black,
                                        px - predSize.Width / 2 + moveRectValue,
                                        py + fontArial8Regular.Height * (string.IsNullOrEmpty(structures[i].Name) ? 3 : 4));
                                }
                            }
                        }
                    }

                    // The footer is drawn only when every earlier step finished without throwing.
                    drawToeInfo(page);
                }
                catch (Exception e)
                {
                    // The exception message is read and discarded; the outer catch also drops any
                    // exception from here, so a failure leaves the page partly drawn.
                    var message = e.Message;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Follows the same page, legend and label steps as drawMapReport, but computes the map
        /// corners by converting the map's latitude/longitude bounds to UTM. It also reuses the
        /// shared size field for every measurement.
        /// </summary>
        public void drawMapReportOld(PdfSharp.Pdf.PdfPage page)
        {
            try
            {
                try
                {

                    if (!isPreview)
                    {
                        //Create page in PDF
                        page = document.AddPage();
                        page.Size = myPdfSize;
                        gfx = XGraphics.FromPdfPage(page);
                        page.Orientation = PdfSharp.PageOrientation.Landscape;
                    }

                    drawHeadInfo(page, false);

                    actualLine += 3;

                    //Draw screenshot
                    if (Main.MapImage == null)
                    {
                        double centerX = page.Width / 2d;
                        double centerY = page.Height / 2d;

                        text = "NO PICTURE TAKEN";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, centerX - size.Width / 2, centerY - size.Height / 2);

                    }

                    XImage img = toXImage(Main.MapImage);
                    size = gfx.MeasureString("Blast Pos Y: 445455445.5   ", fontArial10Regular);

                    // Same aspect-ratio scaling and vertical centring as the steps above.
                    double imgHeight = (img.Height / img.Width * page.Width) * 0.9;
                    actualLine += ((page.Height * 0.96) - (fontCalibri8Regular.GetHeight() * 2) - actualLine - imgHeight) / 2;


                    gfx.DrawImage(img, page.Width * 0.05, actualLine, page.Width * 0.9, imgHeight);
                    var imageBottomLine = actualLine + imgHeight;

                    var imageWidth = page.Width * 0.9;
                    var imageHeight = imgHeight;





                    // Legenda
                    gfx.DrawRectangle(XPens.Black, XBrushes.White, (page.Width * 0.05) + page.Width * 0.05 / 6, actualLine + 35, size.Width + 5, size.Height * 11);
                    actualLine += fontArial10Regular.Height + 35;

                    gfx.DrawString("Blast Pos X: " + $"{Main.getTerrain().CenterOfBlast[0]:0.0}", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    gfx.DrawString("Blast Pos Y: " + $"{Main.getTerrain().CenterOfBlast[1]:0.0}", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    gfx.DrawString("MIC: " + $"{Main.MyVibrationOptions.ppv.mic:0.0}" + " Kg", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    PpvClass atl = Main.getSelectedAttenuationLawParameters();
                    gfx.DrawString("K: " + $"{atl.K:0}", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    gfx.DrawString("α: " + $"{atl.Alpha:0.00}", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    gfx.DrawString("β: " + $"{atl.Beta:0.00}", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine += 1.5 * fontArial10Regular.Height;
                    gfx.DrawString("L: Limit    P: Predicted", fontArial10Regular, XBrushes.Black, (page.Width * 0.05) + 5 + page.Width * 0.05 / 6, actualLine);
                    actualLine -= 1.5 * fontArial10Regular.Height;


                    // The top-left corner combines the north-east latitude with the south-west
                    // longitude, converted to UTM; X and Y on the converter are then read as
                    // easting and northing.
                    ConvertBetweenUTMandLatLong tiL = new ConvertBetweenUTMandLatLong();
                    tiL.Latitude = Main.NeLatLng.GetNorthEast().Lat;
                    tiL.Longitude = Main.NeLatLng.GetSouthWest().Lng;
                    tiL.ToUTM(tiL.Latitude, tiL.Longitude);


                    // The bottom-right corner combines the south-west latitude with the north-east
                    // longitude.
                    ConvertBetweenUTMandLatLong boR = new ConvertBetweenUTMandLatLong();
                    boR.Latitude = Main.NeLatLng.GetSouthWest().Lat;
                    boR.Longitude = Main.NeLatLng.GetNorthEast().Lng;
                    boR.ToUTM(boR.Latitude, boR.Longitude);

                    //Draw the structures
                    List<Structure> structures = DatabaseExtraction.getAllStructures(Main).Where(x =>
                        Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2((float)x.X, (float)x.Y),
                            new Microsoft.Xna.Framework.Vector2((float)Main.getTerrain().CenterOfBlast[0],
                                (float)Main.getTerrain().CenterOfBlast[1])) < 3000 && x.Valid).ToList();

                    // The extent is measured between the two converted corners in the same way as
                    // from stored UTM corners.
                    double lenghtX = Math.Abs(tiL.X - boR.X);
                    double lenghtY = Math.Abs(tiL.Y - boR.Y);

                    double blastX = Main.getTerrain().CenterOfBlast[0];
                    double blastY = Main.getTerrain().CenterOfBlast[1];

                    if (Main.structuresShow())
                    {
                        List<Rectangle> listRect = new List<Rectangle>();

                        for (int i = 0; i < structures.Count; i++)
                        {
                            // Same linear mapping as above, using the converted top-left X as the
                            // left edge and the bottom-right Y as the bottom edge.
                            double px = (structures[i].X - tiL.X) / lenghtX * imageWidth + imageWidth * 0.05;
                            double py = -(structures[i].Y - boR.Y) / lenghtY * imageHeight + imageBottomLine;

                            if ((px >= page.Width * 0.05 && px <= page.Width * 0.95) && (py <= imageBottomLine && py >= (imageBottomLine - imageHeight)))
                            {
                                double width = -10;

                                // Only the empty string counts as "no name" here; the name is
                                // compared directly rather than through IsNullOrEmpty.
                                if (structures[i].Name != "")
                                {
                                    // Each measurement overwrites the shared size field, so later
                                    // code sees the last string measured.
                                    size = gfx.MeasureString(structures[i].Name, fontArial8Regular);
                                    if (size.Width > width)
                                    {
                                        width = size.Width;
                                    }
                                }

                                // Kept as a float, so the "0.0" format works on single precision.
                                float dist = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2((float)structures[i].X, (float)structures[i].Y), new Microsoft.Xna.Framework.Vector2((float)Main.getTerrain().CenterOfBlast[0], (float)Main.getTerrain().CenterOfBlast[1]));

                                size = gfx.MeasureString($"{dist:0.0}" + "m", fontArial8Regular);
                                if (size.Width > width)
                                {
                                    width = size.Width;
                                }

                                size = gfx.MeasureString("L:" + $"{structures[i].Ppv:0}" + "mm/s", fontArial8Regular);
                                if (size.Width > width)
                                {
                                    width = size.Width;
                                }

                                width += 10;

                                XSolidBrush semiTransparentWhiteBrush = new XSolidBrush(XColor.FromArgb(120, 255, 255, 255));

                                int moveRectValue = 0;

                                if (listRect.Count == 0)
                                {
                                    listRect.Add(new Rectangle((int)(px - width / 2), (int)py, (int)width, (int)width));
                                }
                                else
                                {
                                    Rectangle currentRect = new Rectangle((int)(px - width / 2), (int)py, (int)width, (int)width);
                                    for (int j = 0; j < listRect.Count; j++)
                                    {
                                        if (listRect[j].IntersectsWith(currentRect))
                                        {
                                            if (px - width / 2 >= listRect[j].Location.X)
                                            {
                                                if (px - width / 2 <= listRect[j].Location.X + listRect[j].Width)
                                                {
                                                    moveRectValue += listRect[j].Location.X + listRect[j].Width - (int)(px - width / 2) + 5;
                                                    continue;
                                                }
                                            }

                                            moveRectValue -= (int)(px - width / 2 + width - listRect[j].Location.X) - 5;
                                        }
                                    }

                                    // The stored rectangle is rebuilt with the shift already
                                    // added, giving the same result as moving currentRect.
                                    listRect.Add(new Rectangle((int)(px - width / 2 + moveRectValue), (int)py, (int)width, (int)width));
                                }


                                //If structure tooltip intersect with the legend it will not be drawn

                                Rectangle legend = new System.Drawing.Rectangle((int)(page.Width * 0.05 + page.Width * 0.05 / 6), (int)(actualLine + 35), (int)size.Width + 5, (int)(size.Height * 11));

                                // The legend rectangle here takes its width and height from size,
                                // which at this point holds the limit text measured just above.
                                if (!legend.IntersectsWith(listRect.Last()))
                                {
                                    //Draw rectangle
                                    gfx.DrawRectangle(XPens.Black, semiTransparentWhiteBrush, px - width / 2 + (moveRectValue), py, width, (structures[i].Name == "" ? 3.5 : 4.5) * fontArial8Regular.Height);

                                    if (structures[i].Name != "")
                                    {
                                        // Inside this branch the name is never empty, so the " "
                                        // fallback is not reached.
                                        size = gfx.MeasureString((structures[i].Name == "") ? " " : structures[i].Name, fontArial8Regular);
                                        gfx.DrawString((structures[i].Name == "") ? " " : structures[i].Name, fontArial8Regular, XBrushes.Black, px - size.Width / 2 + (moveRectValue), py + fontArial8Regular.Height);
                                    }

                                    size = gfx.MeasureString($"{dist:0.0}" + "m", fontArial8Regular);
                                    gfx.DrawString($"{dist:0.0}" + "m", fontArial8Regular, XBrushes.Black, px - size.Width / 2 + (moveRectValue), py + fontArial8Regular.Height * ((structures[i].Name == "") ? 1 : 2));
                                    size = gfx.MeasureString("L:" + $"{structures[i].Ppv:0}" + "mm/s", fontArial8Regular);
                                    gfx.DrawString("L:" + $"{structures[i].Ppv:0}" + "mm/s", fontArial8Regular, XBrushes.Black, px - size.Width / 2 + (moveRectValue), py + fontArial8Regular.Height * ((structures[i].Name == "") ? 2 : 3));

                                    double dist2 = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2((float)blastX, (float)blastY), new Microsoft.Xna.Framework.Vector2((float)(structures[i].X + structures[i].Cx), (float)(structures[i].Y + structures[i].Cy)));
                                    double predValue = atl.K * Math.Pow(Main.MyVibrationOptions.ppv.mic, atl.Alpha) * Math.Pow(dist2, atl.Beta);
                                    size = gfx.MeasureString("P:" + $"{predValue:0}" + "mm/s", fontArial8Regular);
                                    gfx.DrawString("P:" + $"{predValue:0}" + "mm/s", fontArial8Regular, XBrushes.Black,
                                        px - size.Width / 2 + moveRectValue,
                                        py + fontArial8Regular.Height * ((structures[i].Name == "") ? 3 : 4));
                                }
                            }
                        }
                    }

                    drawToeInfo(page);
                }
                catch (Exception e)
                {
                    // As above, the message is discarded and the outer catch drops anything else.
                    var message = e.Message;
                }
            }
            catch
            {
            }
        }


    }
}
