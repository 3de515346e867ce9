/*
 * Carries optional fill and stroke styling (colors, opacities, stroke weight) as a
 * JavaScript.WebMessage. Every value is nullable, and null means the value is not set. Callers
 * build one either from explicit values or, internally, by splitting a delimited string in which
 * an escaped-tab field marks a missing value.
 */
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.Data
{
    public class StyleOptions
        : JavaScript.WebMessage
    {
        #region Attributes

        private CalvobexColor? fillColor;
        private double? fillOpacity;
        private CalvobexColor? strokeColor;
        private double? strokeOpacity;
        private int? strokeWeight;

        #endregion // Attributes

        #region Properties

        public CalvobexColor? FillColor
        {
            get => this.fillColor;
            set => this.fillColor = value;
        }

        public double? FillOpacity
        {
            get => this.fillOpacity;
            set => this.fillOpacity = value;
        }

        public CalvobexColor? StrokeColor
        {
            get => this.strokeColor;
            set => this.strokeColor = value;
        }

        public double? StrokeOpacity
        {
            get => this.strokeOpacity;
            set => this.strokeOpacity = value;
        }

        public int? StrokeWeight
        {
            get => this.strokeWeight;
            set => this.strokeWeight = value;
        }

        #endregion // Properties

        #region Constructors

        /// <summary>
        /// Every property ends up non-null on this path. The assignment order has no effect,
        /// because the setters only store.
        /// </summary>
        public StyleOptions(CalvobexColor fillColor, double fillOpacity, CalvobexColor strokeColor, double strokeOpacity, int strokeWeight)
        {
            this.FillColor = fillColor;
            this.FillOpacity = fillOpacity;
            this.StrokeWeight = strokeWeight;
            this.StrokeColor = strokeColor;
            this.StrokeOpacity = strokeOpacity;
        }

        /// <summary>
        /// The separator comes from calling neciw on the uint argument, and value is split with
        /// necix. Fields are read by position: 0 fill color, 2 fill opacity, 4 stroke weight, 5
        /// stroke color, 6 stroke opacity. Positions 1 and 3 are skipped, so the split needs at
        /// least seven parts or indexing throws. For example, the parts
        /// "c","x","0.5","y","2","d",EscapedTab give a fill color from "c", a fill opacity from
        /// "0.5" through necjw, a stroke weight of 2, a stroke color from "d" and a null stroke
        /// opacity.
        /// </summary>
        internal StyleOptions(string value, uint _)
        {
            var separator = _.neciw();
            var splitValues = value.necix(separator);
            this.FillColor = splitValues[0] != Consts.EscapedTab
                ? new CalvobexColor(splitValues[0])
                : (CalvobexColor?)null;
            this.FillOpacity = splitValues[2] != Consts.EscapedTab
                ? splitValues[2].necjw()
                : (double?)null;
            this.StrokeColor = splitValues[5] != Consts.EscapedTab
                ? new CalvobexColor(splitValues[5])
                : (CalvobexColor?)null;
            this.StrokeOpacity = splitValues[6] != Consts.EscapedTab
                ? splitValues[6].necjw()
                : (double?)null;
            // The int cast drops any fractional part, so 2.9 becomes 2.
            this.StrokeWeight = splitValues[4] != Consts.EscapedTab
                ? (int)splitValues[4].necjw()
                : (int?)null;
        }

        #endregion // Constructors
    }
}
