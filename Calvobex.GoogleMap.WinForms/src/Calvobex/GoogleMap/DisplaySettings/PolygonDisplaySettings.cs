/*
 * Holds how a polygon feature is drawn: stroke colour, opacity and weight, and fill colour and
 * opacity. These sit on top of the base display settings, which the constructor tags with the
 * polygon feature type. Setters replace out-of-range numbers with the constructor's defaults
 * rather than throwing, so stored values stay within their ranges. CopyFrom, Equals and
 * GetHashCode each read the same five properties, so a new property needs adding to all three.
 */
using System;

namespace Calvobex.GoogleMap.DisplaySettings
{
    public class PolygonDisplaySettings : DisplaySettings
    {
        private double strokeOpacity;
        private int strokeWeight;
        private double fillOpacity;

        public CalvobexColor StrokeColor { get; set; }

        public double StrokeOpacity
        {
            set
            {
                // Values outside 0 to 1 fall back to fully opaque, so 1.5 stores 1.0 while 0.7
                // stores 0.7; NaN fails both comparisons and is stored as given.
                if (value < 0 || value > 1)
                {
                    strokeOpacity = 1.0;
                }
                else
                {
                    strokeOpacity = value;
                }
            }
            get
            {
                return strokeOpacity;
            }
        }

        public int StrokeWeight
        {
            set
            {
                // Weights below 0 or above 10 fall back to 2, so -1 and 11 both store 2, while 0
                // and 10 are kept.
                if (value < 0 || value > 10)
                {
                    strokeWeight = 2;
                }
                else
                {
                    strokeWeight = value;
                }
            }
            get
            {
                return strokeWeight;
            }
        }

        public CalvobexColor FillColor { get; set; }

        public double FillOpacity
        {
            set
            {
                // Out-of-range fill opacity falls back to 0.2, the same value the constructor
                // sets.
                if (value < 0 || value > 1)
                {
                    fillOpacity = 0.2;
                }
                else
                {
                    fillOpacity = value;
                }
            }
            get
            {
                return fillOpacity;
            }
        }

        #region Constructor(s) 

        /// <summary>
        /// Constructor
        /// </summary>
        public PolygonDisplaySettings() : base(Features.FeatureTypeOption.Polygon)
        {
            // Default Stroke
            StrokeOpacity = 1.0;
            StrokeWeight = 2;
            StrokeColor = CalvobexColor.Red;
            // Default Fill
            FillColor = CalvobexColor.Red;
            FillOpacity = 0.2;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copy method
        /// </summary>
        public override bool CopyFrom(DisplaySettings displaySettings)
        {
            // Only another PolygonDisplaySettings can be copied; null or any other type returns
            // false with nothing changed.
            var data = displaySettings as PolygonDisplaySettings;

            if (data == null)
            {
                return false;
            }

            // Base fields are copied first; if that fails, the polygon fields stay untouched and
            // false is returned.
            if (base.CopyFrom(displaySettings) == false)
            {
                return false;
            }

            // Stroke
            StrokeColor = data.StrokeColor;
            // Values pass back through the setters, but they were already range-checked on the
            // source, so they arrive unchanged.
            StrokeOpacity = data.StrokeOpacity;
            StrokeWeight = data.StrokeWeight;

            // Fill
            FillColor = data.FillColor;
            FillOpacity = data.FillOpacity;

            return true;
        }

        /// <summary>
        /// Overriden Equals method
        /// </summary>
        public override bool Equals(object obj)
        {
            PolygonDisplaySettings data = obj as PolygonDisplaySettings;

            if (data == null)
            {
                return false;
            }

            // Feature type is the only base-class value compared here; the checks below exit at
            // the first differing property.
            if (FeatureType != data.FeatureType)
            {
                return false;
            }

            // Stroke
            if (StrokeColor.Equals(data.StrokeColor) == false)
            {
                return false;
            }

            // Opacities are compared as exact doubles, so values that differ only by rounding
            // count as unequal.
            if (StrokeOpacity != data.StrokeOpacity)
            {
                return false;
            }

            if (StrokeWeight != data.StrokeWeight)
            {
                return false;
            }

            // Fill
            if (FillColor.Equals(data.FillColor) == false)
            {
                return false;
            }

            if (FillOpacity != data.FillOpacity)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            // Starts from the base hash and XORs in the five properties that Equals compares.
            int hash = base.GetHashCode();

            // Stroke
            hash ^= StrokeColor.GetHashCode();
            hash ^= StrokeOpacity.GetHashCode();
            hash ^= StrokeWeight.GetHashCode();

            // Fill
            hash ^= FillColor.GetHashCode();
            hash ^= FillOpacity.GetHashCode();

            return hash;
        }

        #endregion
    }
}
