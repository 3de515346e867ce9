using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.GoogleData;
using System.Collections.Generic;
using System.Linq;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// A class defines the the visual appearance of a heatmap overlay layer of colour density on a geographic feature layer image.
    /// </summary>
    public class HeatmapDisplaySettings : FeatureDisplaySettings
    {
        private double _radius;
        private double _opacity;

        /// <summary>
        /// Gets the colour gradients to display for the heatmap overlay.
        /// </summary>
        public List<Rgba> Gradients { get; private set; }

        /// <summary>
        /// Gets or sets the overlay colour density Radius of the heatmap in pixels.
        /// <para>If an integer is required, the radius will be rounded to the nearest integer.</para>
        /// </summary>
        public double Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        /// <summary>
        /// Gets or sets the opacity of the displayed heatmap overlay.
        /// </summary>
        public double Opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        /// <summary>
        /// Create a new HeatmapDisplaySettings instance with the default values for each of the available
        /// properties.
        /// </summary>
        public HeatmapDisplaySettings() : base(EFeatureType.Heatmap)
        {
            // The gradient list starts empty and keeps the same instance for the object's
            // lifetime; Clear and CopyFrom change its contents in place.
            Gradients = new List<Rgba>();
            _opacity = OpacityMax;
            _radius = 10;
        }

        /// <summary>
        /// Clear the colour gradients.
        /// </summary>
        public void Clear()
        {
            // Only the gradients are reset; radius and opacity keep their current values.
            Gradients.Clear();
        }

        /// <summary>
        /// Copies the gradient entries, the radius and the opacity, then raises the change notice.
        /// Returns false, changing nothing, when the argument is not heatmap settings.
        /// </summary>
        public override bool CopyFrom(FeatureDisplaySettings displaySettings)
        {
            bool result = false;

            if (displaySettings is HeatmapDisplaySettings settings)
            {
                Gradients.Clear();
                // The Rgba items are added as they are, not duplicated, so if Rgba is a reference
                // type both lists share the same entries.
                Gradients.AddRange(settings.Gradients);
                _radius = settings._radius;
                _opacity = settings._opacity;
                RaiseSettingsChanged();
                result = true;
            }

            return result;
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
            HeatmapDisplaySettings settings = obj as HeatmapDisplaySettings;

            // Equality looks at the radius, the opacity and the gradient entries.
            if (settings != null && settings.Radius == Radius && settings.Opacity == Opacity &&
                settings.Gradients.SequenceEqual(Gradients))
            {
                result = true;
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
            // Truncates toward zero, so radii 10.2 and 10.9 both hash to 10; equal radii always
            // give equal hashes.
            return (int)Radius;
        }
    }
}
