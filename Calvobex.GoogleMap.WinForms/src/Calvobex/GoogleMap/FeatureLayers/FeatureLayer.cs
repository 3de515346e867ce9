using System;
using Calvobex.GoogleMap.DisplaySettings;

namespace Calvobex.GoogleMap.FeatureLayers
{
	public abstract class FeatureLayer
	{
		public FeatureLayerTypeOption FeatureLayerType { get; private set; }

		/// <summary>
		/// Get the identifier for the featurelayer
		/// </summary>
		public string Id { get; private set; }

		/// <summary>
		/// Gets/sets the display name for the featurelayer.
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// Gets/sets whether the featurelayer should be visible or not.
		/// </summary>
		public abstract bool Visible { get; set; }

		/// <summary>
		/// Gets/sets a user defined object that is associated with the featurelayer
		/// </summary>
		public Object Tag { get; set; }

		/// <summary>
		/// The owner of the featurelayer, e.g. it's parent <see cref="Calvobex.GoogleMap.MapRenderer"/>
		/// </summary>
		internal MapRenderer Host { get; private set; }

		/// <summary>
		/// Contains the displaySettings for the featurelayer
		/// </summary>
		internal DisplaySettings.DisplaySettings[] DisplaySettingsByMode { get; private set; }

        internal FeatureLayer(MapRenderer owner, FeatureLayerTypeOption type, String id, Object tag = null)
        {
            // One slot per DisplayModeOption name, indexed by the enum's int value, so this
            // assumes the values run 0..n-1 with no gaps or duplicates. Slots start null until a
            // subclass fills them.
            DisplaySettingsByMode = new DisplaySettings.DisplaySettings[Enum.GetNames(typeof(DisplayModeOption)).Length];

            Host = owner;
            FeatureLayerType = type;
            // DisplayName starts out equal to Id. Only DisplayName can change later.
            DisplayName = Id = id;
            Tag = tag;
        }

        internal DisplaySettings.DisplaySettings GetDisplaySettings(DisplayModeOption type)
        {
            // Throws IndexOutOfRangeException for a value outside the enum's range. It returns
            // null for a mode the subclass never set.
            return DisplaySettingsByMode[(int)type];
        }

        internal void SetDisplaySettings(DisplayModeOption type, DisplaySettings.DisplaySettings displaySettings)
        {
            DisplaySettingsByMode[(int)type] = displaySettings;
        }

        /// <summary>
        /// Copies into the existing object instead of replacing it, so references already handed
        /// out by GetDisplaySettings stay current. Throws NullReferenceException if the slot was
        /// never set.
        /// </summary>
        internal void UpdateDisplaySettings(DisplayModeOption type, DisplaySettings.DisplaySettings displaySettings)
        {
            DisplaySettingsByMode[(int)type].CopyFrom(displaySettings);
        }
    }
}
