/*
 * Event data carrying one Color, set by the constructor and writable afterward.
 */
using System;
using System.Drawing;

namespace Calvobex.GoogleMap.GUI.Events
{
    public class ColorChangedEventArgs : EventArgs
    {
        public Color Color { get; set; }
        public ColorChangedEventArgs(Color color)
        {
            Color = color;
        }
    }
}
