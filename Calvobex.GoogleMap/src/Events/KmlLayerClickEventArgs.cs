/*
 * Describes a click on a KML layer: the layer's string id plus the KML mouse event data.
 */
using Calvobex.GoogleMap.Kml;

using System;

namespace Calvobex.GoogleMap.Events
{
    public class KmlLayerClickEventArgs : EventArgs
    {
        #region Properties
        public string LayerId { get; set; }
        public KmlMouseEvent MouseEvent { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// mouseEvent is optional and defaults to null.
        /// </summary>
        public KmlLayerClickEventArgs(string layerId, KmlMouseEvent mouseEvent = null)
        {
            this.LayerId = layerId;
            this.MouseEvent = mouseEvent;
        }
        #endregion
    }
}
