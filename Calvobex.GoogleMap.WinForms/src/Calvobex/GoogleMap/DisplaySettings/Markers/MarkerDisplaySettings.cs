/*
 * Defines the marker display settings types. A base class adds a fill colour to the shared
 * settings, and concrete classes cover ball pins, bubble pins, icon pins and icons. Classes with
 * extra fields copy, compare and hash those fields after their base does. Copying returns false
 * unless the source is of the same type or derives from it. The drawable pins paint themselves
 * from the metrics of their Size, and GetJsonText builds the definition text that
 * GetSettingSignature prefixes with the feature type.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Markers;

namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    /// <summary>
    /// Base of the marker display settings: the fill colour every marker has.
    /// </summary>
    public abstract class MarkerDisplaySettings : DisplaySettings
    {
        /// <summary>
        /// Exposes the nested Font class's size at the outer level, so both names give 12.
        /// </summary>
        internal const int DefaultFontSize = Font.DefaultFontSize;

        /// <summary>
        /// The text font markers start with.
        /// </summary>
        internal static class Font
        {
            internal const string DefaultFontFamily = "Arial";
            internal const int DefaultFontSize = 12;
        }

        public CalvobexColor FillColor { get; set; }

        protected MarkerDisplaySettings(FeatureTypeOption featureType, CalvobexColor fillColor) : base(featureType)
        {
            FillColor = fillColor;
        }

        public override bool CopyFrom(DisplaySettings other)
        {
            MarkerDisplaySettings settings = other as MarkerDisplaySettings;
            if (settings == null || !base.CopyFrom(other))
                return false;

            FillColor = settings.FillColor;
            return true;
        }

        /// <summary>
        /// base.Equals is not called, so at this level only the feature type and fill colour decide
        /// equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            MarkerDisplaySettings settings = obj as MarkerDisplaySettings;
            return settings != null && FeatureType == settings.FeatureType && FillColor.Equals(settings.FillColor);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ FillColor.GetHashCode();
        }

        /// <summary>
        /// Returns the fill colour's channel text; the subclasses in this file append their own
        /// fields after a comma.
        /// </summary>
        internal virtual string GetJsonText()
        {
            return FillColor.ToChannelString();
        }

        /// <summary>
        /// The text that tells drawn marker images apart in the image cache: the settings'
        /// definition with the feature type in front.
        /// </summary>
        internal string GetSettingSignature()
        {
            return FeatureType + ":" + GetJsonText();
        }
    }

    /// <summary>
    /// Display settings of a ball pin: a shaded ball on a short stem.
    /// </summary>
    public class BallPinDisplaySettings : DrawableMarkerDisplaySettings
    {
        public BallPinDisplaySettings() : base(FeatureTypeOption.BallPin, CalvobexColor.Red)
        {
        }

        internal override void DrawMarker(Graphics graphics)
        {
            float width = (float)MarkerSizeFormatter.GetWidth(Size);
            float height = (float)MarkerSizeFormatter.GetHeight(Size);
            float border = (float)SizeMetrics.GetBorderWidth(Size);
            // With a width of 20 and a border of 2, the ball is 16 across and spans 2 to 18 on
            // both axes, keeping the centred stroke inside the image.
            float diameter = width - border * 2F;
            using (Pen pen = new Pen(CalvobexColor.ConvertToDrawingColor(BorderColor), border))
            {
                // The stem runs from one border above the ball's bottom edge down to one border
                // above the image bottom, and is drawn first so the ball covers its top end.
                graphics.DrawLine(pen, width / 2F, diameter, width / 2F, height - border);
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(border, border, diameter, diameter);
                    // The gradient runs from white at the ball's centre to the fill colour at its
                    // rim, which shades the ball.
                    using (PathGradientBrush brush = new PathGradientBrush(path))
                    {
                        brush.CenterColor = CalvobexColor.ConvertToDrawingColor(CalvobexColor.White);
                        brush.SurroundColors = new[] { CalvobexColor.ConvertToDrawingColor(FillColor) };
                        graphics.FillPath(brush, path);
                    }
                    // The outline uses the same border pen as the stem and is stroked after the
                    // fill, so it stays on top.
                    graphics.DrawPath(pen, path);
                }
            }
        }

        internal override int GetDrawOrder()
        {
            return SizeMetrics.GetHalfHeight(Size);
        }
    }

    /// <summary>
    /// Display settings of a bubble pin: a round-cornered bubble with a circle inside and a tail.
    /// </summary>
    public class BubblePinDisplaySettings : DrawableMarkerDisplaySettings
    {
        public CalvobexColor CircleFillColor { get; set; }

        public BubblePinDisplaySettings() : base(FeatureTypeOption.BubblePin, CalvobexColor.Red)
        {
            CircleFillColor = CalvobexColor.White;
        }

        /// <summary>
        /// The type check comes first, and this class's field is assigned only after the base chain
        /// has copied and returned true.
        /// </summary>
        public override bool CopyFrom(DisplaySettings obj)
        {
            BubblePinDisplaySettings settings = obj as BubblePinDisplaySettings;
            if (settings == null || !base.CopyFrom(obj))
                return false;

            CircleFillColor = settings.CircleFillColor;
            return true;
        }

        public override bool Equals(object obj)
        {
            BubblePinDisplaySettings settings = obj as BubblePinDisplaySettings;
            return settings != null && base.Equals(obj) && CircleFillColor.Equals(settings.CircleFillColor);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ CircleFillColor.GetHashCode();
        }

        internal override string GetJsonText()
        {
            // The circle colour follows the inherited definition after a comma, so changing it
            // gives a different cache signature.
            return base.GetJsonText() + "," + CircleFillColor.ToChannelString();
        }

        internal override void DrawMarker(Graphics graphics)
        {
            float width = (float)MarkerSizeFormatter.GetWidth(Size);
            float height = (float)MarkerSizeFormatter.GetHeight(Size);
            float border = (float)SizeMetrics.GetBorderWidth(Size);
            float bubble = width - border * 2F;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(border, border, bubble, bubble);
                // The tail is a triangle half the bubble wide, with its base at y = bubble inside
                // the circle's lower part and its tip one border above the image bottom.
                path.AddPolygon(new[] { new PointF(width / 2F - bubble / 4F, bubble), new PointF(width / 2F, height - border), new PointF(width / 2F + bubble / 4F, bubble) });
                using (SolidBrush brush = new SolidBrush(CalvobexColor.ConvertToDrawingColor(FillColor)))
                    graphics.FillPath(brush, path);
                using (Pen pen = new Pen(CalvobexColor.ConvertToDrawingColor(BorderColor), border))
                    graphics.DrawPath(pen, path);
            }
            // The inner circle is half the bubble across, centred on the bubble, and drawn last;
            // with a width of 24 and a border of 2, the bubble is 20 and the circle is 10 pixels
            // at (7, 7).
            float circle = bubble / 2F;
            using (SolidBrush brush = new SolidBrush(CalvobexColor.ConvertToDrawingColor(CircleFillColor)))
                graphics.FillEllipse(brush, width / 2F - circle / 2F, border + bubble / 2F - circle / 2F, circle, circle);
        }

        internal override int GetDrawOrder()
        {
            return SizeMetrics.GetHalfHeight(Size);
        }
    }

    /// <summary>
    /// Display settings of an icon pin: pin style, fill colour and star colour.
    /// </summary>
    public class IconPinDisplaySettings : MarkerDisplaySettings
    {
        /// <summary>
        /// This class derives from MarkerDisplaySettings rather than the drawable base, so it has
        /// no size, border colour, text position or drawing method.
        /// </summary>
        public PinStyleOption PinStyle { get; set; }

        public CalvobexColor StarFillColor { get; set; }

        public IconPinDisplaySettings() : base(FeatureTypeOption.IconPin, CalvobexColor.Red)
        {
            PinStyle = PinStyleOption.Default;
            StarFillColor = CalvobexColor.Yellow;
        }

        public override bool CopyFrom(DisplaySettings obj)
        {
            IconPinDisplaySettings settings = obj as IconPinDisplaySettings;
            if (settings == null || !base.CopyFrom(obj))
                return false;

            PinStyle = settings.PinStyle;
            StarFillColor = settings.StarFillColor;
            return true;
        }

        public override bool Equals(object obj)
        {
            IconPinDisplaySettings settings = obj as IconPinDisplaySettings;
            return settings != null && base.Equals(obj) && PinStyle == settings.PinStyle && StarFillColor.Equals(settings.StarFillColor);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ PinStyle.GetHashCode() ^ StarFillColor.GetHashCode();
        }
    }

    /// <summary>
    /// Display settings of an icon: the image file and the text drawn with it.
    /// </summary>
    public class IconDisplaySettings : TextableMarkerDisplaySettings
    {
        public string IconImagePath { get; set; }

        /// <summary>
        /// Icons start with a transparent fill and an empty image path.
        /// </summary>
        public IconDisplaySettings() : base(FeatureTypeOption.Icon, CalvobexColor.Transparent)
        {
            IconImagePath = string.Empty;
        }

        public override bool CopyFrom(DisplaySettings obj)
        {
            IconDisplaySettings settings = obj as IconDisplaySettings;
            if (settings == null || !base.CopyFrom(obj))
                return false;

            IconImagePath = settings.IconImagePath;
            return true;
        }

        public override bool Equals(object obj)
        {
            IconDisplaySettings settings = obj as IconDisplaySettings;
            // String == compares ordinally, so paths differing only in letter case make two
            // settings unequal.
            return settings != null && base.Equals(obj) && IconImagePath == settings.IconImagePath;
        }

        public override int GetHashCode()
        {
            // A null path hashes like an empty one, so a null path does not throw here.
            return base.GetHashCode() ^ (IconImagePath ?? string.Empty).GetHashCode();
        }

        internal override string GetJsonText()
        {
            // The image path follows the inherited definition after a comma, so icons with
            // different images get different signatures.
            return base.GetJsonText() + "," + IconImagePath;
        }
    }
}
