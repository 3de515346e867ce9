/*
 * Holds display settings for a text pin marker: scale, rotation, font size and a bold flag, on top
 * of base marker settings fixed to the TextPin feature type and a green fill. Each numeric setter
 * replaces out-of-range input with a default instead of throwing, so every stored value stays
 * within its range. Equals, GetHashCode and CopyFrom each defer to the base class first and then
 * handle the four local values.
 */
using System;
using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    public class TextPinDisplaySettings : MarkerDisplaySettings
    {
        private double _scaleFactor;
        private int _rotationDegree;
        private int _fontSize;
        public bool FontBold { get; set; }

        public double ScaleFactor
        {
            get
            {
                return _scaleFactor;
            }
            set
            {
                // Zero, negative, NaN or over-10 input falls back to 1.0, e.g. 12.5 becomes 1.0,
                // not 10.
                _scaleFactor = (value > 0 && value <= 10) ? value : (double)1.0;
            }
        }

        public int RotationDegree
        {
            get
            {
                return _rotationDegree;
            }
            set
            {
                _rotationDegree = (value >= 0 && value <= 360) ? value : 0;
            }
        }

        public int FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                // Values outside 6 to 60 become 12, e.g. 5 becomes 12.
                _fontSize = (value >= 6 && value <= 60) ? value : 12;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ScaleFactor.GetHashCode() ^ RotationDegree.GetHashCode() ^ FontSize.GetHashCode() ^ FontBold.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            TextPinDisplaySettings p; 
            if ((p = obj as TextPinDisplaySettings) == null || base.Equals(obj) == false) return false;
            return ScaleFactor == p.ScaleFactor &&
                   RotationDegree == p.RotationDegree &&
                   FontSize == p.FontSize && 
                   FontBold == p.FontBold;
        }

        public TextPinDisplaySettings() :
            base(FeatureTypeOption.TextPin, CalvobexColor.Green)
        {
            ScaleFactor = 1.0;
            RotationDegree = 0;
            FontSize = DefaultFontSize;
            FontBold = false;
        }


        public override bool CopyFrom(DisplaySettings displaySettings)
        {
            TextPinDisplaySettings settings;

            // A non-matching type returns false before any field is copied.
            if ((settings = displaySettings as TextPinDisplaySettings) == null ||
                base.CopyFrom(displaySettings) == false)
                return false;

            ScaleFactor = settings.ScaleFactor;
            RotationDegree = settings.RotationDegree;
            FontSize = settings.FontSize;
            FontBold = settings.FontBold;
            return true;
        }
    }
}
