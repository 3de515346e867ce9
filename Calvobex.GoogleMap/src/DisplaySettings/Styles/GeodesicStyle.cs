/*
 * Wraps a single changeable flag, IsGeodesic, as a style. CopyFrom takes the flag's value from
 * another GeodesicStyle.
 */
namespace Calvobex.GoogleMap.DisplaySettings.Styles {
    public class GeodesicStyle : IStyle {
        #region Constructors/Destructors

        public GeodesicStyle(bool isGeodesic) {
            IsGeodesic = isGeodesic;
        }

        #endregion Constructors/Destructors

        #region Properties

        public bool IsGeodesic {
            get;

            set;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Takes IsGeodesic from obj only when obj is a GeodesicStyle; null or any other type fails
        /// the as-cast and leaves the flag unchanged.
        /// </summary>
        public void CopyFrom(object obj) {
            GeodesicStyle geodesicStyle = obj as GeodesicStyle;

            if (geodesicStyle == null) {
                return;
            }

            IsGeodesic = geodesicStyle.IsGeodesic;
        }

        #endregion Methods
    }
}
