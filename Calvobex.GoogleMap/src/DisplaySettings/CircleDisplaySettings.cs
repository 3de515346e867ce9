using System;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// A class defines the the visual appearance of circle overlays, the geographical equivalent of ellipses (2D locations)
    /// for cartisian coordinate systems.
    /// <para>
    /// Circles are uniform shapes encapsulating a centerpoint, and a radius describing the distance between the
    /// the centerpoint and any point on an imaginary line circumscribing the centerpoint.
    /// </para>
    /// <para>
    /// They have an absolute definition in real world terms and are treated as spherical. The cirlce overlay is
    /// not affected by the zoom level of the underlying map; a circle at Zoomlevel 1 will be the same size as 
    /// a Zoomlevel 20 map.
    /// </para>
    /// </summary>
    public class CircleDisplaySettings : FeatureDisplaySettings
    {
        private double _strokeOpacity;
        private int _strokeWeight;
        private double _fillOpacity;
        /// <summary>
        /// Get or set the stroke colour that defines the circle stroke.
        /// </summary>
        public CalvobexColor StrokeColor { get; set; }

        /// <summary>
        /// Get or set the percentage of opacity of the stroke line.
        /// </summary>
        public double StrokeOpacity
        {
            get { return _strokeOpacity; }
            set { _strokeOpacity = value; }
        }

        /// <summary>
        /// Gets or sets the width of the circle stroke in pixels.
        /// </summary>
        public int StrokeWeight
        {
            get { return _strokeWeight; }
            set { _strokeWeight = value; }
        }

        /// <summary>
        /// Gets or sets the fill colour that the shape is filled with when drawn.
        /// <para>Fill opacity sets the opacity of the visual fill pain of the shape.</para>
        /// </summary>
        public CalvobexColor FillColor { get; set; }

        /// <summary>
        /// Gets or sets the opacity of the fill colour of the circle.
        /// </summary>
        public double FillOpacity
        {
            get { return _fillOpacity; }
            set { _fillOpacity = value; }
        }

        /// <summary>
        /// Create a new CircleDisplaySettings instance with the default values for each of the available
        /// properties.
        /// </summary>
        public CircleDisplaySettings() : base(EFeatureType.Circle)
        {
            StrokeColor = CalvobexColor.Orange;
            FillColor = CalvobexColor.Orange;
            // Defaults come from the base class: the stroke is fully opaque, while the fill uses
            // the default opacity so the map stays visible beneath the circle.
            _strokeWeight = StrokeWeightDefault;
            _strokeOpacity = OpacityMax;
            _fillOpacity = OpacityDefault;
        }
        #region Utility Functions

        /// <summary>
        /// Copy the property settings from a specified base <see cref="CircleDisplaySettings"/> instance onto this one.
        /// </summary>
        /// <param name="displaySettings">An instance of type <see cref="CircleDisplaySettings"/> containing the settings to
        /// copy to this instance.</param>
        public override bool CopyFrom(FeatureDisplaySettings displaySettings)
        {
            // Only another circle settings instance can be copied; any other type, including null,
            // leaves this instance unchanged and returns false.
            if (!(displaySettings is CircleDisplaySettings source))
                return false;

            // Backing fields are read directly from the source, but the values are assigned
            // through the public properties, so any logic added to those setters also runs during
            // a copy.
            StrokeWeight = source._strokeWeight;
            StrokeOpacity = source._strokeOpacity;
            // Colours are assigned as they are, so both instances then hold the same colour values
            // or references, depending on how the colour type is defined.
            StrokeColor = source.StrokeColor;

            FillColor = source.FillColor;
            FillOpacity = source._fillOpacity;

            return true;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            bool result = false;
            CircleDisplaySettings settings = obj as CircleDisplaySettings;

            // ReferenceEquals avoids calling any equality operator, so the check is only about
            // whether obj is a circle settings instance.
            if (ReferenceEquals(settings, null) == false)
            {
                // All five appearance values must match. Opacities are compared as exact doubles,
                // so values produced by arithmetic may differ by rounding. StrokeColor must not be
                // null, or Equals throws.
                if (settings._strokeWeight == _strokeWeight &&
                    settings._fillOpacity == _fillOpacity &&
                    settings.StrokeColor.Equals(StrokeColor) &&
                    settings._strokeOpacity == _strokeOpacity &&
                    settings.FillColor.Equals(FillColor))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses only the stroke weight, which is also part of equality, so equal
            // instances always produce equal hashes.
            return _strokeWeight.GetHashCode();
        }
        #endregion
    }
}
