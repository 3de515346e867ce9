/*
 * Wraps a single changeable line type as a style. CopyFrom takes that line type from another
 * HiddenLineStyle.
 */
namespace Calvobex.GoogleMap.DisplaySettings.Styles {
    public class HiddenLineStyle : IStyle {
        #region Constructors/Destructors

        public HiddenLineStyle(ELineStyleType lineType) {
            LineType = lineType;
        }

        #endregion Constructors/Destructors

        #region Properties

        public ELineStyleType LineType {
            get;

            set;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A null argument, or one that is not a HiddenLineStyle, fails the as-cast; the method
        /// then returns and LineType keeps its current value.
        /// </summary>
        public void CopyFrom(object obj) {
            HiddenLineStyle lineStyle = obj as HiddenLineStyle;

            if (lineStyle == null) {
                return;
            }

            LineType = lineStyle.LineType;
        }

        #endregion Methods
    }
}
