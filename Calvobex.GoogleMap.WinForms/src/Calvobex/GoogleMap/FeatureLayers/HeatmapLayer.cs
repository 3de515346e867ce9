/*
 * Heatmap layer that keeps one Normal and one Highlight settings object for the whole layer and
 * passes visibility to every heatmap in its collection. The display-settings setters copy values
 * into the stored object, then clear each heatmap's own settings for that mode. The constructor
 * fills both modes, which those setters require.
 */
using System;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features.Collections;

namespace Calvobex.GoogleMap.FeatureLayers
{
    public sealed class HeatmapLayer : FeatureLayer
    {     
        private bool visible;
        public override bool Visible
        {
            get
            {
                return visible;
            }

            set
            {
                // The layer flag is stored first, then written to each heatmap, so they all match
                // it.
                visible = value;

                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetVisible(i, value);
                }
            }
        }
     
        public HeatmapDisplaySettings DisplaySettings
        {
            get
            {
                return GetDisplaySettings(DisplayModeOption.Normal) as HeatmapDisplaySettings;
            }

            set
            {
                // A null value is ignored and the current settings stay.
                if (value == null)
                    return;

                // Copies into the existing settings object instead of replacing it, so a reference
                // taken earlier from the getter keeps seeing the new values.
                UpdateDisplaySettings(DisplayModeOption.Normal, value);

                for (int i = 0; i < Collection.Count; i++)
                {
                    // Sets each heatmap's own Normal settings to null.
                    Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null);
                }
            }
        }

        public HeatmapDisplaySettings HighlightDisplaySettings
        {
            get
            {
                return GetDisplaySettings(DisplayModeOption.Highlight) as HeatmapDisplaySettings;
            }

            set
            {
                if (value == null)
                    return;

                UpdateDisplaySettings(DisplayModeOption.Highlight, value);

                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null);
                }
            }
        }

        /// <summary>
        /// Provides access to a collection of heatmaps.
        /// </summary>
        public HeatmapCollection Collection { get; private set; }

        internal HeatmapLayer(MapRenderer owner, String id, Object tag = null) : base(owner, FeatureLayerTypeOption.HeatmapLayer, id, tag)
        {
            Collection = new HeatmapCollection(this);
            // Both modes must be filled here, because UpdateDisplaySettings calls CopyFrom on the
            // stored entry.
            SetDisplaySettings(DisplayModeOption.Normal, new HeatmapDisplaySettings());
            SetDisplaySettings(DisplayModeOption.Highlight, new HeatmapDisplaySettings() { Opacity = 1});
            // Sets the field directly, so the Visible setter's loop does not run on the new, empty
            // collection.
            visible = true;
        }
    }
}
