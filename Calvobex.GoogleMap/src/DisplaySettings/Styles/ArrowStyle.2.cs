/*
 * Holds a changeable arrow style made of a shape, a fill colour, an outline colour and an integer
 * scale. The constructor sets all four values, and after that they can be changed one at a time
 * through the properties. CopyFrom replaces all four at once with the values of another
 * ArrowStyle.
 */
namespace Calvobex.GoogleMap.DisplaySettings.Styles {
    using System.Drawing;

    public class ArrowStyle : IStyle {

        #region Constructors/Destructors

        public ArrowStyle(EArrowStyleType arrowType, Color backgroundColor, Color outlineColor, int scale) {
            ArrowType = arrowType;
            BackgroundColor = backgroundColor;
            OutlineColor = outlineColor;
            Scale = scale;
        }

        #endregion Constructors/Destructors

        #region Properties

        public EArrowStyleType ArrowType {
            get;

            set;
        }

        public Color BackgroundColor {
            get;

            set;
        }

        public Color OutlineColor {
            get;

            set;
        }

        /// <summary>
        /// Scale is stored exactly as given with no range check, so zero or negative values pass
        /// through unchanged.
        /// </summary>
        public int Scale {
            get;

            set;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Copies all four values only when obj is an ArrowStyle; for null or any other type the
        /// as-cast yields null and the method returns, leaving this style as it was.
        /// </summary>
        public void CopyFrom(object obj) {
            ArrowStyle arrowStyle = obj as ArrowStyle;

            if (arrowStyle == null) {
                return;
            }

            ArrowType = arrowStyle.ArrowType;
            BackgroundColor = arrowStyle.BackgroundColor;
            OutlineColor = arrowStyle.OutlineColor;
            Scale = arrowStyle.Scale;
        }

        #endregion Methods
    }
}
