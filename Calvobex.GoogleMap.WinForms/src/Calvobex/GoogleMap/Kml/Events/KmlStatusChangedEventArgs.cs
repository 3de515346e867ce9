/*
 * Event data pairing a layer id with a KmlLayerStatusOption status value.
 */
using Calvobex.GoogleMap.Kml.Data;
using System;

namespace Calvobex.GoogleMap.Kml.Events
{
    public class KmlStatusChangedEventArgs : EventArgs
    {
        public string LayerId { get; set; }
        public KmlLayerStatusOption Status { get; set; }
    }
}
