/*
 * Feature is the base for map features and keeps the feature type, the visibility, the current
 * display mode, and one display-settings slot for each display mode. A new feature starts visible,
 * in Normal mode, with every slot empty. SetDisplaySettings fills the slot for a given mode, and
 * GetCurrentDisplaySettings reads the slot picked by the current DisplayMode, so changing
 * DisplayMode switches which stored settings are current.
 */
namespace Calvobex.GoogleMap.Features
{
    public abstract partial class Feature
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureTypeOption featureType;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool visible;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode;

        private readonly global::Calvobex.GoogleMap.DisplaySettings.DisplaySettings[] displaySettingsByMode;
        public FeatureTypeOption FeatureType { get { return featureType; } private set { featureType = value; } }

        public bool Visible { get { return visible; } internal set { visible = value; } }

        public global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption DisplayMode { get { return displayMode; } internal set { displayMode = value; } }

        protected Feature(FeatureTypeOption featureType)
        {
            FeatureType = featureType;
            Visible = true;
            DisplayMode = global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal;
            // There are two slots, indexed by the integer value of the mode, so a mode value
            // outside 0 to 1 throws IndexOutOfRangeException in both accessors.
            displaySettingsByMode = new global::Calvobex.GoogleMap.DisplaySettings.DisplaySettings[2];
        }

        internal global::Calvobex.GoogleMap.DisplaySettings.DisplaySettings GetCurrentDisplaySettings()
        {
            // This returns null until SetDisplaySettings has stored settings for the current mode.
            return displaySettingsByMode[(int)DisplayMode];
        }

        internal void SetDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode, global::Calvobex.GoogleMap.DisplaySettings.DisplaySettings displaySettings) =>
            displaySettingsByMode[(int)displayMode] = displaySettings;

        public override int GetHashCode()
        {
            // The array part uses the array's reference hash, so it depends on which array the
            // feature holds and not on the settings stored in it.
            return FeatureType.GetHashCode()
                ^ Visible.GetHashCode()
                ^ DisplayMode.GetHashCode()
                ^ displaySettingsByMode.GetHashCode();
        }
    }
}
