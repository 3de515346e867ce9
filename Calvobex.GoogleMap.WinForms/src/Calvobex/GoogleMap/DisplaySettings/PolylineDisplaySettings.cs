/*
 * Holds the drawing settings for a polyline feature (stroke color, opacity, width and a line
 * style) on top of the base DisplaySettings. The setters replace out-of-range numbers with
 * fallbacks instead of rejecting them. The constructor tags the base with the polyline feature
 * type and starts with red, fully opaque, width 15 and a solid dash. CopyFrom copies only from
 * another polyline instance, and only after the base copy succeeds.
 */
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Styles;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// 表示折线要素的显示设置的类型。
    /// </summary>
    public class PolylineDisplaySettings : DisplaySettings
    {
        /// <summary>
        /// 获取或设置折线要素的笔触颜色。
        /// </summary>
        public CalvobexColor StrokeColor { get; set; }

        double strokeOpacity;
        /// <summary>
        /// 获取或设置折线要素的笔触透明度。
        /// </summary>
        public double StrokeOpacity
        {
            get
            {
                return strokeOpacity;
            }
            set
            {
                // Out-of-range values are reset to fully opaque, so 1.5 and -0.2 both store 1.
                if (value <= 1 && value >= 0)
                {
                    strokeOpacity = value;
                }
                else
                {
                    strokeOpacity = 1;
                }
            }
        }

        int strokeWeight;
        /// <summary>
        /// 获取或设置折线要素的笔触宽度。
        /// </summary>
        public int StrokeWeight
        {
            get
            {
                return strokeWeight;
            }
            set
            {
                // Widths outside 1–20 fall back to 15, so setting 0 or 25 stores 15.
                if (value >= 1 && value <= 20)
                {
                    strokeWeight = value;
                }
                else
                {
                    strokeWeight = 15;
                }
            }
        }

        IStyle style;

        /// <summary>
        /// 获取或设置折线要素的几何样式。
        /// </summary>
        public IStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                // Only dash and arrow styles are accepted. Any other IStyle, including null,
                // leaves the current style unchanged.
                if (value is LineDashStyle styleOfLineDash)
                {
                    style = styleOfLineDash;
                }
                else if (value is LineArrowStyle styleOfLineArrow)
                {
                    style = styleOfLineArrow;
                }
            }
        }

        /// <summary>
        /// 初始化 <see cref="PolylineDisplaySettings"/> 类的新实例。
        /// </summary>
        public PolylineDisplaySettings() : base(FeatureTypeOption.Polyline)
        {
            StrokeColor = CalvobexColor.Red;
            StrokeOpacity = 1;
            StrokeWeight = 15;
            // Writes the field directly, so the initial style skips the setter's type check.
            style = new LineDashStyle(DashStyleOption.Solid);
        }

        /// <summary>
        /// 用指定显示设置对当前实例进行复制。
        /// </summary>
        /// <param name="displaySettings">显示设置对象。</param>
        /// <returns>成功返回 true，否则返回 false。</returns>
        public override bool CopyFrom(DisplaySettings displaySettings)
        {
            // The type test runs first, so base.CopyFrom is called only for polyline sources. A
            // null or non-polyline source returns false with nothing copied.
            if(displaySettings is PolylineDisplaySettings polylineDisplaySettings && base.CopyFrom(displaySettings))
            {
                StrokeColor = polylineDisplaySettings.StrokeColor;
                StrokeOpacity = polylineDisplaySettings.StrokeOpacity;
                StrokeWeight = polylineDisplaySettings.StrokeWeight;
                // The style is rebuilt from its Option, so the two instances do not share one
                // style object.
                if (polylineDisplaySettings.Style is LineDashStyle lineDashStyle)
                {
                    Style = new LineDashStyle(lineDashStyle.Option);
                }
                else if (polylineDisplaySettings.Style is LineArrowStyle lineArrowStyle)
                {
                    Style = new LineArrowStyle(lineArrowStyle.Option);
                }
                return true;
            }
            return false;
        }
    }
}
