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
    }
}
