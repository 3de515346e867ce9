/*
 * Holds the stroke and fill styling for a circle feature: defaults, setters that check ranges, and
 * copy, equality and hash logic built on the base class's feature-type check. CopyFrom first
 * requires the argument to be another circle setting. It then asks the base to confirm the feature
 * types match, and only after that copies each property through its setter.
 */
using Calvobex.GoogleMap.Features;
using System;

namespace Calvobex.GoogleMap.DisplaySettings
{
    public class CircleDisplaySettings : DisplaySettings
    {
        private double _strokeOpacity;
        private int _strokeWeight;
        private double _fillOpacity;

        public CalvobexColor StrokeColor { get; set; }

        public double StrokeOpacity
        {
            get
            {
                return _strokeOpacity;
            }
            set
            {
                // Values outside 0..1 are dropped silently and the previous opacity is kept; for
                // example, setting 1.5 leaves it at 1.0.
                if (value < 0 || value > 1)
                {
                    return;
                }

                _strokeOpacity = value;
            }
        }

        public int StrokeWeight
        {
            get
            {
                return _strokeWeight;
            }
            set
            {
                // Widths outside 0..200 are ignored without any error, so the prior weight stays
                // in place.
                if (value < 0 || value > 200)
                {
                    return;
                }

                _strokeWeight = value;
            }
        }

        public CalvobexColor FillColor { get; set; }

        public double FillOpacity
        {
            get
            {
                return _fillOpacity;
            }
            set
            {
                if (value < 0 || value > 1)
                {
                    return;
                }

                _fillOpacity = value;
            }
        }


        /// <summary>
        /// Defaults are an orange stroke of weight 6 at full opacity and an orange fill at half
        /// opacity, written to the fields directly rather than through the setters.
        /// </summary>
        public CircleDisplaySettings() : base(FeatureTypeOption.Circle)
        {
            _strokeWeight = 6;
            StrokeColor = CalvobexColor.Orange;
            _strokeOpacity = 1.0;
            FillColor = CalvobexColor.Orange;
            _fillOpacity = 0.5;
        }

        public override bool CopyFrom(DisplaySettings displaySettings)
        {
            CircleDisplaySettings other = displaySettings as CircleDisplaySettings;
            if (other == null)
            {
                return false;
            }

            // The base returns false when the feature types differ, and since nothing has been
            // assigned yet, a failed copy leaves this object unchanged.
            if (!base.CopyFrom(displaySettings))
            {
                return false;
            }

            StrokeColor = other.StrokeColor;
            // Passing these values through the setters drops none of them, because the source
            // values already passed the same range checks.
            StrokeWeight = other.StrokeWeight;
            StrokeOpacity = other.StrokeOpacity;

            FillColor = other.FillColor;
            FillOpacity = other.FillOpacity;
            return true;
        }

        public override bool Equals(object obj)
        {
            CircleDisplaySettings other = obj as CircleDisplaySettings;
            return (other != null) && FeatureType == other.FeatureType &&
                   StrokeColor.Equals(other.StrokeColor) &&
                   StrokeOpacity == other.StrokeOpacity &&
                   StrokeWeight == other.StrokeWeight &&
                   FillColor.Equals(other.FillColor) &&
                   FillOpacity == other.FillOpacity;
        }

        public override int GetHashCode()
        {
            // XORs the base feature-type hash with each property's hash, so objects that Equals
            // treats as equal get equal hashes.
            int result = base.GetHashCode();
            result = result ^ StrokeColor.GetHashCode() ^ StrokeOpacity.GetHashCode() ^ StrokeWeight.GetHashCode() ^ FillColor.GetHashCode() ^ FillOpacity.GetHashCode();
            return result;
        }
    }
}
