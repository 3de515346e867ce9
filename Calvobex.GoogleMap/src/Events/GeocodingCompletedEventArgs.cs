/*
 * Holds a geocoding request's type, its final status and its result list; the constructor only
 * stores the three values.
 */
using Calvobex.GoogleMap.Geocodings;
using Calvobex.GoogleMap.Geocodings.Requests;
using Calvobex.GoogleMap.Geocodings.Results;

using System;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Events
{
    public class GeocodingCompletedEventArgs : EventArgs
    {
        #region Properties
        public EGeocoderRequestType RequestType { get; set; }
        public EGeocoderStatus Status { get; set; }
        public List<GeocoderResult> Results { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// results defaults to null, so Results stays null unless a list is passed; the given list
        /// reference is stored directly.
        /// </summary>
        public GeocodingCompletedEventArgs(EGeocoderRequestType requestType, EGeocoderStatus status, List<GeocoderResult> results = null)
        {
            this.RequestType = requestType;
            this.Status = status;
            this.Results = results;
        }
        #endregion
    }
}
