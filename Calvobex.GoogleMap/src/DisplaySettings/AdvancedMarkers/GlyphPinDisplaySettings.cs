using System;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers
{
    /// <summary>
    /// This settings profile encompasses the look of the <see cref="GlyphPinMarker"/>.
    /// </summary>
    public class GlyphPinDisplaySettings : MarkerDisplaySettings
    {


        /// <summary>
        /// The default constructor for this class.
        /// </summary>
        public GlyphPinDisplaySettings() : base(EFeatureType.GlyphPin,
            CalvobexColor.Orange)
        {
            BorderColor = CalvobexColor.Brown;
            // Starts empty rather than null, so Equals and GetHashCode can call into GlyphPath.
            GlyphPath = string.Empty;
            Scale = 1;
        }

        /// <inheritdoc/>
        public override bool CopyFrom(FeatureDisplaySettings displaySettings)
        {
            // A profile for another feature type is refused before the cast below.
            if (!FeatureLayerTypeIsEqual(displaySettings)) return false;

            // An equal source returns false and raises no change notice.
            bool changed = !this.Equals(displaySettings);

            if (!changed) return false;

            GlyphPinDisplaySettings ds = (GlyphPinDisplaySettings)displaySettings;

            BackgroundColor = ds.BackgroundColor;
            BorderColor = ds.BorderColor;
            GlyphPath = ds.GlyphPath;
            Scale = ds.Scale;

            // The notice is raised once, after all four values are in place.
            RaiseSettingsChanged();

            return true;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (!FeatureLayerTypeIsEqual(obj)) return false;

            GlyphPinDisplaySettings ds = (GlyphPinDisplaySettings)obj;

            if (!this.BackgroundColor.Equals(ds.BackgroundColor)) return false;
            if (!this.BorderColor.Equals(ds.BorderColor)) return false;
            // Compares the path text exactly and with case sensitivity.
            if (!this.GlyphPath.Equals(ds.GlyphPath)) return false;
            if (!this.Scale.Equals(ds.Scale)) return false;

            return true;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Only the values that Equals compares are folded in here.
            return BackgroundColor.GetHashCode() ^ BorderColor.GetHashCode()
                ^ GlyphPath.GetHashCode() ^ Scale.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return $"GDSMAP_GlyphPinDisplaySettings[background: {BackgroundColor}, border: {BorderColor}, " +
                $"glyph: {GlyphPath}, scale: {Scale}]";
        }

        /// <summary>
        /// The path of the glyph shown on the pin. Use <see cref=" MarkerDisplaySettings.BackgroundColor"/>
        /// for the color of the pin.
        /// </summary>
        public string GlyphPath { get; set; }

        /// <summary>
        /// The color of the border of the pin. Even when
        /// <see cref="MarkerDisplaySettings.UseImage"/> is true, this property is still
        /// used.
        /// </summary>
        public CalvobexColor BorderColor { get; set; }

        /// <summary>
        /// The scale of the pin.
        /// </summary>
        public double Scale { get; set; }
    }
}
