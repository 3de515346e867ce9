/*
 * Carries the result of a place search to event handlers: a status, the parsed results, and
 * whether another page of results exists. The constructor sets all three, and public properties
 * leave them settable afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Calvobex.GoogleMap.Places.Result;

namespace Calvobex.GoogleMap.Places
{
    public class PlaceSearchServiceCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Backing fields are hidden from the debugger, so each value shows once, through its
        /// property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PlaceServiceStatusOption _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<PlaceResult> _Results;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _HasNextPage;

        public PlaceServiceStatusOption Status { get { return _Status; } set { _Status = value; } }
        public List<PlaceResult> Results { get { return _Results; } set { _Results = value; } }
        public bool HasNextPage { get { return _HasNextPage; } set { _HasNextPage = value; } }

        public PlaceSearchServiceCompletedEventArgs(PlaceServiceStatusOption status, List<PlaceResult> results, bool hasNextPage)
        {
            Status = status;
            Results = results;
            HasNextPage = hasNextPage;
        }
    }
}
