/*
 * Identifies, by its string id, the KML layer whose default viewport changed; the layer id is the
 * only data carried.
 */
using System;

namespace Calvobex.GoogleMap.Events
{
    public class KmlLayerDefaultViewportChangedEventArgs : EventArgs
    {
        #region Properties
        public string LayerId { get; set; }
        #endregion

        #region Constructors
        public KmlLayerDefaultViewportChangedEventArgs(string layerId)
        {
            this.LayerId = layerId;
        }
        #endregion
    }
}
