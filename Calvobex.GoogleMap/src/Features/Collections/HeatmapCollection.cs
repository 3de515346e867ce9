/*
 * Keeps a local list of heatmaps in step with a heatmap layer on the map, sending each change as a
 * named call through the layer's client and then updating the local list. Public methods first
 * invoke the layer's readiness delegate and then hand off to internal methods, which make the
 * remote call without that check. A heatmap is addressed by its position in the list, and that
 * same index is sent to the map, so both sides must keep the same order. List changes happen only
 * after the awaited remote call returns, so a call that throws leaves the list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Features.Collections
{
    public sealed class HeatmapCollection
    {
        private HeatmapLayer layer;

        /// <summary>
        /// Position here is the index the map calls use: adding appends, and removing shifts later
        /// entries down, so removing index 1 of three makes the old index 2 become index 1.
        /// </summary>
        private List<Heatmap> heatmaps;

        internal HeatmapLayer Layer
        {
            get
            {
                return layer;
            }
            private set
            {
                layer = value;
            }
        }

        internal List<Heatmap> Heatmaps
        {
            get
            {
                return heatmaps;
            }
            private set
            {
                heatmaps = value;
            }
        }

        internal HeatmapCollection(HeatmapLayer layer)
        {
            Layer = layer;
            Heatmaps = new List<Heatmap>();
        }

        /// <summary>
        /// Reads straight from the list, so an index outside 0 to Count - 1 throws as the list
        /// does.
        /// </summary>
        public Heatmap this[int i]
        {
            get
            {
                return Heatmaps[i];
            }
        }

        public int Count
        {
            get
            {
                return Heatmaps.Count;
            }
        }

        public async Task AddAsync(Heatmap heatmap)
        {
            // Runs the layer's readiness delegate before anything is sent to the map; every public
            // method here does the same.
            Layer.CheckReadiness.Invoke();

            await AddToMapAsync(heatmap);
        }

        /// <summary>
        /// Stores the mode and both settings on the heatmap first, so the add step picks its
        /// settings from the chosen mode.
        /// </summary>
        public async Task AddAsync(Heatmap heatmap,
                                   DisplaySettings.EFeatureDisplayMode displayMode,
                                   DisplaySettings.HeatmapDisplaySettings displaySettings,
                                   DisplaySettings.HeatmapDisplaySettings highlightDisplaySettings)
        {
            Layer.CheckReadiness.Invoke();

            heatmap.DisplayMode = displayMode;

            // Normal and Highlight settings are both stored whatever displayMode is; only the one
            // matching the current mode is sent now, and the other waits for a later mode change.
            heatmap.SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);

            heatmap.SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);

            await AddToMapAsync(heatmap);
        }

        public async Task SetDisplaySettingsAsync(int heatmapIndex,
                                                  DisplaySettings.EFeatureDisplayMode displayMode,
                                                  DisplaySettings.HeatmapDisplaySettings displaySettings)
        {
            Layer.CheckReadiness.Invoke();

            await SetDisplaySettingsCoreAsync(heatmapIndex, displayMode, displaySettings);
        }

        /// <summary>
        /// Skips the readiness check. The settings are stored under the given mode, but the push
        /// sends the settings of the heatmap's current mode. If displayMode is Highlight while the
        /// heatmap is Normal, the map keeps showing Normal settings.
        /// </summary>
        internal async Task SetDisplaySettingsCoreAsync(int heatmapIndex, EFeatureDisplayMode displayMode, HeatmapDisplaySettings displaySettings)
        {
            Heatmaps[heatmapIndex].SetFeatureDisplaySettings(displayMode, displaySettings);

            await UpdateDisplaySettingsAsync(heatmapIndex);
        }

        public async Task SetDisplayModeAsync(int heatmapIndex,
                                              DisplaySettings.EFeatureDisplayMode displayMode)
        {
            Layer.CheckReadiness.Invoke();

            // Switching the mode resends the settings stored for the new mode, or the layer's
            // settings for that mode if none are stored.
            Heatmaps[heatmapIndex].DisplayMode = displayMode;

            await UpdateDisplaySettingsAsync(heatmapIndex);
        }

        public async Task SetDataAsync(int heatmapIndex, List<LatLng> latLngs)
        {
            Layer.CheckReadiness.Invoke();

            await SetDataCoreAsync(heatmapIndex, latLngs);
        }

        public async Task RemoveAsync(int heatmapIndex)
        {
            Layer.CheckReadiness.Invoke();

            await RemoveFromMapAsync(heatmapIndex);
        }

        public async Task RemoveAllAsync()
        {
            Layer.CheckReadiness.Invoke();

            await RemoveAllFromMapAsync();
        }

        public async Task SetVisibleAsync(int heatmapIndex, bool visible)
        {
            Layer.CheckReadiness.Invoke();

            await SetVisibleCoreAsync(heatmapIndex, visible);
        }

        internal async Task AddToMapAsync(Heatmap heatmap)
        {
            // Settings stored on the heatmap win. When it has none for its mode, the layer's
            // settings for that mode are used, cast to heatmap settings.
            var displaySettings = heatmap.GetDisplaySettings(heatmap.DisplayMode);

            if (displaySettings == null)
            {
                displaySettings = (HeatmapDisplaySettings)Layer.GetDisplaySettings(heatmap.DisplayMode);
            }

            // Points and gradients go to the map as JSON strings, while radius, opacity and
            // visibility go as plain values.
            var data = JsonHelper.Serialize(heatmap.LatLngCollection);

            var gradient = JsonHelper.Serialize(displaySettings.Gradients);

            // A new heatmap takes the layer's current visibility, replacing any value it held
            // before.
            heatmap.Visible = Layer.GetVisible();

            await Layer.Client.FeatureLayerAsync("addHeatmap",
                                                 new object[]
                                                 {
                                                     Layer.Id,
                                                     data,
                                                     displaySettings.Radius,
                                                     displaySettings.Opacity,
                                                     gradient,
                                                     heatmap.Visible
                                                 });

            // Appended only after the map call returns, so its index equals the count before the
            // add: the third heatmap added gets index 2.
            Heatmaps.Add(heatmap);
        }

        /// <summary>
        /// Resends only radius, opacity and gradient for the heatmap's current mode, using the same
        /// fallback as adding. Data and visibility are left as they are.
        /// </summary>
        internal async Task UpdateDisplaySettingsAsync(int heatmapIndex)
        {
            var heatmap = Heatmaps[heatmapIndex];

            var displaySettings = heatmap.GetDisplaySettings(heatmap.DisplayMode);

            if (displaySettings == null)
            {
                displaySettings = (HeatmapDisplaySettings)Layer.GetDisplaySettings(heatmap.DisplayMode);
            }

            var gradient = JsonHelper.Serialize(displaySettings.Gradients);

            await Layer.Client.FeatureLayerAsync("setHeatmapDisplaySettings",
                                                 new object[]
                                                 {
                                                     Layer.Id,
                                                     heatmapIndex,
                                                     displaySettings.Radius,
                                                     displaySettings.Opacity,
                                                     gradient
                                                 });
        }

        internal async Task SetDataCoreAsync(int heatmapIndex, List<LatLng> latLngs)
        {
            // The whole point list is replaced on the map rather than merged with the old one.
            var data = JsonHelper.Serialize(latLngs);

            await Layer.Client.FeatureLayerAsync("setHeatLayerData",
                                                 new object[]
                                                 {
                                                     Layer.Id,
                                                     heatmapIndex,
                                                     data
                                                 });

            // The local heatmap is cleared before the new list is stored, and only after the map
            // has accepted the data.
            Heatmaps[heatmapIndex].Clear();

            Heatmaps[heatmapIndex].LatLngCollection = latLngs;
        }

        internal async Task RemoveFromMapAsync(int heatmapIndex)
        {
            await Layer.Client.FeatureLayerAsync("removeHeatmap",
                                                 new object[]
                                                 {
                                                     Layer.Id,
                                                     heatmapIndex
                                                 });

            // Cleared before removal. Removing the entry shifts every later heatmap down by one,
            // in step with the map side.
            Heatmaps[heatmapIndex].Clear();

            Heatmaps.RemoveAt(heatmapIndex);
        }

        internal async Task RemoveAllFromMapAsync()
        {
            await Layer.Client.FeatureLayerAsync("removeAllHeatmaps",
                                                 new object[]
                                                 {
                                                     Layer.Id
                                                 });

            // Each heatmap is cleared before the list is emptied, which leaves Count at 0.
            foreach (var heatmap in Heatmaps)
            {
                heatmap.Clear();
            }

            Heatmaps.Clear();
        }

        internal async Task SetVisibleCoreAsync(int heatmapIndex, bool visible)
        {
            await Layer.Client.FeatureLayerAsync("setHeatmapVisible",
                                                 new object[]
                                                 {
                                                     Layer.Id,
                                                     heatmapIndex,
                                                     visible
                                                 });

            // The local flag changes only after the map call completes.
            Heatmaps[heatmapIndex].Visible = visible;
        }
    }
}
