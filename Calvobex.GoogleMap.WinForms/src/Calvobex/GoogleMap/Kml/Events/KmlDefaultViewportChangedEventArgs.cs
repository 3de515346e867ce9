/*
 * Event data naming, by id, the layer whose default viewport changed.
 */
using Calvobex.GoogleMap.Kml.Data;
using System;

namespace Calvobex.GoogleMap.Kml.Events
{
    public class KmlDefaultViewportChangedEventArgs : EventArgs
    {
        public string LayerId { get; set; }
    }
}
