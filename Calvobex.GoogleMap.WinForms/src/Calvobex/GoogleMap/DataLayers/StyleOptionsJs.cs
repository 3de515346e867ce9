/*
 * Turns a StyleOptions into a copy whose two colors are strings from ColorFormatter.ToHexString,
 * while the opacities and stroke weight pass through unchanged.
 */
using Calvobex.GoogleMap.DisplaySettings;

namespace Calvobex.GoogleMap.DataLayers
{
    public class StyleOptionsJs
    {
        public string FillColor { get; set; }

        public double FillOpacity { get; set; }

        public string StrokeColor { get; set; }

        public double StrokeOpacity { get; set; }

        public int StrokeWeight { get; set; }


        public static StyleOptionsJs From(StyleOptions styleOptions)
        {
            // A null input returns null rather than throwing.
            if (styleOptions == null)
            {
                return null;
            }

            // Each color is formatted separately, and the numeric values are copied as they are
            // with no range check.
            StyleOptionsJs styleOptionsJs = new StyleOptionsJs
            {
                FillColor = ColorFormatter.ToHexString(styleOptions.FillColor),
                FillOpacity = styleOptions.FillOpacity,
                StrokeColor = ColorFormatter.ToHexString(styleOptions.StrokeColor),
                StrokeOpacity = styleOptions.StrokeOpacity,
                StrokeWeight = styleOptions.StrokeWeight
            };

            return styleOptionsJs;
        }
    }
}
