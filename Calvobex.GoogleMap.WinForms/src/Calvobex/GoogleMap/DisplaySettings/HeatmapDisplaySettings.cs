/*
 * Holds the heatmap's display settings: a list of gradient colours, a radius and an opacity. The
 * setters silently ignore out-of-range values. CopyFrom runs the base copy first, then copies the
 * heatmap fields. Equals and GetHashCode both treat the gradient as an ordered sequence.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Calvobex.GoogleMap.Features;
using GoogleMap.GoogleData;

namespace Calvobex.GoogleMap.DisplaySettings
{
    public class HeatmapDisplaySettings : DisplaySettings
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Rgba> _gradient;

        private double _radius;
        private double _opacity;

        #region Public

        #region Properties

        public List<Rgba> Gradient
        {
            get => _gradient;
            private set => _gradient = value;
        }

        public double Radius
        {
            get => _radius;
            set
            {
                // A negative value is ignored, so after Radius = -5 the radius stays at its
                // previous value, for example 10.
                if (value >= 0)
                    _radius = value;
            }
        }

        public double Opacity
        {
            get => _opacity;
            set
            {
                // Values outside 0..1 are dropped, so setting 1.5 leaves the opacity unchanged.
                if (value <= 1 && value >= 0)
                    _opacity = value;
            }
        }

        #endregion

        #region Methods

        public HeatmapDisplaySettings() : base(FeatureTypeOption.Heatmap)
        {
            Radius = 10;
            Opacity = 1;
            // The list is only replaced here; CopyFrom clears and refills this same instance.
            Gradient = new List<Rgba>();
        }

        public override bool CopyFrom(DisplaySettings displaySettings)
        {
            // Returns false with nothing changed if the types differ. The base copy must also
            // succeed before any heatmap field is touched.
            if (!(displaySettings is HeatmapDisplaySettings heatmapSettings)) return false;
            if (!base.CopyFrom(displaySettings)) return false;
            Gradient.Clear();
            // Each entry is rebuilt with new Rgba(rgba) rather than adding the source's instances.
            foreach (Rgba rgba in heatmapSettings.Gradient) Gradient.Add(new Rgba(rgba));
            Opacity = heatmapSettings.Opacity;
            Radius = heatmapSettings.Radius;
            return true;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is HeatmapDisplaySettings heatmapSettings)) return false;
            if (FeatureType != heatmapSettings.FeatureType) return false;
            // Order counts: the same colours in a different order are not equal.
            if (!Gradient.SequenceEqual(heatmapSettings.Gradient)) return false;
            if (Radius != heatmapSettings.Radius) return false;
            return Opacity == heatmapSettings.Opacity;
        }

        /// <summary>
        /// The gradient hash depends on order: each colour folds in as h * 31 + hash, with a null
        /// colour counting as 0, so colours a and b give a.hash * 31 + b.hash.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode() ^ Gradient.Aggregate(0, (h, c) => h * 31 + (c?.GetHashCode() ?? 0)) ^ Radius.GetHashCode() ^ Opacity.GetHashCode();

        #endregion

        #endregion

    }
}
