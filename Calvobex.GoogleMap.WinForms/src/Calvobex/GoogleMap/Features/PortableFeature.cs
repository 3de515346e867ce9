using Calvobex.GoogleMap.DisplaySettings;
using System.Diagnostics;

namespace Calvobex.GoogleMap.Features
{
    /// <summary>
    /// Feature class that represents a portable feature <br />
    /// A feature that can have more settings than the base class
    /// </summary>
    public abstract class PortableFeature : Feature
    {
        /// <summary>
        /// Inspectable setting for this feature
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool Inspectable { get; internal set; }

        /// <summary>
        /// Clickable setting for this feature
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool Clickable { get; internal set; }

        /// <summary>
        /// DoubleClickable setting for this feature
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool DoubleClickable { get; internal set; }

        /// <summary>
        /// Draggable setting for this feature
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool Draggable { get; internal set; }

        /// <summary>
        /// ZIndex for this feature
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int ZIndex { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortableFeature"/> class.
        /// </summary>
        /// <param name="featureType">Type of feature that the instance will become</param>
        protected PortableFeature(FeatureTypeOption featureType) : base(featureType)
        {
            // These are the defaults every polygon and polyline starts with: inspectable,
            // clickable and double-clickable, but not draggable.
            Inspectable = true;
            Clickable = true;
            DoubleClickable = true;
            Draggable = false;
            // ZIndex starts at 0, so stacking among features is left at its default until set.
            ZIndex = 0;
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        public override int GetHashCode()
        {
            // Unchecked keeps the XOR chain from throwing under checked compilation.
            unchecked
            {
                var result = base.GetHashCode();

                // Each setting is folded in by XOR. A bool contributes its own hash, and an int's
                // hash is its value, so ZIndex 5 XORs 5 into the result.
                result = result ^ Inspectable.GetHashCode();
                result = result ^ Clickable.GetHashCode();
                result = result ^ DoubleClickable.GetHashCode();
                result = result ^ Draggable.GetHashCode();
                result = result ^ ZIndex.GetHashCode();

                return result;
            }
        }
    }
}
