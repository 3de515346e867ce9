using System;
using DALDARA.DeviceConnect.Logging;

namespace DALDARA.DeviceConnect
{
    /// <summary>
    /// An exception issued by DALDARA.DeviceConnect
    /// </summary>
    public class DeviceConnectException : Exception
    {
        public DeviceConnectException(string message) : base(message) {}
        public DeviceConnectException(string message, Exception inner) : base(message, inner) {}

        /// <summary>
        /// A helper function that avoids the requirement for a null check every time you'd like to issue an exception
        /// </summary>
        /// <param name="errorMessage">The error message to log and throw</param>
        /// <param name="log">The log that may be fed into this function</param>
        public static void LogAndThrow(string errorMessage, ILogger log)
        {
            // A null log skips only the logging; the throw still follows.
            log?.LogError(errorMessage);
            // Always throws, so this method never returns, and the thrown exception has no inner
            // exception.
            throw new DeviceConnectException(errorMessage);
        }
    }
}
