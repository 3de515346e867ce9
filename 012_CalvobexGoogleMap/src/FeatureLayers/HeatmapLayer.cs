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
            // InvokeSynchronized runs before any state changes.
            InvokeSynchronized();
            _IsVisible = visible;

            // Items are updated one at a time, each awaited before the next starts; an empty
            // collection only changes the stored flag.
            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetVisibleAsync(i, visible);
        }

        /// <summary>
        /// The as cast returns null if the stored settings are not HeatmapDisplaySettings.
        /// </summary>
        public HeatmapDisplaySettings GetDisplaySettings() => DisplaySettings[(int)EFeatureDisplayMode.Default] as HeatmapDisplaySettings;
        public async Task SetDisplaySettingsAsync(HeatmapDisplaySettings displaySettings)
        {
            InvokeSynchronized();
            SetDisplaySettings(EFeatureDisplayMode.Default, displaySettings);

            for (int i = 0; i < Collection.Count; i++)
                await Collection.UpdateDisplaySettingsAsync(i, EFeatureDisplayMode.Default, null);
        }

        public HeatmapDisplaySettings GetHighlightDisplaySettings() => DisplaySettings[(int)EFeatureDisplayMode.Highlight] as HeatmapDisplaySettings;
        public async Task SetHighlightDisplaySettingsAsync(HeatmapDisplaySettings displaySettings)
        {
            InvokeSynchronized();
            SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);

            for (int i = 0; i < Collection.Count; i++)
                await Collection.UpdateDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);
        }


        public HeatmapCollection Collection { get; private set; }


        /// <summary>
        /// The highlight settings start with Opacity 1, and the default settings keep their own
        /// defaults.
        /// </summary>
        internal HeatmapLayer(Action invokeSynchronized, MapInitFunction initializeMap, string displayName, object tag = null) : base(invokeSynchronized, initializeMap, EFeatureLayerType.Heatmap, displayName, new HeatmapDisplaySettings(), new HeatmapDisplaySettings() { Opacity = 1 }, tag) => Collection = new HeatmapCollection(this);
    }
}
