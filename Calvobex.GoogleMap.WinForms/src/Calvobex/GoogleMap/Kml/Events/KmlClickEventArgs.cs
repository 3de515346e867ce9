/*
 * Event data pairing a layer id with its KmlMouseEvent.
 */
using Calvobex.GoogleMap.Kml.Data;
using System;

namespace Calvobex.GoogleMap.Kml.Events
{
    public class KmlClickEventArgs : EventArgs
    {
        public string LayerId { get; set; }
        public KmlMouseEvent MouseEvent { get; set; }
    }
}
