using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.GeoData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Calvobex.GoogleMap.Styles;

namespace Calvobex.GoogleMap.Features
{
    /// <summary>
    /// Feature class that represents a polygon <br />
    /// A Polygon is a enclosed shape.
    /// </summary>
    public class Polygon : PortableFeature
    {
        /// <summary>
        /// Paths that define the exterior boundary and interior boundaries of the polygon
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public List<Path> Paths { get; internal set; }

        /// <summary>
        /// If true, the user can edit this polygon by dragging the control points shown at the vertices and on each segment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool Editable { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Polygon"/> class. <br />
        /// IMPORTANT: Creating a Polygon will reset the Style
        /// </summary>
        /// <param name="paths">Paths that define the exterior boundary and interior boundaries of the polygon.</param>
        public Polygon(List<Path> paths) : base(FeatureTypeOption.Polygon)
        {
            Paths = paths;
            Editable = false;
        }

        /// <summary>
        /// Returns the basic display settings for this Polygon
        /// </summary>
        /// <param name="displayMode">Display mode of this feature.</param>
        /// <returns>Returns a <see cref="PolygonDisplaySettings" /> object that represents the display setting of the feature</returns>
        public PolygonDisplaySettings GetDisplaySettings(DisplayModeOption displayMode)
        {
            return GetDisplaySettingsCore(displayMode) as PolygonDisplaySettings;
        }

        /// <summary>
        /// Clears all paths
        /// </summary>
        public void Clear()
        {
            // Paths may be null, since the constructor stores whatever it is given, so clearing a
            // null list is a no-op.
            if (Paths == null)
            {
                return;
            }

            // Each Path is emptied before the list itself is emptied. Any other holder of the same
            // Path instances will also see them empty.
            foreach (var path in Paths)
            {
                path.Clear();
            }

            Paths.Clear();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The 'as' cast gives null both for null and for objects that are not a Polygon, so
            // both return false.
            var otherObj = obj as Polygon;
            var nullCheck = otherObj != null;

            if (!nullCheck)
            {
                return false;
            }

            // The base comparison runs before the Polygon-specific fields are checked.
            if (!base.Equals(obj))
            {
                return false;
            }

            if (Editable != otherObj.Editable)
            {
                return false;
            }

            // SequenceEqual is order-sensitive and compares Path by Path. The same paths in a
            // different order are not equal.
            if (Paths != null && otherObj.Paths != null)
            {
                return Paths.SequenceEqual(otherObj.Paths);
            }

            // Here at least one list is null. Two null lists count as equal, while exactly one
            // null list does not.
            var unequal = (Paths == null && otherObj.Paths != null)
                          || (Paths != null && otherObj.Paths == null);

            if (unequal)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        public override int GetHashCode()
        {
            // Unchecked keeps the hash arithmetic from throwing under checked compilation.
            unchecked
            {
                var result = base.GetHashCode();

                result = result ^ Editable.GetHashCode();

                if (Paths != null)
                {
                    // A null Paths list contributes nothing, so the result is just the base and
                    // Editable hashes.
                    result = result ^ Paths.GetHashCode();
                }

                return result;
            }
        }
    }
}
