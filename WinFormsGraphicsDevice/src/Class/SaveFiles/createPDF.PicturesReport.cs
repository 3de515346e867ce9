/*
 * Adds one PDF page for each pictures-report entry of the current terrain and draws that entry's
 * photos in a layout picked by its type number. Entries come from Main.getTerrain() and are kept
 * only if at least one image has a non-empty address; the survivors are sorted by their page
 * value. For each entry the method adds a page to the shared document and binds the shared gfx to
 * that page. It then draws the header with drawHeadInfo, places the images below actualLine, and
 * finishes the page with drawToeInfo. It depends on class state set up elsewhere: document,
 * myPdfSize, fontArial10Regular, actualPage, actualLine and the image field, which it overwrites.
 */
using valnofen;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Web;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;



namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF 
    {
        /// <summary>
        /// The incoming page is never drawn on, because each entry replaces it with a freshly added
        /// page. If no entry has a usable image, no page is added at all.
        /// </summary>
        private void drawPicturesReport(PdfPage page)
        {
            // The whole loop is inside this try, and the catch below discards any exception, for
            // example one from XImage.FromFile on an unreadable path. A failure ends the rest of
            // the report without a message, and the pages already added stay in the document.
            try
            { 
                // An entry whose images all have empty addresses is dropped here, so it gets no
                // page. An entry is kept if even one image has an address, and its empty slots are
                // simply left blank below.
                List<PicturesReport> data = Main.getTerrain().PicturesReport.Where(x => x.images.Any(p => p.address != "")).ToList();

                if (data.Count > 0)
                {
                    // The page value sets the order of the output pages, and OrderBy keeps entries
                    // with equal page values in list order.
                    data = data.OrderBy(x => x.page).ToList();
                }

                for (int i = 0; i < data.Count; i++) 
                {
                    var element = data[i];
                    // This keeps the shared page counter in step with each page this method adds.
                    actualPage++;
                    page = document.AddPage();
                    page.Size = myPdfSize;
                    // gfx is replaced for every entry, so all DrawImage calls in this iteration
                    // land on the page just created.
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                    drawHeadInfo(page, false);
                    // The images start three units below wherever actualLine stands after the
                    // header, and every layout below takes actualLine as its top row y.
                    actualLine = actualLine + 3;

                    double marginWidth = 0;
                    double secondColumnX = 0;
                    double marginHeight = 0;

                    double pictureHeight = 0;
                    double pictureWidth = 0;

                    double firstRowY = 0;
                    double secondRowY = 0;

                    double widthPicture = 0;
                    double heightPicture = 0;

                    double totalHeight = 0;


                    // Types 1 to 4 pick the layout. Any other value draws no images, but the page,
                    // header and footer are still produced.
                    switch (element.type)
                    {
                        // Type 1 is a two-by-two grid. With a page width of 600, the left column
                        // starts at 30 and the right one at 318, each 252 wide. That leaves 5%
                        // side margins and a 6% gutter.
                        case 1:
                            marginWidth = page.Width * 0.05;
                            secondColumnX = page.Width * 0.53;

                            // The usable height runs from actualLine down to 96% of the page
                            // height, less two lines of fontArial10Regular.
                            totalHeight = (page.Height * 0.96) - actualLine - (2 * fontArial10Regular.Height);
                            marginHeight = page.Height * 0.03;
                            // Two rows share the usable height after a gap of 3% of page height.
                            // For example, a totalHeight of 700 on a page 842 high gives rows of
                            // about (700 - 25.26) / 2 = 337.4.
                            pictureHeight = (totalHeight - marginHeight) / 2;
                            pictureWidth = page.Width * 0.42;

                            firstRowY = actualLine;
                            secondRowY = actualLine + pictureHeight + marginHeight;

                            widthPicture = 0;
                            heightPicture = 0;

                            // The slot comes from the index, not from how many images were drawn,
                            // so an empty address leaves its cell blank and later images keep
                            // their own cells. Images past index 3 are ignored.
                            for (int j = 0; j < element.images.Count; j++)
                            {
                                switch (j)
                                {
                                    case 0:
                                        if (element.images[j].address != "")
                                        {
                                            image = XImage.FromFile(element.images[j].address);
                                            // The image is first scaled to the full row height,
                                            // keeping its aspect ratio. A 1600x1200 image in a
                                            // cell 300 high and 250 wide gets a width of 400.
                                            widthPicture = image.Width / image.Height * pictureHeight;
                                            heightPicture = pictureHeight;

                                            // If the width is too large, both sides shrink by the
                                            // same ratio. In the example the height becomes 300 *
                                            // 250 / 400 = 187.5 and the width becomes 250, so the
                                            // whole image fits the cell.
                                            if (widthPicture > pictureWidth)  // if too wide
                                            {
                                                heightPicture = pictureHeight * pictureWidth / widthPicture;
                                                widthPicture = pictureWidth;
                                            }

                                            // The image is centred in its cell. In the example the
                                            // x offset is 125 - 125 = 0 and the y offset is 150 -
                                            // 93.75 = 56.25 below the row top.
                                            gfx.DrawImage(image, marginWidth + pictureWidth / 2 - widthPicture / 2,
                                                firstRowY + pictureHeight / 2 - heightPicture / 2,
                                                widthPicture, heightPicture);
                                        }
                                        break;

                                    case 1:
                                        if (element.images[j].address != "")
                                        {
                                            image = XImage.FromFile(element.images[j].address);
                                            widthPicture = image.Width / image.Height * pictureHeight;
                                            heightPicture = pictureHeight;

                                            if (widthPicture > pictureWidth)  // if too wide
                                            {
                                                heightPicture = pictureHeight * pictureWidth / widthPicture;
                                                widthPicture = pictureWidth;
                                            }

                                            // Index 1 is the top-right cell, centred in the column
                                            // that starts at 53% of the page width.
                                            gfx.DrawImage(image, secondColumnX + pictureWidth / 2 - widthPicture / 2,
                                                firstRowY + pictureHeight / 2 - heightPicture / 2,
                                                widthPicture, heightPicture);
                                        }
                                        break;

                                    case 2:
                                        if (element.images[j].address != "")
                                        {
                                            image = XImage.FromFile(element.images[j].address);
                                            widthPicture = image.Width / image.Height * pictureHeight;
                                            heightPicture = pictureHeight;

                                            if (widthPicture > pictureWidth)  // if too wide
                                            {
                                                heightPicture = pictureHeight * pictureWidth / widthPicture;
                                                widthPicture = pictureWidth;
                                            }

                                            // Index 2 is the bottom-left cell, whose row starts
                                            // one picture height plus the 3% gap below the first
                                            // row.
                                            gfx.DrawImage(image, marginWidth + pictureWidth / 2 - widthPicture / 2,
                                                secondRowY + pictureHeight / 2 - heightPicture / 2,
                                                widthPicture, heightPicture);
                                        }
                                        break;

                                    case 3:
                                        if (element.images[j].address != "")
                                        {
                                            image = XImage.FromFile(element.images[j].address);
                                            widthPicture = image.Width / image.Height * pictureHeight;
                                            heightPicture = pictureHeight;

                                            if (widthPicture > pictureWidth)  // if too wide
                                            {
                                                heightPicture = pictureHeight * pictureWidth / widthPicture;
                                                widthPicture = pictureWidth;
                                            }

                                            // Index 3 is the bottom-right cell, completing the
                                            // grid.
                                            gfx.DrawImage(image, secondColumnX + pictureWidth / 2 - widthPicture / 2,
                                                secondRowY + pictureHeight / 2 - heightPicture / 2,
                                                widthPicture, heightPicture);
                                        }
                                        break;

                                }


                            }
                           

                            break;
                        // Type 2 has the same two top cells as type 1, then one wide picture in
                        // the lower half. Images past index 2 are ignored.
                        case 2:
                            marginWidth = page.Width * 0.05;
                            secondColumnX = page.Width * 0.53;

                            totalHeight = (page.Height * 0.96) - actualLine - (2 * fontArial10Regular.Height);
                            marginHeight = page.Height * 0.03;
                            pictureHeight = (totalHeight - marginHeight) / 2;
                            pictureWidth = page.Width * 0.42;

                            firstRowY = actualLine;
                            secondRowY = actualLine + pictureHeight + marginHeight;

                            widthPicture = 0;
                            heightPicture = 0;

                            for (int j = 0; j < element.images.Count; j++)
                            {
                                switch (j)
                                {
                                    case 0:
                                        if (element.images[j].address != "")
                                        {
                                            image = XImage.FromFile(element.images[j].address);
                                            widthPicture = image.Width / image.Height * pictureHeight;
                                            heightPicture = pictureHeight;

                                            if (widthPicture > pictureWidth)  // if too wide
                                            {
                                                heightPicture = pictureHeight * pictureWidth / widthPicture;
                                                widthPicture = pictureWidth;
                                            }

                                            gfx.DrawImage(image, marginWidth + pictureWidth / 2 - widthPicture / 2,
                                                firstRowY + pictureHeight / 2 - heightPicture / 2,
                                                widthPicture, heightPicture);
                                        }
                                        break;

                                    case 1:
                                        if (element.images[j].address != "")
                                        {
                                            image = XImage.FromFile(element.images[j].address);
                                            widthPicture = image.Width / image.Height * pictureHeight;
                                            heightPicture = pictureHeight;

                                            if (widthPicture > pictureWidth)  // if too wide
                                            {
                                                heightPicture = pictureHeight * pictureWidth / widthPicture;
                                                widthPicture = pictureWidth;
                                            }

                                            gfx.DrawImage(image, secondColumnX + pictureWidth / 2 - widthPicture / 2,
                                                firstRowY + pictureHeight / 2 - heightPicture / 2,
                                                widthPicture, heightPicture);
                                        }
                                        break;

                                    case 2:
                                        if (element.images[j].address != "")
                                        {
                                            // Before drawing the wide picture, the geometry
                                            // variables are recomputed. This is safe because
                                            // indices 0 and 1 have already been drawn with the
                                            // original values.
                                            marginWidth = page.Width * 0.05;

                                            // This height does not subtract the two font lines, so
                                            // pictureHeight and secondRowY come out larger here
                                            // than for the top row. The wide image therefore
                                            // starts lower and may be taller than the top cells.
                                            totalHeight = (page.Height * 0.96) - actualLine;
                                            marginHeight = page.Height * 0.03;
                                            pictureHeight = (totalHeight - marginHeight) / 2;
                                            // The wide picture may span 90% of the page width,
                                            // from the 5% margin to the 95% mark.
                                            pictureWidth = page.Width * 0.9;

                                            firstRowY = actualLine;
                                            secondRowY = actualLine + pictureHeight + marginHeight;

                                            widthPicture = 0;
                                            heightPicture = 0;

                                            image = XImage.FromFile(element.images[j].address);
                                            widthPicture = image.Width / image.Height * pictureHeight;
                                            heightPicture = pictureHeight;

                                            if (widthPicture > pictureWidth)  // if too wide
                                            {
                                                heightPicture = pictureHeight * pictureWidth / widthPicture;
                                                widthPicture = pictureWidth;
                                            }

                                            // The image is centred in the full-width box on the
                                            // recomputed second row.
                                            gfx.DrawImage(image, marginWidth + pictureWidth / 2 - widthPicture / 2,
                                                secondRowY + pictureHeight / 2 - heightPicture / 2,
                                                widthPicture, heightPicture);
                                        }
                                        break;

                                }


                            }

                            break;


                        // Type 3 stacks two full-width pictures, each 90% of the page width and
                        // half the usable height. Images past index 1 are ignored.
                        case 3:
                            marginWidth = page.Width * 0.05;

                            totalHeight = (page.Height * 0.96) - actualLine - (2 * fontArial10Regular.Height);
                            marginHeight = page.Height * 0.03;
                            pictureHeight = (totalHeight - marginHeight) / 2;
                            pictureWidth = page.Width * 0.9;

                            firstRowY = actualLine;
                            secondRowY = actualLine + pictureHeight + marginHeight;

                            widthPicture = 0;
                            heightPicture = 0;

                            for (int j = 0; j < element.images.Count; j++)
                            {

                                switch (j)
                                {
                                    case 0:
                                        if (element.images[j].address != "")
                                        {
                                            image = XImage.FromFile(element.images[j].address);
                                            widthPicture = image.Width / image.Height * pictureHeight;
                                            heightPicture = pictureHeight;

                                            if (widthPicture > pictureWidth)  // if too wide
                                            {
                                                heightPicture = pictureHeight * pictureWidth / widthPicture;
                                                widthPicture = pictureWidth;
                                            }

                                            // Index 0 fills the top half, centred horizontally
                                            // within the 90% span.
                                            gfx.DrawImage(image, marginWidth + pictureWidth / 2 - widthPicture / 2,
                                                firstRowY + pictureHeight / 2 - heightPicture / 2,
                                                widthPicture, heightPicture);
                                        }
                                        break;

                                    case 1:
                                        if (element.images[j].address != "")
                                        {
                                            image = XImage.FromFile(element.images[j].address);
                                            widthPicture = image.Width / image.Height * pictureHeight;
                                            heightPicture = pictureHeight;

                                            if (widthPicture > pictureWidth)  // if too wide
                                            {
                                                heightPicture = pictureHeight * pictureWidth / widthPicture;
                                                widthPicture = pictureWidth;
                                            }

                                            // Index 1 sits in the same column as index 0, one
                                            // picture height plus the 3% gap lower.
                                            gfx.DrawImage(image, marginWidth + pictureWidth / 2 - widthPicture / 2,
                                                secondRowY + pictureHeight / 2 - heightPicture / 2,
                                                widthPicture, heightPicture);
                                        }
                                        break;

                                }

                            }
                            break;

                        // Type 4 shows a single picture that may use the whole usable area.
                        // marginHeight is computed here but no position uses it.
                        case 4:
                            marginWidth = page.Width * 0.05;

                            totalHeight = (page.Height * 0.96) - actualLine - (2 * fontArial10Regular.Height);
                            marginHeight = page.Height * 0.03;
                            // With only one row, the full usable height goes to the picture
                            // instead of being split in two.
                            pictureHeight = totalHeight;
                            pictureWidth = page.Width * 0.9;

                            firstRowY = actualLine;

                            widthPicture = 0;
                            heightPicture = 0;

                            for (int j = 0; j < element.images.Count; j++)
                            {

                                // Only the first image is drawn. Any other images in the entry are
                                // looped over but skipped.
                                if (j == 0)
                                {
                                    if (element.images[j].address != "")
                                    {
                                        // A 1000x2000 portrait image in a box 650 high gets a
                                        // width of 325. If 325 is within 90% of the page width, it
                                        // keeps its full height and is centred horizontally.
                                        image = XImage.FromFile(element.images[j].address);
                                        widthPicture = image.Width / image.Height * pictureHeight;
                                        heightPicture = pictureHeight;

                                        if (widthPicture > pictureWidth)  // if too wide
                                        {
                                            heightPicture = pictureHeight * pictureWidth / widthPicture;
                                            widthPicture = pictureWidth;
                                        }

                                        gfx.DrawImage(image, marginWidth + pictureWidth / 2 - widthPicture / 2,
                                            firstRowY + pictureHeight / 2 - heightPicture / 2,
                                            widthPicture, heightPicture);
                                    }
                                }

                            }



                            break;
                    }

                    // The footer is drawn for every entry, including one whose type matched no
                    // layout.
                    drawToeInfo(page);
                }

            } 
            catch (Exception) 
            {
            
            }
        }
    }

}
