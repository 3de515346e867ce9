/*
 * Holds fill and stroke styling as colors, opacities and a stroke weight, which
 * StyleOptionsJs.From copies into a form with string colors.
 */
using Calvobex.GoogleMap.DisplaySettings;

namespace Calvobex.GoogleMap.DataLayers
{
    public class StyleOptions
    {
        public CalvobexColor FillColor { get; set; }

        public double FillOpacity { get; set; }

        public CalvobexColor StrokeColor { get; set; }

        public double StrokeOpacity { get; set; }

        public int StrokeWeight { get; set; }

        /// <summary>
        /// Defaults: black colors, zero opacities and zero weight.
        /// </summary>
        public StyleOptions()
        {
            FillColor = CalvobexColor.Black;
            FillOpacity = 0;
            StrokeColor = CalvobexColor.Black;
            StrokeOpacity = 0;
            StrokeWeight = 0;
        }
    }
}
