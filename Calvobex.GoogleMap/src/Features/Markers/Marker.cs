/*
 * Abstract map marker that adds a position, a description and a show-description flag to the
 * feature type kept by PortableFeature. The constructor puts in a placeholder for a null or empty
 * description and starts with the description hidden. Equals, GetHashCode and ToString all work
 * from the same five values.
 */
using Calvobex.GoogleMap.Data;
using System;
using System.Linq;
using System.Text;

namespace Calvobex.GoogleMap.Features.Markers
{
    public abstract class Marker : PortableFeature
    {
        #region Properties
        public double Lat { get; internal set; }
        public double Lng { get; internal set; }
        public string Description { get; internal set; }
        public bool ShowDescription { get; internal set; }
        #endregion
        #region Constructor
        protected Marker(EFeatureType type, double lat, double lng, string description) :
            base(type)
        {
            Lat = lat;
            Lng = lng;
            Description = string.IsNullOrEmpty(description) ? "No Decription" : description;
            ShowDescription = false;
        }
        #endregion
        #region Methods
        public override bool Equals(object obj)
        {
            Marker marker = obj as Marker;
            // The cast result is checked before base.Equals is called or any field is read, so a
            // null or non-Marker argument gives false; coordinates use exact double equality, so
            // 1.0 and 1.0000001 differ.
            return marker != null && base.Equals(obj) && this.Type == marker.Type && this.Lat == marker.Lat &&
                this.Lng == marker.Lng && this.Description == marker.Description
                && this.ShowDescription == marker.ShowDescription;
        }
        public override int GetHashCode()
        {
            // Values are joined with no separator, so Lat 1 with Lng 23 and Lat 12 with Lng 3 give
            // the same text and hash; unequal markers may share a hash, so this still holds.
            StringBuilder id = new StringBuilder();
            id.Append(this.Type);
            id.Append(this.Lat);
            id.Append(this.Lng);
            id.Append(this.Description);
            id.Append(this.ShowDescription);
            // The hash is built from the same fields that Equals compares, Type included, so
            // markers that are equal by content give matching hashes.
            return id.ToString().GetHashCode();
        }
        public override string ToString()
        {
            StringBuilder id = new StringBuilder();
            id.Append(this.Type);
            id.Append(" ");
            id.Append(this.Lat);
            id.Append(" ");
            id.Append(this.Lng);
            id.Append(" ");
            id.Append(this.Description);
            id.Append(" ");
            id.Append(this.ShowDescription);
            return id.ToString();
        }
        #endregion
    }
}
