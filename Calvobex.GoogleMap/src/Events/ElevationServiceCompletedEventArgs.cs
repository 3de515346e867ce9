/*
 * Reports an elevation request to handlers: which kind of request it was, its status, and the list
 * of elevation results if any were given.
 */
using Calvobex.GoogleMap.Elevations;
using System;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Represents event argument with elevation service request result.
    /// </summary>
    public class ElevationServiceCompletedEventArgs : EventArgs
    {
        #region Properties
        public EElevationRequestType RequestType { get; set; }

        public EElevationStatus Status { get; set; }

        /// <summary>
        /// The constructor overwrites this initializer with whatever list it receives, null
        /// included.
        /// </summary>
        public List<ElevationResult> Results { get; set; } = null;
        #endregion

        #region Constructor(s)
        public ElevationServiceCompletedEventArgs(EElevationRequestType requestType, EElevationStatus status, List<ElevationResult> results = null)
        {
            RequestType = requestType;
            Status = status;
            Results = results;
        }
        #endregion
    }
}
