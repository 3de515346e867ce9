/*
 * An abstract base that ties each settings subclass to one feature type, set once at construction;
 * its CopyFrom and GetHashCode deal only with that type and leave the styling data to subclasses.
 */
using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings
{
    public abstract class DisplaySettings
    {
        // Constants
        internal const int DefaultPriority = 6;
        internal const int MaxPriority = 200;

        public FeatureTypeOption FeatureType { get; private set; } //constant for each class

        protected DisplaySettings(FeatureTypeOption featureType)
        {
            FeatureType = featureType;
        }

        public virtual bool CopyFrom(DisplaySettings other)
        {
            if (other == null)
            {
                return false;
            }

            // A copy succeeds only when the types match, because FeatureType has a private setter
            // and cannot be changed after construction.
            return FeatureType == other.FeatureType; //can not be changed
        }

        public override int GetHashCode()
        {
            int result = FeatureType.GetHashCode();
            return result;
        }
    }
}
