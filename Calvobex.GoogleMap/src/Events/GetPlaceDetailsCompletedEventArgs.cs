/*
 * Holds the status and the place returned by a place details lookup.
 */
using Calvobex.GoogleMap.Places;

using System;

namespace Calvobex.GoogleMap.Events
{
    public class GetPlaceDetailsCompletedEventArgs : EventArgs
    {
        #region Properties
        public EPlacesServiceStatus Status { get; set; }
        public PlaceResult Result { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// result defaults to null, leaving Result null when only a status is given.
        /// </summary>
        public GetPlaceDetailsCompletedEventArgs(EPlacesServiceStatus status, PlaceResult result = null)
        {
            this.Status = status;
            this.Result = result;
        }
        #endregion
    }
}
