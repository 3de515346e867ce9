/*
 * Display settings for an SVG pin feature, carrying the SVG text on top of the
 * FeatureDisplaySettings base. The base is always given EFeatureType.SvgPin. CopyFrom, Equals and
 * GetHashCode each build on the base result.
 */
using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers
{
    public class SvgPinDisplaySettings : FeatureDisplaySettings
    {
        /// <summary>
        /// The internal constructor starts with an empty string rather than null.
        /// </summary>
        internal SvgPinDisplaySettings()
            : base(EFeatureType.SvgPin)
        {
            this.SvgText = string.Empty;
        }

        public SvgPinDisplaySettings(string svgText)
            : base(EFeatureType.SvgPin)
        {
            this.SvgText = svgText;
        }

        public string SvgText { get; set; }

        //=============================================================
        public override bool CopyFrom(FeatureDisplaySettings displaySettings)
        {
            SvgPinDisplaySettings settings = displaySettings as SvgPinDisplaySettings;

            // Copying goes ahead only if the source is an SvgPinDisplaySettings and the base copy
            // succeeds; otherwise the method returns false without copying SvgText.
            if (null != settings && base.CopyFrom(settings))
            {
                this.SvgText = settings.SvgText;

                return true;
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // The runtime types must match exactly, so an instance of a derived class never equals
            // this one.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            SvgPinDisplaySettings settings = (SvgPinDisplaySettings)obj;

            if (base.Equals(settings))
            {
                if (this.SvgText != settings.SvgText)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The hash uses only the base part, so two settings that differ only in SvgText share
            // a hash code.
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
