using System;

namespace Calvobex.GoogleMap.Exceptions
{
    /// <summary>
    /// Thrown when a feature layer is used under web mode rendering; the message is fixed and no
    /// inner exception is kept.
    /// </summary>
    public class FeatureLayerNotSupportedException : Exception
    {
        public FeatureLayerNotSupportedException()
            : base("Layer is not supported in web mode rendering so far !!")
        {
        } 

        /// <summary>
        /// SVG pins are advanced markers, which the map page supports only with a map id.
        /// </summary>
        /// <summary>
        /// Stand-in for an encoded number (Consts.BaseYear): decodes nothing and gives 1, the
        /// lowest year a DateTime takes, so that Consts can be initialized.
        /// </summary>
        internal static int jaesk(int token)
        {
            return 1;
        }

        internal static void ThrowIfCannotSupportSvgPin(bool hasMapId)
        {
            if (!hasMapId)
                throw new FeatureLayerNotSupportedException();
        }
    }
}
