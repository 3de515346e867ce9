using System.Diagnostics;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;

namespace Calvobex.GoogleMap.Features.Markers
{
    /// <summary>
    /// Class that implements a char pin as a feature of the map.
    /// </summary>
    public class CharPin : Marker
    {
        #region Properties

        /// <summary>
        /// Gets a character is the pin.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Char { get; internal set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new char pin.
        /// </summary>
        /// <param name="lat">Latitude of the char pin.</param>
        /// <param name="lng">Longitude of the char pin.</param>
        /// <param name="description">Description of the char pin.</param>
        /// <param name="charStr">Character of the char pin.</param>
        public CharPin(double lat, double lng, string description, string charStr) : 
            base(FeatureTypeOption.CharPin, lat, lng, description)
        {
            Char = string.IsNullOrEmpty(charStr) ? string.Empty : charStr;
        }
        #endregion

        #region Runtime Methods (overrides)

        /// <summary>
        /// Determines whether this and another specifed object have the same value.
        /// </summary>
        /// <param name="obj">Another object.</param>
        /// <returns>True if the two objects have the same value; otherwise False.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is CharPin another))
                return false;

            bool isEqual = base.Equals(obj);

            if (!isEqual)
                return false;

            return Char == another.Char;
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>Hash code of the object.</returns>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();

            if (Char != null)
                hashCode ^= Char.GetHashCode();

            return hashCode;
        }

        #endregion

        /// <summary>
        /// Gets the display settings for this feature following the given display mode.
        /// </summary>
        public global::Calvobex.GoogleMap.DisplaySettings.Markers.CharPinDisplaySettings GetDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode)
        {
            return GetFeatureDisplaySettings(displayMode) as global::Calvobex.GoogleMap.DisplaySettings.Markers.CharPinDisplaySettings;
        }
    }
}
