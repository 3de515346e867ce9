/*
 * Draws the shared footer and, when a page is full, starts the next PDF page. The shared drawing
 * context `gfx` and the scratch fields `text` and `size` are read and overwritten by every call.
 * Callers must draw everything else on a page before its footer, because the footer is drawn first
 * when moving on.
 */
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Drawing.Drawing2D;
using SharpDX.Mathematics;
using System.Data.Common;
using DevComponents.DotNetBar.Rendering;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        #region Reuseble methods

        private void drawToeInfoPlusPage(PdfPage page)
        {
            try
            {
                drawFooter(page, true);
                // Counted even in preview, where no new page is added.
                actualPage++;
                if (!isPreview)
                {
                    // Rebinding `gfx` sends all later drawing to the new page. In preview, `page`
                    // stays the same, so the header is drawn over the current page.
                    page = document.AddPage();
                    page.Size = myPdfSize;
                    //Create graphic object for the new sheet
                    gfx = XGraphics.FromPdfPage(page);
                }
                drawHeadInfo(page, false);
            }
            catch
            {
            }
        }

        private void drawFooter(PdfPage page, bool pageNumber = true)
        {
            text = "O-PitSurface " + System.Windows.Forms.Application.ProductVersion.ToString() +  " - Drill & Blast Design Software supported by O-Jalnetra";
            size = gfx.MeasureString(text, fontCalibri8Regular);
            gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black,
                page.Width * 0.05, page.Height * 0.955 - size.Height);
            text = "O-Jalnetra © | www.blastdesign.example | All Rights Reserved";
            size = gfx.MeasureString(text, fontCalibri8Regular);
            gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black,
                page.Width * 0.05, page.Height * 0.96);
            if (pageNumber)
            {
                // The number is the document's page count, so it matches this page only when this
                // page is the last one added. For example, drawn on page three of three, it shows
                // "Page 3".
                text = "Page " + page.Owner.PageCount;
                size = gfx.MeasureString(text, fontCalibri11Regular);
                // Subtracting the measured width right-aligns the text at 95% of the page width.
                gfx.DrawString(text, fontCalibri11Regular, XBrushes.Black,
                    page.Width * 0.95 - size.Width, page.Height * 0.96);
            }
        }

        private void drawToeInfo(PdfPage page)
        {
            try
            {
                drawFooter(page, true);
            }
            catch
            {
            }
        }
        #endregion Reuseble methods
    }
}
