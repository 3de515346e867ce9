using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features.Collections;

namespace Calvobex.GoogleMap.Features
{
    /// <summary>
    /// Class that implements a rectangle as a feature of the map.
    /// </summary>
    public class Rectangle : PortableFeature
    {
        /// <summary>
        /// Creates a new rectangle.
        /// </summary>
        /// <param name="bounds">Bounds of the rectangle.</param>
        public Rectangle(LatLngBounds bounds) : base(FeatureTypeOption.Rectangle)
        {
            Bounds = bounds;
            Editable = false;
        }

        /// <summary>
        /// Gets whether this rectangle is editable by users on the map.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool Editable { get; internal set; }

        /// <summary>
        /// Gets the bounds of this rectangle on the map.
        /// </summary>       
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public LatLngBounds Bounds { get; internal set; }

        /// <summary>
        /// Gets the display settings for this feature following the given display mode.
        /// </summary>
        /// <param name="displayMode">Display mode.</param>
        /// <returns>Settings that determine how the feature will be displayed on the map.</returns>
        public RectangleDisplaySettings GetDisplaySettings(DisplayModeOption displayMode)
        {
            var settings = GetFeatureDisplaySettings(displayMode) as RectangleDisplaySettings;

            return settings;
        }
    }
}
