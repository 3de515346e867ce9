/*
 * Base for map feature layers: it holds a layer's type, identity, caller tag, readiness check,
 * data client and a two-slot array of display settings, one for the default look and one for
 * highlighting. Subclasses call ValidateState before acting and read or replace the settings by
 * display mode.
 */
using Calvobex.GoogleMap.DisplaySettings;
using System;

namespace Calvobex.GoogleMap.FeatureLayers
{
    public abstract class FeatureLayer
    {
        public EFeatureLayerType Type { get; private set; }
        public string Id { get; private set; }
        public string DisplayName { get; set; }

        public object Tag { get; set; }

        internal Func<System.Threading.Tasks.Task> CheckReadiness { get; private set; }
        internal DataClient Client { get; private set; }
        internal FeatureDisplaySettings[] DisplaySettings { get; private set; }

        internal FeatureLayer(Func<System.Threading.Tasks.Task> checkReadiness, DataClient client, EFeatureLayerType type, string displayName, FeatureDisplaySettings defaultDisplaySettings, FeatureDisplaySettings highlightDisplaySettings, object tag = null)
        {
            CheckReadiness = checkReadiness;
            Client = client;
            Type = type;
            // Id is fixed at construction from the display name, while DisplayName stays writable,
            // so renaming a layer leaves its Id unchanged.
            Id = displayName;
            DisplayName = displayName;
            // Slot 0 holds the default settings and slot 1 the highlight settings.
            // GetDisplaySettings and SetDisplaySettings index by the mode's integer value, so they
            // reach the intended slot only while the modes map to 0 and 1.
            DisplaySettings = new FeatureDisplaySettings[] { defaultDisplaySettings, highlightDisplaySettings };
            Tag = tag;
        }

        /// <summary>
        /// Lock the layers take around a change of their own state.
        /// </summary>
        internal object ThisLock { get; } = new object();

        /// <summary>
        /// The check every layer call makes first: throws MapNotInitializedException until the map
        /// is ready.
        /// </summary>
        internal void ValidateState() => CheckReadiness();

        internal FeatureDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode) => DisplaySettings[(int)displayMode];

        internal void SetDisplaySettings(EFeatureDisplayMode displayMode, FeatureDisplaySettings displaySettings)
        {
            DisplaySettings[(int)displayMode] = displaySettings;
        }
    }
}
