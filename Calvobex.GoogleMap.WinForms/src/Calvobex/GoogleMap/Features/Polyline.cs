using Calvobex.GoogleMap.DisplaySettings;
using System.Diagnostics;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Features
{
    /// <summary>
    /// Feature class that represents a polyline. <br />
    /// A Polyline is a linear overlay of connected line segments on the map.
    /// </summary>
    public class Polyline : PortableFeature
    {
        /// <summary>
        /// Path that defines the Polyline
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Path Path { get; internal set; }

        /// <summary>
        /// If true, the user can edit this polyline by dragging the control points shown at the vertices and on each segment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool Editable { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Polyline"/> class. <br />
        /// IMPORTANT: Creating a Polyline will reset the Style
        /// </summary>
        /// <param name="path">Path that defines the Polyline.</param>
        public Polyline(Path path) : base(FeatureTypeOption.Polyline)
        {
            // The Path is stored as given, not copied, and may be null.
            Path = path;
            // New polylines are not user-editable until Editable is set internally.
            Editable = false;
        }

        /// <summary>
        /// Clears the <see cref="Path"/>
        /// </summary>
        public void Clear()
        {
            // A null Path is a no-op. Otherwise the Path instance itself is emptied, which also
            // affects any other holder of the same Path.
            Path?.Clear();
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // The base hash already mixes in the inspect, click, drag and ZIndex settings.
                var result = base.GetHashCode();

                result = result ^ Editable.GetHashCode();

                if (Path != null)
                {
                    // A null Path is skipped, so it adds nothing to the hash.
                    result = result ^ Path.GetHashCode();
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the display settings for this feature following the given display mode.
        /// </summary>
        public global::Calvobex.GoogleMap.DisplaySettings.PolylineDisplaySettings GetDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode)
        {
            return GetFeatureDisplaySettings(displayMode) as global::Calvobex.GoogleMap.DisplaySettings.PolylineDisplaySettings;
        }
    }
}
