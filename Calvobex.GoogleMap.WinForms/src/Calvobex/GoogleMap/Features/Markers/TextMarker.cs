/*
 * An abstract marker that adds a text string to the base marker's feature type, coordinates and
 * description, normalizing null text to empty when it is built and mixing that text into the hash
 * code.
 */
using Calvobex.GoogleMap.DisplaySettings;
using System.Diagnostics;

namespace Calvobex.GoogleMap.Features.Markers
{
    public abstract class TextMarker : Marker
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _text;
        public string Text { get => _text; internal set => _text = value; }

        protected TextMarker(
            FeatureTypeOption type, double lat, double lng,
            string description, string text)
            : base(type, lat, lng, description)
        {
            this.Text = string.IsNullOrEmpty(text) ? string.Empty : text;
        }

        public override int GetHashCode()
        {
            var result = base.GetHashCode();
            // The constructor never stores null, so this guard matters only when the internal
            // setter later assigns null.
            if (this.Text != null)
                result = result ^ this.Text.GetHashCode();
            return result;
        }
    }
}
