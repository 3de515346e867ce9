/*
 * Sets up log4net for the process and hands out loggers. The constructor configures the shared
 * root repository with a size-rolled log file that is written afresh at each start, a muted memory
 * appender and a Debug root level. CreateLogger then returns a Logger<T> that writes through that
 * same repository.
 */
using System;
using System.IO;
using DALDARA.DeviceConnect.Logging;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace logger.zennevia
{
    public class LoggerFactory : DALDARA.DeviceConnect.Logging.ILoggerFactory, IDisposable
    {
        #region Constructors

        /// <summary>
        /// Adds appenders to the global root each time it runs, so with two factories every event
        /// would be written by both file appenders.
        /// </summary>
        public LoggerFactory(string fileName)
        {
            _filename = fileName;

            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();
            // http://logging.apache.org/log4net/release/manual/introduction.html#log4net.ObjectRenderer.DefaultRenderer
            // http://logging.apache.org/log4net/release/sdk/log4net.Layout.PatternLayout.html#conversion_pattern-option

            PatternLayout logLayout = new PatternLayout { ConversionPattern = "%date %-5level %message%newline" };
            logLayout.ActivateOptions();


            // Starts a fresh file on each run, rolls it over at 1GB and keeps up to 5 old files.
            var roller = new RollingFileAppender
            {
                AppendToFile = false,
                File = _filename,
                Layout = logLayout,
                MaxSizeRollBackups = 5,
                MaximumFileSize = "1GB",
                RollingStyle = RollingFileAppender.RollingMode.Size,
                StaticLogFileName = true
            };
            roller.ActivateOptions();


            hierarchy.Root.AddAppender(roller);

            // A memory appender sits next to the file, but its threshold is off so it holds no events.
            MemoryAppender memory = new MemoryAppender { Threshold = log4net.Core.Level.Off };
            memory.ActivateOptions();
            hierarchy.Root.AddAppender(memory);

            // Debug is the lowest level Logger uses, so trace, info and error messages all reach
            // the file.
            hierarchy.Root.Level = log4net.Core.Level.Debug;
            hierarchy.Configured = true;

        }

        #endregion

        #region Methods

        public void Dispose()
        { }

        public ILogger<T> CreateLogger<T>()
        {
            return new Logger<T>();
        }

        #endregion

        #region Fields

        private readonly string _filename;

        #endregion
    }
}
