/*
 * Pairs a KML layer's string id with its new layer status.
 */
using Calvobex.GoogleMap.Kml;

using System;

namespace Calvobex.GoogleMap.Events
{
    public class KmlLayerStatusChangedEventArgs : EventArgs
    {
        #region Properties
        public string LayerId { get; set; }
        public EKmlLayerStatus Status { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Both arguments are required and stored unchanged; a null or empty id is accepted as is.
        /// </summary>
        public KmlLayerStatusChangedEventArgs(string layerId, EKmlLayerStatus status)
        {
            this.LayerId = layerId;
            this.Status = status;
        }
        #endregion
    }
}
