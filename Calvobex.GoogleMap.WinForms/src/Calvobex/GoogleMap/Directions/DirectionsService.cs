namespace Calvobex.GoogleMap.Directions {
    #region Using_Directives

    using System;
    using Calvobex.GoogleMap.Directions.Results;

    #endregion Using_Directives

    /// <summary>
    /// Provides for calculating directions with the Google Maps Directions service.
    /// </summary>
    public partial class DirectionsService {
        #region Events

        /// <summary>
        /// Occurs when the web service sends results back to the map client.
        /// </summary>
        public event EventHandler<DirectionsServiceCompletedEventArgs> DirectionsServiceCompleted;

        #endregion Events
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectionsService"/> class.
        /// </summary>
        internal DirectionsService(ApiClient map) {
            client = map;
        }
        #endregion Constructor
        #region Methods

        /// <summary>
        /// Raises the DirectionsServiceCompleted event with the results sent back by the web service.
        /// </summary>
        internal void RaiseCompleted(int status, string result) {
            // With no handlers attached, the result string is dropped without being parsed.
            if (DirectionsServiceCompleted == null) {
                return;
            }

            // Parsing happens only after a subscriber is known to exist, so an unobserved result
            // is never parsed.
            var directionsResult = DirectionsResultParser.ParseResult(0, result);
            // Casting an int to an enum does not check that the value is a defined member, so
            // handlers may receive a status outside the named options.
            DirectionsServiceCompleted(this, new DirectionsServiceCompletedEventArgs((DirectionsStatusOption)status, directionsResult));
        }
        #endregion Methods

        #region Route_Display

        /// <summary>
        /// Determines if directions should be automatically displayed upon request.
        /// </summary>
        public void SetAutoDisplayRouteEnable(bool enable) {
            // The connection call runs before anything else, so the local flag is only updated and
            // sent after it returns.
            client.Connection.__naa3073d5d3b63f4b26934035();
            // The field keeps the last requested setting even though it is also sent to the
            // client.
            autoDisplayRouteEnabled = enable;
            client.SendFlag(autoDisplayRouteEnabled);
        }

        public void RemoveAllAutoDisplayedRoutes() {
            // The connection call runs before the signal is sent, as in the other route display
            // methods.
            client.Connection.__naa3073d5d3b63f4b26934035();
            client.SendSignal();
        }

        public void RemoveAutoDisplayedRoute(int index) {
            client.Connection.__naa3073d5d3b63f4b26934035();
            // The index is forwarded unchanged, with no range check here.
            client.SendValue(index);
        }

        #endregion Route_Display
        private readonly ApiClient client;
        /// <summary>
        /// Automatic route display starts enabled until SetAutoDisplayRouteEnable is called.
        /// </summary>
        private bool autoDisplayRouteEnabled = true;
        private int routeCount = 0;
    }

    #region DirectionsServiceCompletedEventArgs

    /// <summary>
    /// Provides data for the DirectionsServiceCompleted event.
    /// </summary>
    public class DirectionsServiceCompletedEventArgs : EventArgs {
        private DirectionsStatusOption status;
        private DirectionsResult result;

        #region Properties

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public DirectionsStatusOption Status { get => status; set => status = value; }

        /// <summary>
        /// Gets or sets the route.
        /// </summary>
        public DirectionsResult Result { get => result; set => result = value; }

        #endregion Properties

        /// <summary>
        /// Initializes a new instance of the DirectionsServiceCompletedEventArgs class.
        /// </summary>
        public DirectionsServiceCompletedEventArgs(DirectionsStatusOption status, DirectionsResult result) {
            Status = status;
            Result = result;
        }
    }

    #endregion DirectionsServiceCompletedEventArgs
}
