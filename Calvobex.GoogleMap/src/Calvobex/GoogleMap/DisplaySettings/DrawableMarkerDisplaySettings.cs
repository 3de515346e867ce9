/*
 * Subclasses pass in their feature type and starting fill colour, and the colours and size stay
 * settable afterwards. CopyFrom and Equals extend the base versions with these three values.
 */
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// Settings of a pin the page draws itself (ball, bubble, foam pins and icons): a fill colour
    /// given by the kind of pin, a text colour and a size.
    /// </summary>
    public class DrawableMarkerDisplaySettings : FeatureDisplaySettings
    {
        public CalvobexColor FillColor { get; set; }

        public CalvobexColor TextColor { get; set; }

        public EMarkerSize MarkerSize { get; set; }

        protected DrawableMarkerDisplaySettings(EFeatureType featureType, CalvobexColor fillColor)
            : base(featureType)
        {
            FillColor = fillColor;
            TextColor = CalvobexColor.Black;
            MarkerSize = EMarkerSize.Medium;
        }

        public override bool CopyFrom(FeatureDisplaySettings other)
        {
            // A source that is not a drawable pin, or that the base refuses, returns false before
            // any field here is overwritten.
            if (!(other is DrawableMarkerDisplaySettings source) || !base.CopyFrom(other))
                return false;
            FillColor = source.FillColor;
            TextColor = source.TextColor;
            MarkerSize = source.MarkerSize;
            return true;
        }

        public override bool Equals(object obj)
        {
            // The exact runtime type must match, so bubble and foam pins with the same values are
            // still unequal.
            return base.Equals(obj) && obj is DrawableMarkerDisplaySettings other && other.GetType() == GetType()
                && Equals(other.FillColor, FillColor) && Equals(other.TextColor, TextColor) && other.MarkerSize == MarkerSize;
        }

        public override int GetHashCode()
        {
            // Hashing only the base part keeps equal objects at equal hashes, since colour and
            // size never feed the hash.
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return "FillColor=" + FillColor + ", TextColor=" + TextColor + ", MarkerSize=" + MarkerSize;
        }
    }
}
