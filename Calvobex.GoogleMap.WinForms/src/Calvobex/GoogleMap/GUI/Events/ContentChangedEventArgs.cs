/*
 * Event data carrying one boolean, Added, which the constructor sets and any code may later
 * change.
 */
using System;

namespace Calvobex.GoogleMap.GUI.Events
{
    public class ContentChangedEventArgs : EventArgs
    {
        public bool Added { get; set; }
        public ContentChangedEventArgs(bool added)
        {
            Added = added;
        }
    }
}
