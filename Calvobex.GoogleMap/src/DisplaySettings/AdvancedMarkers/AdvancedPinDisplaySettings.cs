using System;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers
{
    /// <summary>
    /// This settings profile encompasses the look of the <see cref="AdvancedPinMarker"/>.
    /// </summary>
    public class AdvancedPinDisplaySettings : MarkerDisplaySettings
    {


        /// <summary>
        /// The default constructor for this class.
        /// </summary>
        public AdvancedPinDisplaySettings() : base(EFeatureType.AdvancedPin,
            CalvobexColor.OrangeRed)
        {
            // Red border with an orange-red background passed to the base, and the glyph hidden by
            // default even though its colour is set.
            BorderColor = CalvobexColor.Red;
            ShowGlyph = false;
            GlyphColor = CalvobexColor.DarkRed;
            // Scale 1 draws the pin at its normal size; 2 would double it.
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

            AdvancedPinDisplaySettings ds = (AdvancedPinDisplaySettings)displaySettings;

            // The background colour lives in the base profile but is copied here, as it is also
            // compared in Equals.
            BackgroundColor = ds.BackgroundColor;
            BorderColor = ds.BorderColor;
            ShowGlyph = ds.ShowGlyph;
            GlyphColor = ds.GlyphColor;
            Scale = ds.Scale;

            // The notice is raised once after all five values are copied.
            RaiseSettingsChanged();

            return true;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (!FeatureLayerTypeIsEqual(obj)) return false;

            AdvancedPinDisplaySettings ds = (AdvancedPinDisplaySettings)obj;

            if (!this.BackgroundColor.Equals(ds.BackgroundColor)) return false;
            if (!this.BorderColor.Equals(ds.BorderColor)) return false;
            if (!this.ShowGlyph.Equals(ds.ShowGlyph)) return false;
            if (!this.GlyphColor.Equals(ds.GlyphColor)) return false;
            if (!this.Scale.Equals(ds.Scale)) return false;

            return true;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The hash takes only the values that Equals compares, so equal profiles hash alike.
            return BackgroundColor.GetHashCode() ^ BorderColor.GetHashCode()
                ^ ShowGlyph.GetHashCode() ^ GlyphColor.GetHashCode() ^ Scale.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return $"GDSMAP_AdvancedPinDisplaySettings[background: {BackgroundColor}, border: {BorderColor}, " +
                $"showGlyph: {ShowGlyph}, glyphColor: {GlyphColor}, scale: {Scale}]";
        }

        /// <summary>
        /// Determines whether the marker's glyph is visible.
        /// </summary>
        public bool ShowGlyph { get; set; }

        /// <summary>
        /// The color of the glyph. Use <see cref=" MarkerDisplaySettings.BackgroundColor"/>
        /// for the color of the pin.
        /// </summary>
        public CalvobexColor GlyphColor { get; set; }

        /// <summary>
        /// The color of the border of the pin. This differs from <see cref="GlyphColor"/> in that
        /// even when <see cref="MarkerDisplaySettings.UseImage"/> is true, this property is still
        /// used.
        /// </summary>
        public CalvobexColor BorderColor { get; set; }

        /// <summary>
        /// The scale of the pin.
        /// </summary>
        public double Scale { get; set; }
    }
}
