namespace Calvobex.GoogleMap.Features.Collections
{
    using Calvobex.GoogleMap.DisplaySettings;
    using Calvobex.GoogleMap.FeatureLayers;
    using Calvobex.GoogleMap.GeoData;
    using Calvobex.GoogleMap.Styles;
    using System.Collections.Generic;

    /// <summary>
    /// Heatmaps shown on one layer; every change made through Add or Remove refreshes the layer's
    /// host so the map shows the new set.
    /// </summary>
    public sealed class HeatmapCollection : IRemovableItems
    {
        #region Fields

        private HeatmapLayer _heatmapLayer;
        private List<Heatmap> _heatmaps;

        #endregion

        #region Properties

        internal HeatmapLayer Layer
        {
            get => _heatmapLayer;
            private set => _heatmapLayer = value;
        }

        internal List<Heatmap> Heatmaps
        {
            get => _heatmaps;
            private set => _heatmaps = value;
        }

        /// <summary>
        /// Indexes straight into the list, so an index outside 0 to Count - 1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Heatmap this[int i]
        {
            get
            {
                var heatmap = Heatmaps[i];
                return heatmap;
            }
        }

        #endregion

        #region Constructor

        internal HeatmapCollection(HeatmapLayer feature)
        {
            Layer = feature;
            Heatmaps = new List<Heatmap>();
        }

        #endregion

        /// <summary>
        /// The heatmap joins the collection before its mode and settings are set, and the host
        /// refreshes only once, after all three are applied.
        /// </summary>
        public void Add(Heatmap heatmap, DisplayModeOption displayMode, HeatmapDisplaySettings displaySettings, HeatmapDisplaySettings highlightDisplaySettings)
        {
            // Add the heatmap to this collection
            HeatmapCollectionExtensions.AddHeatmap(this, heatmap);

            // Update the display mode
            heatmap.DisplayMode = displayMode;

            // Update the display settings of the heatmap
            heatmap.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);

            // Update the highlighted display settings of the heatmap
            heatmap.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);

            // Refresh the host of the layer
            ((FeatureLayer)Layer).Host.Refresh();
        }

        /// <summary>
        /// The host refreshes after the removal, so the map drops the heatmap at once.
        /// </summary>
        public void Remove(int heatmapIndex)
        {
            // Remove the heatmap at the specified index
            HeatmapCollectionExtensions.RemoveHeatmap(this, heatmapIndex);
            // Refresh the host of the layer
            ((FeatureLayer)Layer).Host.Refresh();
        }

        /// <summary>
        /// Removes every item, from the last to the first.
        /// </summary>
        public void RemoveAll()
        {
            for (int index = Count - 1; index >= 0; index--)
                Remove(index);
        }

        /// <summary>
        /// The number of items held.
        /// </summary>
        public int Count => Heatmaps.Count;

        /// <summary>
        /// Sets the display settings of one display mode for the item at the index and redraws it.
        /// </summary>
        public void SetDisplaySettings(int index, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode, global::Calvobex.GoogleMap.DisplaySettings.HeatmapDisplaySettings displaySettings)
        {
            Heatmaps[index].SetDisplaySettings(displayMode, displaySettings);
            HeatmapCollectionExtensions.RefreshHeatmap(this, index);
        }

        /// <summary>
        /// Visible of the item at the index.
        /// </summary>
        public void SetVisible(int index, bool value)
        {
            HeatmapCollectionExtensions.SetHeatmapVisibility(this, index, value);
        }
    }
}
