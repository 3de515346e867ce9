/*
 * Event data that carries one DataFeature to handlers of a data-feature event.
 */
using Calvobex.GoogleMap.Data;
using System;

namespace Calvobex.GoogleMap.Events
{
    public class DataFeatureEventArgs : EventArgs
    {
        #region Properties
        /// <summary>
        /// Settable, so a handler can replace the feature after construction.
        /// </summary>
        public DataFeature DataFeature { get; set; }
        #endregion

        #region Constructor(s)
        public DataFeatureEventArgs(DataFeature dataFeature)
        {
            DataFeature = dataFeature;
        }
        #endregion
    }
}
