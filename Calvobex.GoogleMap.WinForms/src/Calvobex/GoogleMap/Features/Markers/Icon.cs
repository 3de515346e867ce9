using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;

namespace Calvobex.GoogleMap.Features.Markers
{
    /// <summary>
    /// Class that implements an icon marker as a feature of the map.
    /// </summary>
    public class Icon : Marker
    {
        #region Fields

        private string text;

        #endregion

        #region Properties

        /// <summary>
        /// Gets text of this icon.
        /// </summary>
        public string Text
        {
            get => text; 
            set => text = string.IsNullOrEmpty(value) ? string.Empty : value;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new icon.
        /// </summary>
        /// <param name="lat">Latitude of the icon.</param>
        /// <param name="lng">Longitude of the icon.</param>
        /// <param name="text">Text of the icon.</param>
        /// <param name="description">Description of the icon.</param>
        public Icon(double lat, double lng, string text, string description) : 
            base(FeatureTypeOption.Icon, lat, lng, description)
        {
            Text = text;
        }

        #endregion

        /// <summary>
        /// Gets the display settings for this feature following the given display mode.
        /// </summary>
        /// <param name="displayMode">Output device.</param>
        /// <returns>Settings that determine how the feature will be displayed on the map.</returns>
        public IconDisplaySettings GetDisplaySettings(DisplayModeOption displayMode)
        {
            var settings = GetFeatureDisplaySettings(displayMode) as IconDisplaySettings;

            return settings;
        }

        #region Runtime methods (overrides)

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>Hash code of the object.</returns>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();

            hashCode ^= Text.GetHashCode();

            return hashCode;
        }

        #endregion

    }
}
