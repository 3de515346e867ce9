/*
 * Base for marker settings that carry a text label, adding font family, size, style and color to
 * the marker settings. Setters replace empty family names and sizes outside 12 to 145 with the
 * Font defaults. CopyFrom and GetJsonText extend the base versions, running the base step before
 * adding the text fields.
 */
using System.Drawing;
using System.Text;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    public abstract class TextableMarkerDisplaySettings : MarkerDisplaySettings
    {
        private string _textFontFamily;
        private int _textFontSize;

        public string TextFontFamily
        {
            get
            {
                return _textFontFamily;
            }
            set
            {
                _textFontFamily = string.IsNullOrEmpty(value) ? Font.DefaultFontFamily : value;
            }
        }

        public int TextFontSize
        {
            get
            {
                return _textFontSize;
            }
            set
            {
                _textFontSize = value >= 12 && value <= 145 ? value : Font.DefaultFontSize;
            }
        }

        public FontStyle TextFontStyle { get; set; }

        public CalvobexColor TextColor { get; set; }

        protected TextableMarkerDisplaySettings(FeatureTypeOption featureType, CalvobexColor fillColor) : base(featureType, fillColor)
        {
            TextFontFamily = Font.DefaultFontFamily;
            TextFontStyle = FontStyle.Regular;
            TextColor = CalvobexColor.Blue;
            TextFontSize = Font.DefaultFontSize;
        }

        public override bool CopyFrom(DisplaySettings obj)
        {
            TextableMarkerDisplaySettings settings = obj as TextableMarkerDisplaySettings;
            // Returns false with nothing copied when obj is not a textable marker setting;
            // otherwise the base copy runs first.
            if (settings == null || base.CopyFrom(obj) == false) return false;

            TextFontFamily = settings.TextFontFamily;
            TextFontSize = settings.TextFontSize;
            TextFontStyle = settings.TextFontStyle;
            TextColor = settings.TextColor;

            return true;
        }

        /// <summary>
        /// Produces a comma-separated list rather than JSON: the base text, then family, size,
        /// style as its integer value and the color channel string; e.g. Arial, 14, Bold gives the
        /// base text followed by ",Arial,14,1," and the channels.
        /// </summary>
        internal override string GetJsonText()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(base.GetJsonText());
            sb.Append(",");
            sb.Append(TextFontFamily);
            sb.Append(",");
            sb.Append(TextFontSize.ToString());
            sb.Append(",");
            sb.Append(((int)TextFontStyle).ToString());
            sb.Append(",");
            sb.Append(TextColor.ToChannelString());

            return sb.ToString();
        }
    }
}
