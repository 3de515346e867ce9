using Calvobex.GoogleMap.DisplaySettings.Styles;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.CalvobexData;
using System;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// This settings profile encompasses the look of the <see cref="PolylineFeature"/>.
    /// </summary>
    public class PolylineDisplaySettings : FeatureDisplaySettings
    {

        /// <summary>
        /// The default constructor for this class.
        /// </summary>
        public PolylineDisplaySettings() : base(EFeatureType.Polyline)
        {
            StrokeColor = CalvobexColor.Red;
            StrokeWeight = StrokeWeightDefault;
            StrokeOpacity = OpacityMax;
            // A new polyline starts with a plain line style of type None rather than a null style,
            // so Equals, GetHashCode and ToString can call into Style.
            Style = new LineStyle(ELineStyleType.None);
        }

        /// <inheritdoc/>
        public override bool CopyFrom(FeatureDisplaySettings displaySettings)
        {
            // A profile for another feature type is refused here, which also guards the cast
            // below.
            if (!FeatureLayerTypeIsEqual(displaySettings)) return false;

            // An equal source returns false without a change notice.
            bool changed = !this.Equals(displaySettings);

            if (!changed) return false;

            PolylineDisplaySettings ds = (PolylineDisplaySettings)displaySettings;

            this.StrokeColor = ds.StrokeColor;
            this.StrokeOpacity = ds.StrokeOpacity;
            this.StrokeWeight = ds.StrokeWeight;
            // The style object is shared by reference, not duplicated, so both profiles then hold
            // the same instance.
            this.Style = ds.Style;

            // The notice is raised only after all four values are copied.
            RaiseSettingsChanged();

            return true;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (!FeatureLayerTypeIsEqual(obj)) return false;

            PolylineDisplaySettings ds = (PolylineDisplaySettings)obj;

            if (!this.StrokeColor.Equals(ds.StrokeColor)) return false;
            if (!this.StrokeOpacity.Equals(ds.StrokeOpacity)) return false;
            if (!this.StrokeWeight.Equals(ds.StrokeWeight)) return false;
            // Style comparison relies on the style type's own Equals, so two distinct but alike
            // styles count as equal only if that type compares by value.
            if (!this.Style.Equals(ds.Style)) return false;

            return true;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ StrokeColor.GetHashCode() ^ StrokeOpacity.GetHashCode()
                ^ StrokeWeight.GetHashCode() ^ Style.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return $"GDSMAP_PolylineDisplaySettings[stroke: {StrokeColor}, strokeOpacity: {StrokeOpacity}, " +
                $"strokeWeight: {StrokeWeight}, style: {Style}]";
        }

        /// <summary>
        /// The color of the polyline.
        /// </summary>
        public CalvobexColor StrokeColor { get; set; }

        /// <summary>
        /// The opacity of the polyline.
        /// </summary>
        public double StrokeOpacity { get; set; }

        /// <summary>
        /// The width of the polyline.
        /// </summary>
        public int StrokeWeight { get; set; }

        /// <summary>
        /// The current style of the polyline. It can be a
        /// <see cref="LineStyle"/> or a <see cref="DashedLineStyle"/>.
        /// </summary>
        public IStyle Style { get; set; }
    }
}
