using System;
using System.Diagnostics;

namespace Calvobex.GoogleMap.Features.Markers
{
    /// <summary>
    /// Class that implements an icon marker as a feature of the map.
    /// </summary>
    public class IconPin : Marker
    {
        #region Properties

        /// <summary>
        /// Gets the icon of this icon pin.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IconPinOption Icon { get; internal set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new icon pin.
        /// </summary>
        /// <param name="lat">Latitude of the icon pin.</param>
        /// <param name="lng">Longitude of the icon pin.</param>
        /// <param name="description">Description of the icon pin.</param>
        /// <param name="icon">Icon of this icon pin.</param>
        public IconPin(double lat, double lng, string description, IconPinOption icon) : 
            base(FeatureTypeOption.IconPin, lat, lng, description)
        {
            Icon = icon;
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
            if (!(obj is IconPin another))
                return false;

            bool isEqual = base.Equals(obj);

            if (!isEqual)
                return false;

            return Icon == another.Icon;
        }

        #endregion


        /// <summary>
        /// Gets the display settings for this feature following the given display mode.
        /// </summary>
        public global::Calvobex.GoogleMap.DisplaySettings.Markers.IconPinDisplaySettings GetDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode)
        {
            return GetFeatureDisplaySettings(displayMode) as global::Calvobex.GoogleMap.DisplaySettings.Markers.IconPinDisplaySettings;
        }
    }
}
