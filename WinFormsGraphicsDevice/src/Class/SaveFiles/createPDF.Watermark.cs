using System;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Marks every page of the report saved at path as made with the academic version, with
        /// the user's name, in large grey letters across the page diagonal, and saves it again.
        /// </summary>
        private void drawWatermarker(string path, string name)
        {
            string text = "Academic version - " + name;
            XFont font = new XFont("Arial", 36, XFontStyleEx.Bold);
            XSolidBrush brush = new XSolidBrush(XColor.FromArgb(70, 128, 128, 128));
            using (PdfDocument report = PdfReader.Open(path, PdfDocumentOpenMode.Modify))
            {
                foreach (PdfPage page in report.Pages)
                {
                    using (XGraphics pageGraphics = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
                    {
                        double width = page.Width.Point;
                        double height = page.Height.Point;
                        XSize size = pageGraphics.MeasureString(text, font);
                        pageGraphics.TranslateTransform(width / 2, height / 2);
                        pageGraphics.RotateTransform(-Math.Atan2(height, width) * 180 / Math.PI);
                        pageGraphics.DrawString(text, font, brush, -size.Width / 2, size.Height / 3);
                    }
                }
                report.Save(path);
            }
        }
    }
}
