using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.CalvobexData;
using System;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// This settings profile encompasses the look of the <see cref="RectangleFeature"/>.
    /// </summary>
    public class RectangleDisplaySettings : FeatureDisplaySettings
        {


        /// <summary>
        /// The default constructor for this class.
        /// </summary>
        public RectangleDisplaySettings() : base(EFeatureType.Rectangle)
        {

            StrokeColor = CalvobexColor.LightCyan;
            StrokeWeight = StrokeWeightDefault;
            StrokeOpacity = OpacityMax;
            FillColor = CalvobexColor.LightCyan;
            // Fill opacity defaults to half the maximum, for example 0.5 if the maximum is 1, so
            // the interior shows what lies beneath.
            FillOpacity = OpacityMax / 2;
        }

        /// <inheritdoc/>
        public override bool CopyFrom(FeatureDisplaySettings displaySettings)
        {
            // A profile for another feature type is refused before the cast below.
            if (!FeatureLayerTypeIsEqual(displaySettings)) return false;

            // An equal source returns false and raises no change notice.
            bool changed = !this.Equals(displaySettings);

            if (!changed) return false;

            RectangleDisplaySettings ds = (RectangleDisplaySettings)displaySettings;

            this.StrokeColor = ds.StrokeColor;
            this.StrokeOpacity = ds.StrokeOpacity;
            this.StrokeWeight = ds.StrokeWeight;
            this.FillColor = ds.FillColor;
            this.FillOpacity = ds.FillOpacity;

            // The notice follows the last assignment, so listeners read a complete profile.
            RaiseSettingsChanged();

            return true;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Profiles of a different feature type are unequal before any cast is tried.
            if (!FeatureLayerTypeIsEqual(obj)) return false;

            RectangleDisplaySettings ds = (RectangleDisplaySettings)obj;

            if (!this.StrokeColor.Equals(ds.StrokeColor)) return false;
            if (!this.StrokeOpacity.Equals(ds.StrokeOpacity)) return false;
            if (!this.StrokeWeight.Equals(ds.StrokeWeight)) return false;
            if (!this.FillColor.Equals(ds.FillColor)) return false;
            if (!this.FillOpacity.Equals(ds.FillOpacity)) return false;

            return true;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Every value that Equals compares is folded into the hash, so equal profiles hash
            // alike.
            return base.GetHashCode() ^ StrokeColor.GetHashCode() ^ StrokeOpacity.GetHashCode()
                ^ StrokeWeight.GetHashCode() ^ FillColor.GetHashCode() ^ FillOpacity.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return $"GDSMAP_RectangleDisplaySettings[stroke: {StrokeColor}, strokeOpacity: {StrokeOpacity}," +
                $"strokeWeight: {StrokeWeight}, fill: {FillColor}, fillOpacity: {FillOpacity}]";
        }

        /// <summary>
        /// The color of the rectangle's outline.
        /// </summary>
        public CalvobexColor StrokeColor { get; set; }

        /// <summary>
        /// The opacity of the rectangle's outline.
        /// </summary>
        public double StrokeOpacity { get; set; }

        /// <summary>
        /// The width of the rectangle's outline.
        /// </summary>
        public int StrokeWeight { get; set; }

        /// <summary>
        /// The color of the rectangle's interior.
        /// </summary>
        public CalvobexColor FillColor { get; set; }

        /// <summary>
        /// The opacity of the rectangle's interior.
        /// </summary>
        public double FillOpacity { get; set; }
    }
}
