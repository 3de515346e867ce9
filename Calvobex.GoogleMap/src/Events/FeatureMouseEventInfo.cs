/*
 * Mouse event record for a feature that adds the layer id and feature index to the position and
 * location held by the base MouseEventInfo.
 */
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Events
{
    internal class FeatureMouseEventInfo : MouseEventInfo
    {
        #region Properties
        public string LayerId { get; set; }

        public int FeatureIndex { get; set; }
        #endregion

        #region Constructor(s)
        /// <summary>
        /// The base constructor stores position and location before this body runs.
        /// </summary>
        public FeatureMouseEventInfo(string layerId, int featureIndex, CalvobexPoint position, LatLng location)
            : base(position, location)
        {
            LayerId = layerId;
            FeatureIndex = featureIndex;
        }
        #endregion
    }
}
