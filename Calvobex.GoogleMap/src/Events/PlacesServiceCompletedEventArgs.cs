/*
 * Reports the outcome of a places service request: its request type, final status, whether another
 * page of results exists, and the results list.
 */
using Calvobex.GoogleMap.Places;

using System;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Events
{
    public class PlacesServiceCompletedEventArgs : EventArgs
    {
        #region Properties
        public EPlaceRequestType RequestType { get; set; }
        public EPlacesServiceStatus Status { get; set; }
        public bool HasNextPage { get; set; }
        public List<PlaceResult> Results { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// results defaults to null; hasNextPage has no default and must always be given, even when
        /// no results are passed.
        /// </summary>
        public PlacesServiceCompletedEventArgs(EPlaceRequestType requestType, EPlacesServiceStatus status, bool hasNextPage, List<PlaceResult> results = null)
        {
            this.RequestType = requestType;
            this.Status = status;
            this.HasNextPage = hasNextPage;
            this.Results = results;
        }
        #endregion
    }
}
