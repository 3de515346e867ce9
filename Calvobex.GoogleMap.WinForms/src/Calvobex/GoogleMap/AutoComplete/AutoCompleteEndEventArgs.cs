/*
 * Event data pairing an auto-complete place result with its query status; the constructor stores
 * both as given, and either property can still be reassigned afterwards.
 */
using Calvobex.GoogleMap.Places;
using Calvobex.GoogleMap.Places.Result;
using System;

namespace Calvobex.GoogleMap.AutoComplete
{
    /// <summary>
    /// Provides auto-complete place results from Google.
    /// </summary>
    public class AutoCompleteEndEventArgs : EventArgs
    {
        public PlaceResult PlaceResult { get; set; }
        public PlacesQueryStatusOption Status { get; set; }

        public AutoCompleteEndEventArgs(PlaceResult placeResult, PlacesQueryStatusOption status)
        {
            this.PlaceResult = placeResult;
            this.Status = status;
        }
    }
}
