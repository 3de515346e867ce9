/*
 * Heatmap layer that keeps its own visibility flag and its normal and highlight heatmap settings,
 * and pushes each change to every item of its HeatmapCollection. Each setter checks readiness,
 * stores the new value on the layer, then updates the items one at a time, awaiting each before
 * the next.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features.Collections;
using System;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.FeatureLayers
{
    public sealed class HeatmapLayer : FeatureLayer
    {
        private bool _IsVisible = true;

        public bool GetVisible() => _IsVisible;
        public async Task SetVisibleAsync(bool visible)
        {
            ValidateState();
            // The flag is stored before the items change, so if an item update throws, GetVisible
            // already reports the new value while later items keep the old one.
            _IsVisible = visible;

            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetVisibleAsync(i, visible);
        }

        /// <summary>
        /// The as cast yields null instead of throwing if the slot holds settings of another type.
        /// </summary>
        public HeatmapDisplaySettings GetDisplaySettings() => DisplaySettings[(int)EFeatureDisplayMode.Normal] as HeatmapDisplaySettings;
        public async Task SetDisplaySettingsAsync(HeatmapDisplaySettings displaySettings)
        {
            ValidateState();
            SetDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);

            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Normal, null);
        }

        public HeatmapDisplaySettings GetHighlightDisplaySettings() => DisplaySettings[(int)EFeatureDisplayMode.Highlight] as HeatmapDisplaySettings;
        public async Task SetHighlightDisplaySettingsAsync(HeatmapDisplaySettings displaySettings)
        {
            ValidateState();
            SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);

            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);
        }


        public HeatmapCollection Collection { get; private set; }


        /// <summary>
        /// The highlight settings start at opacity 1, and the default settings keep the type's own
        /// defaults. Collection is built after the base constructor has run, so it receives a fully
        /// set-up layer.
        /// </summary>
        internal HeatmapLayer(Func<Task> checkReadiness, DataClient client, string displayName, object tag = null) : base(checkReadiness, client, EFeatureLayerType.HeatmapLayer, displayName, new HeatmapDisplaySettings(), new HeatmapDisplaySettings() { Opacity = 1 }, tag) => Collection = new HeatmapCollection(this);
    }
}
