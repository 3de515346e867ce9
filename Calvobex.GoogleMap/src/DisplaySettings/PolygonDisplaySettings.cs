using System;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// This settings profile encompasses the look of the <see cref="PolygonFeature"/>.
    /// </summary>
    public class PolygonDisplaySettings : FeatureDisplaySettings
        {


        /// <summary>
        /// The default constructor for this class.
        /// </summary>
        public PolygonDisplaySettings() : base(EFeatureType.Polygon)
        {

            // Stroke and fill both start red, so a new polygon's outline and interior differ only
            // by opacity until one colour is changed.
            StrokeColor = CalvobexColor.Red;
            StrokeWeight = StrokeWeightDefault;
            StrokeOpacity = OpacityMax;
            FillColor = CalvobexColor.Red;
            FillOpacity = OpacityDefault;
        }

        /// <inheritdoc/>
        public override bool CopyFrom(FeatureDisplaySettings displaySettings)
        {
            // A profile for another feature type is refused before the cast below, which would
            // otherwise throw.
            if (!FeatureLayerTypeIsEqual(displaySettings)) return false;

            // A copy from an equal profile returns false and raises no change notice, so listeners
            // only hear about real changes.
            bool changed = !this.Equals(displaySettings);

            if (!changed) return false;

            // The cast cannot fail here because the feature type check above already passed.
            PolygonDisplaySettings ds = (PolygonDisplaySettings)displaySettings;

            this.StrokeColor = ds.StrokeColor;
            this.StrokeOpacity = ds.StrokeOpacity;
            this.StrokeWeight = ds.StrokeWeight;
            this.FillColor = ds.FillColor;
            this.FillOpacity = ds.FillOpacity;

            // The notice is raised once, after all five values are in place, so a listener never
            // sees a half-copied profile.
            RaiseSettingsChanged();

            return true;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // A different feature type makes the profiles unequal before the cast, so comparing
            // with another profile kind returns false.
            if (!FeatureLayerTypeIsEqual(obj)) return false;

            PolygonDisplaySettings ds = (PolygonDisplaySettings)obj;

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
            // XOR keeps the hash consistent with Equals, since every compared value takes part,
            // plus the base hash.
            return base.GetHashCode() ^ StrokeColor.GetHashCode() ^ StrokeOpacity.GetHashCode()
                ^ StrokeWeight.GetHashCode() ^ FillColor.GetHashCode() ^ FillOpacity.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return $"GDSMAP_PolygonDisplaySettings[stroke: {StrokeColor}, strokeOpacity: {StrokeOpacity}," +
                $"strokeWeight: {StrokeWeight}, fill: {FillColor}, fillOpacity: {FillOpacity}]";
        }

        /// <summary>
        /// The color of the polygon's outline.
        /// </summary>
        public CalvobexColor StrokeColor { get; set; }

        /// <summary>
        /// The opacity of the polygon's outline.
        /// </summary>
        public double StrokeOpacity { get; set; }

        /// <summary>
        /// The width of the polygon's outline.
        /// </summary>
        public int StrokeWeight { get; set; }

        /// <summary>
        /// The color of the polygon's interior.
        /// </summary>
        public CalvobexColor FillColor { get; set; }

        /// <summary>
        /// The opacity of the polygon's interior.
        /// </summary>
        public double FillOpacity { get; set; }
    }
}
