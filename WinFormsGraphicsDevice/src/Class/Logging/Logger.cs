/*
 * Appends log lines to logfile.txt under the local application data folder, but only when
 * logging.config sets LoggingEnabled to true. Each public call builds one entry with a timestamp,
 * a level, the caller's file name, member and line, and puts it on a concurrent queue. A
 * background task then drains that queue, appending one line per entry. Timers are started by
 * StartTimer and ended by StopAndLogTimer, which logs the elapsed time as a PERF entry.
 */
using static WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace WinFormsGraphicsDevice.Class.Logging
{
    public static class Logger
    {
        private static readonly string LogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\logfile.txt";
        private static readonly ConcurrentQueue<string> LogQueue = new ConcurrentQueue<string>();
        private static bool isProcessing = false;
        /// <summary>
        /// Read once during type initialization, so a change to the config file takes effect only
        /// after a restart.
        /// </summary>
        private static readonly bool _loggingEnabled = ReadLoggingEnabledSetting();

        /// <summary>The LoggingEnabled setting of logging.config, read once.</summary>
        public static bool LoggingEnabled => _loggingEnabled;

        private static bool ReadLoggingEnabledSetting()
        {
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap { ExeConfigFilename = "logging.config" };
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            bool val;
            // A missing key passes null to TryParse, which fails, so logging stays off; only a
            // value parsing as true, in any letter case, enables it.
            bool parsed = bool.TryParse(config.AppSettings.Settings["LoggingEnabled"]?.Value, out val);
            return parsed && val;
        }

        /// <summary>
        /// The compiler fills the caller parameters at each call site; an empty context yields
        /// "Exception in : message".
        /// </summary>
        public static void LogException(Exception ex, string context = "",
    [CallerMemberName] string memberName = "",
    [CallerFilePath] string callerFilePath = "",
    [CallerLineNumber] int lineNumber = 0)
        {
            if (!_loggingEnabled)
                return;

            Log($"Exception in {context}: {ex.Message}\nStack Trace: {ex.StackTrace}",
                "ERROR", memberName, callerFilePath, lineNumber);
        }

        public static void LogInfo(string message,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int lineNumber = 0)
        {
            if (!_loggingEnabled)
                return;

            Log(message, "INFO", memberName, callerFilePath, lineNumber);
        }
        public static void LogError(string message,
    [CallerMemberName] string memberName = "",
    [CallerFilePath] string callerFilePath = "",
    [CallerLineNumber] int lineNumber = 0)
        {
            if (!_loggingEnabled)
                return;

            Log(message, "ERROR", memberName, callerFilePath, lineNumber);
        }

        /// <summary>
        /// Returns null when logging is off; StopAndLogTimer accepts that null and does nothing.
        /// </summary>
        public static TimerObject StartTimer()
        {
            // Quick early-out if logging is off.
            if (!_loggingEnabled)
                return null;

            TimerObject timerObject = new TimerObject();
            timerObject.Stopwatch.Start();
            return timerObject;
        }

        public static void StopAndLogTimer(
    TimerObject timerObj,
    [CallerMemberName] string memberName = "",
    [CallerFilePath] string callerFilePath = "",
    [CallerLineNumber] int lineNumber = 0)
        {
            // If logging is off or the timer object is null, do nothing.
            if (!_loggingEnabled || timerObj == null)
                return;

            // An already stopped timer logs nothing, so calling this twice with one object writes
            // a single entry; for example, 12.3456 ms is written as "12.346 ms".
            if (timerObj?.Stopwatch.IsRunning == true)
            {
                timerObj.Stopwatch.Stop();
                var ms = timerObj.Stopwatch.Elapsed.TotalMilliseconds;
                string msgWithTiming = $"{ms:0.000} ms";
                Log(msgWithTiming, "PERF", memberName, callerFilePath, lineNumber);
            }
        }

        private static void Log(string message, string messageType,
    [CallerMemberName] string memberName = "",
    [CallerFilePath] string callerFilePath = "",
    [CallerLineNumber] int lineNumber = 0)
        {
            if (!_loggingEnabled)
                return;

            // Keeps only the bare file name, so a caller path ending in Logger.cs becomes
            // "Logger".
            string fileName = Path.GetFileNameWithoutExtension(callerFilePath);

            // Produces entries of the form "timestamp [INFO] [Logger.LogInfo] [42]: message".
            string logEntry = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{messageType}] [{fileName}.{memberName}] [{lineNumber}]: {message}";
            LogQueue.Enqueue(logEntry);
            EnsureLogProcessing();
        }


        private static void EnsureLogProcessing()
        {
            // A drain task starts only when none is marked running; entries queued while one runs
            // are picked up by its loop.
            if (!isProcessing)
            {
                isProcessing = true;
                Task.Run(ProcessLogQueue);
            }
        }

        private static async Task ProcessLogQueue()
        {
            try
            {
                while (LogQueue.TryDequeue(out var logEntry))
                {
                    // The file is opened in append mode and closed again for every entry.
                    using (var writer = new StreamWriter(LogFilePath, true))
                    {
                        await writer.WriteLineAsync(logEntry);
                    }
                }
            }
            finally
            {
                // Reset even when a write throws; entries left in the queue wait until the next
                // Log call starts a new task.
                isProcessing = false;
            }
        }

        /// <summary>
        /// X, Y and Z are formatted with the current culture, unlike the invariant formatting used
        /// elsewhere.
        /// </summary>
        public static void LogVectorStruct(MyVector3 myVector3, string source = "")
        {
            LogInfo(source + " X:" + myVector3.X.ToString() +
                        " Y:" + myVector3.Y.ToString() +
                        " Z:" + myVector3.Z.ToString()
            );
        }

        public static void LogVectorXNA(Vector3 myVector3, string source = "")
        {
            LogInfo(source + " X:" + myVector3.X.ToString() +
                        " Y:" + myVector3.Y.ToString() +
                        " Z:" + myVector3.Z.ToString()
            );
        }
    }

    public class TimerObject
    {
        public Stopwatch Stopwatch { get; } = new Stopwatch();
    }
}
