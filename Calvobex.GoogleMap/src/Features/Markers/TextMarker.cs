/*
 * Abstract marker that carries a text string beside the inherited position and description, with a
 * placeholder for null or empty text. Its Equals, GetHashCode and ToString extend the Marker
 * versions to cover Text.
 */
using Calvobex.GoogleMap.Data;
using System;

namespace Calvobex.GoogleMap.Features.Markers
{
    public abstract class TextMarker : Marker
    {
        #region Properties
        public string Text { get; internal set; }
        #endregion
        #region Constructor
        protected TextMarker(EFeatureType type, double lat, double lng, string description, string text) :
            base(type, lat, lng, description)
        {
            Text = string.IsNullOrEmpty(text) ? "No Text" : text;
        }
        #endregion
        #region Methods
        public override bool Equals(object obj)
        {
            TextMarker marker = obj as TextMarker;
            // Marker's Equals already gives false for null and non-Marker objects, so the null
            // check here only excludes Marker instances that are not TextMarker.
            return base.Equals(obj) && marker != null && this.Text == marker.Text;
        }
        public override int GetHashCode()
        {
            return (this.Type.ToString() + this.Lat + this.Lng + this.Description + this.Text + this.ShowDescription).GetHashCode();
        }
        public override string ToString()
        {
            return (this.Type + " " + this.Lat + ", " + this.Lng + ", " + this.Description + ", " + this.Text + ", " + this.ShowDescription);
        }
        #endregion
    }
}
