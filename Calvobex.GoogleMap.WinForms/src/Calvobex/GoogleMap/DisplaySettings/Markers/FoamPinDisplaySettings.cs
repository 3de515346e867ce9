using Calvobex.GoogleMap.Features.Collections.MarkerCollections;

namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    /// <summary>
    /// This class specifies how FoamPins will be drawn.
    /// </summary>
    public partial class FoamPinDisplaySettings : DrawableMarkerDisplaySettings
    {
        /// <summary>
        /// Gets the anchor point of the marker for the specified size.
        /// </summary>
        /// <param name="size">The marker size.</param>
        /// <returns>The anchor point in pixels.</returns>
        internal static System.Drawing.Point GetAnchorPoint(MarkerSizeOption size)
        {
            return anchorPoints[(int)size];
        }

        public FoamPinDisplaySettings()
            : base(Features.FeatureTypeOption.FoamPin, CalvobexColor.Red)
        { }

        /// <summary>
        /// Copies data from one object to another.
        /// </summary>
        /// <param name="obj">The object we're copying from.</param>
        /// <returns>True on success or false on failure.</returns>
        public override bool CopyFrom(DisplaySettings obj)
        {
            // Only another FoamPinDisplaySettings is accepted; any other type, or null, copies
            // nothing and returns false.
            FoamPinDisplaySettings copyFrom = obj as FoamPinDisplaySettings;
            bool copyOK = copyFrom != null;
            if (!copyOK)
            {
                return false;
            }

            return base.CopyFrom(obj);
        }

        /// <summary>
        /// Draws this marker to the specified graphics object.
        /// </summary>
        /// <param name="g">Graphics object on which to draw.</param>
        internal override void DrawMarker(System.Drawing.Graphics g)
        {
            double width = MarkerSizeFormatter.GetWidth(Size);
            double height = MarkerSizeFormatter.GetHeight(Size);
            double border = SizeMetrics.GetBorderWidth(Size);
            // Inset by the border on both sides so the pen stroke, which is centred on the path,
            // stays inside the bitmap.
            double diameter = width - border * 2F;
            double center = width / 2F - border / 2F;
            // The tip sits a border and a half above the bottom edge so the stroke at the point is
            // not clipped.
            double tipY = height - border - border / 2F;
            double px, py;
            MarkerImageCache.PolarToCartesian(16, diameter / 2F, out px, out py);
            double qx, qy;
            MarkerImageCache.PolarToCartesian(17, diameter / 2F, out qx, out qy);

            // The outline is one closed teardrop: a line from the tip up to one side of the
            // circle, a 270° arc over the top, and a line back down to the tip.
            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                path.AddLine(
                    (float)center,
                    (float)tipY,
                     (float)(center + px),
                     (float)(center + py));
                // GDI+ measures angles clockwise from the x axis, so the arc from 135° sweeping
                // 270° leaves the bottom quarter open for the two lines to the tip.
                path.AddArc((float)(border / 2F), (float)(border / 2F), (float)diameter, (float)diameter, 135F, 270F);
                path.AddLine(
                     (float)(center + qx),
                     (float)(center + qy),
                     (float)center,
                    (float)tipY);

                // The gradient runs from white at the path's centre point out to the fill colour
                // at the edge.
                using (System.Drawing.Drawing2D.PathGradientBrush innerBrush = new System.Drawing.Drawing2D.PathGradientBrush(path))
                {
                    innerBrush.CenterColor = CalvobexColor.ConvertToDrawingColor(CalvobexColor.White);
                    innerBrush.SurroundColors = new System.Drawing.Color[] { CalvobexColor.ConvertToDrawingColor(FillColor) };
                    g.FillPath(innerBrush, path);
                }

                // The border is drawn after the fill so it stays visible on top of the gradient.
                using (System.Drawing.Pen pen = new System.Drawing.Pen(CalvobexColor.ConvertToDrawingColor(BorderColor), (float)border))
                    g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Gets the draw order of this marker for its current size.
        /// </summary>
        /// <returns>The draw order.</returns>
        internal override int GetDrawOrder()
        {
            return SizeMetrics.GetHalfHeight(Size);
        }
    }
}
