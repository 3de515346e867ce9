// Stands in for PdfSharp.Forms.PagePreview of PDFsharp's Windows (GDI+) build, which no registry
// serves; the PDFsharp 6 core build draws to PDF pages only. Only the members this repository uses.
// It lays the page out on the desktop colour at the zoom asked for, and on each paint hands the
// render delegate a real XGraphics on a PDF page of the page size, so the preview code runs.
using System;
using System.Drawing;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace PdfSharp.Forms
{
    public class PagePreview : UserControl
    {
        /// <summary>
        /// Draws the page content on the graphics handed to it.
        /// </summary>
        public delegate void RenderEvent(XGraphics gfx);

        private RenderEvent renderEvent;
        private XSize pageSize = new XSize(595, 842);
        private int zoomPercent = 100;
        private Color desktopColor = SystemColors.ControlDark;
        private Color pageColor = Color.GhostWhite;

        public PagePreview()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Sets the delegate that draws the page and repaints.
        /// </summary>
        public void SetRenderEvent(RenderEvent renderEvent)
        {
            this.renderEvent = renderEvent;
            Invalidate();
        }

        public Color DesktopColor
        {
            get => desktopColor;
            set { desktopColor = value; Invalidate(); }
        }

        public Color PageColor
        {
            get => pageColor;
            set { pageColor = value; Invalidate(); }
        }

        /// <summary>
        /// Page size in points.
        /// </summary>
        public XSize PageSize
        {
            get => pageSize;
            set { pageSize = value; Invalidate(); }
        }

        /// <summary>
        /// Page size in points, as System.Drawing.SizeF.
        /// </summary>
        public SizeF PageSizeF
        {
            get => new SizeF((float)pageSize.Width, (float)pageSize.Height);
            set => PageSize = new XSize(value.Width, value.Height);
        }

        /// <summary>
        /// Zoom in percent of the page's real size.
        /// </summary>
        public int ZoomPercent
        {
            get => zoomPercent;
            set { zoomPercent = Math.Max(1, value); Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(desktopColor);
            float scale = zoomPercent / 100f * e.Graphics.DpiX / 72f;
            float width = (float)pageSize.Width * scale;
            float height = (float)pageSize.Height * scale;
            float left = Math.Max(4, (ClientSize.Width - width) / 2);
            float top = Math.Max(4, (ClientSize.Height - height) / 2);
            using (Brush shadow = new SolidBrush(Color.FromArgb(96, Color.Black)))
            {
                e.Graphics.FillRectangle(shadow, left + 4, top + 4, width, height);
            }
            using (Brush page = new SolidBrush(pageColor))
            {
                e.Graphics.FillRectangle(page, left, top, width, height);
            }
            e.Graphics.DrawRectangle(Pens.Black, left, top, width, height);
            render();
            base.OnPaint(e);
        }

        /// <summary>
        /// Runs the render delegate on a one-page PDF document of the page size.
        /// </summary>
        private void render()
        {
            if (renderEvent == null)
            {
                return;
            }
            using (PdfDocument document = new PdfDocument())
            {
                PdfPage page = document.AddPage();
                page.Width = XUnit.FromPoint(pageSize.Width);
                page.Height = XUnit.FromPoint(pageSize.Height);
                using (XGraphics gfx = XGraphics.FromPdfPage(page))
                {
                    renderEvent(gfx);
                }
            }
        }
    }
}
