using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.GeoData;
using System.Collections.Generic;
using System.Diagnostics;

namespace Calvobex.GoogleMap.Features
{
    /// <summary>
    /// Feature class that represents a heatmap <br />
    /// A heatmap is a visualization of weighted latitude-longitude points painted with colors and gradients.
    /// </summary>
    public class Heatmap : Feature
    {
        /// <summary>
        /// WeightedLatLng Collection that represents the locations and weights for the heatmap
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public List<WeightedLatLng> WeightedLatLngCollection { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Heatmap"/> class. <br />
        /// IMPORTANT: Creating a Heatmap will reset the Style
        /// </summary>
        /// <param name="weightedLatCollection">WeightedLatLng collection that represents the locations and weights for the heatmap</param>
        public Heatmap(List<WeightedLatLng> weightedLatCollection) : base(FeatureTypeOption.Heatmap)
        {
            // The list is stored as given, not copied, so later changes the caller makes to it
            // show up in this heatmap. A null list is accepted here without a check.
            WeightedLatLngCollection = weightedLatCollection;
        }

        /// <summary>
        /// Returns the basic display settings for this Heatmap
        /// </summary>
        /// <param name="displayMode">Display mode of this feature.</param>
        /// <returns>Returns a <see cref="HeatmapDisplaySettings" /> object that represents the display setting of the feature</returns>
        public HeatmapDisplaySettings GetDisplaySettings(DisplayModeOption displayMode)
        {
            // If the settings from the base are not HeatmapDisplaySettings, the 'as' cast returns
            // null rather than throwing.
            return GetDisplaySettingsCore(displayMode) as HeatmapDisplaySettings;
        }
    }
}
