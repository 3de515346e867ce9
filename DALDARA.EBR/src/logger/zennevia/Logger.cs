using System;
using DALDARA.DeviceConnect.Logging;
using log4net;

namespace logger.zennevia
{
    /// <inheritdoc />
    /// <summary>
    /// Implements the <see cref="T:DALDARA.DeviceConnect.Logging.ILogger`1" /> interface.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Logger<T> : ILogger<T>
    {
        #region Constructors

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="T:logger.zennevia.Logger`1" /> class.
        /// </summary>
        public Logger()
        {
            // Each log4net logger is named after T, so every line can be traced to its source
            // type.
            _log = LogManager.GetLogger(typeof(T));
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        /// <summary>
        /// Logs the trace.
        /// </summary>
        /// <param name="message">Message.</param>
        public void LogTrace(string message)
        {
            // log4net has no Trace level, so trace messages are written at Debug level. The root
            // level is Debug, so they are kept.
            _log.Debug(message);
        }

        /// <inheritdoc />
        /// <summary>
        /// Logs the information.
        /// </summary>
        /// <param name="message">Message.</param>
        public void LogInformation(string message)
        {
            _log.Info(message);
        }

        /// <inheritdoc />
        /// <summary>
        /// Logs the error.
        /// </summary>
        /// <param name="message">Message.</param>
        public void LogError(string message)
        {
            _log.Error(message);
        }

        /// <inheritdoc />
        /// <summary>
        /// Logs the error.
        /// </summary>
        /// <param name="ex">Ex.</param>
        /// <param name="message">Message.</param>
        public void LogError(Exception ex, string message)
        {
            // log4net takes the message first and the exception second, which is the reverse of
            // this method's parameter order.
            _log.Error(message, ex);
        }

        /// <inheritdoc />
        /// <summary>
        /// Begins the scope.
        /// </summary>
        /// <returns>The scope.</returns>
        /// <param name="state">State.</param>
        /// <typeparam name="TState">The 1st type parameter.</typeparam>
        public IDisposable BeginScope<TState>(TState state)
        {
            // No scope is supported. Callers get null, and a using block accepts null without
            // calling Dispose.
            return null;
        }

        #endregion

        #region Fields

        private readonly ILog _log;

        #endregion
    }
}
