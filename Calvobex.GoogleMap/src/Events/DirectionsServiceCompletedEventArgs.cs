/*
 * Reports the outcome of a directions request to event handlers: a status and, when one is
 * supplied, the route result.
 */
using Calvobex.GoogleMap.Directions;
using System;

namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// DirectionService 요청 결과
    /// </summary>
    public class DirectionsServiceCompletedEventArgs : EventArgs
    {
        #region Properties
        public EDirectionsStatus Status { get; set; }

        public DirectionsResult Result { get; set; }

        #endregion

        #region Constructor(s)
        /// <summary>
        /// Result defaults to null, so a failed status can be reported without a result; read
        /// Status before relying on Result.
        /// </summary>
        public DirectionsServiceCompletedEventArgs(EDirectionsStatus status, DirectionsResult result = null)
        {
            Status = status;
            Result = result;
        }
        #endregion
    }
}
