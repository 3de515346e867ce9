/*
 * Carries the map type id after it changes, as an EMapTypeId value the constructor stores.
 */
using System;

namespace Calvobex.GoogleMap.Events
{
    public class MapTypeIdChangedEventArgs : EventArgs
    {
        #region Properties
        public EMapTypeId MapTypeId { get; set; }
        #endregion

        #region Constructors
        public MapTypeIdChangedEventArgs(EMapTypeId mapTypeId)
        {
            this.MapTypeId = mapTypeId;
        }
        #endregion
    }
}
