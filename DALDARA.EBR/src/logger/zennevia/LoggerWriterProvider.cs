/*
 * Sets up process-wide logging once, then acts as a provider that owns a logger writer, tracks its
 * state and the current blast, and supplies a settings panel. The static constructor runs before
 * the first use of the type, so the logging factory is in place before any instance or writer
 * exists. The host pushes blast changes through BlastModified, which raises PropertyChanged for
 * listeners such as the panel.
 */
using DALDARA.DeviceConnect.Logging;
using paradigm.Logger;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace logger.zennevia
{
    public class LoggerWriterProvider : ILoggerWriterProvider2, IBlastModificationHandler, INotifyPropertyChanged
    {
        static LoggerWriterProvider()
        {
            // The date is captured once, at type initialization, so a process running past
            // midnight keeps writing under the first day's file name.
            string loggerfile = System.Environment.ExpandEnvironmentVariables(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "logs", $"logger.zennevia.{DateTime.Now:yyyy-MM-dd}.log"));
            LoggingContext.LoggerFactory = new LoggerFactory(loggerfile);
        }

        public LoggerWriterProvider()
        {
            // The writer gets this provider so it can reach back into it.
            Writer = new LoggerWriter(this);
        }

        public IBlast Blast
        {
            get; private set;
        }

        public ILoggerWriter Writer
        {
            get; internal set;
        }

        LoggerWriterState _state = LoggerWriterState.Initial;
        public LoggerWriterState State {
            get { return _state; }
            // Raises StateChanged on every assignment, even when the value is unchanged.
            internal set {
                _state = value;
                StateChanged?.Invoke(this, new StateEventArgs(State));
            }
        }

        public string DisplayName
        {
            get => "Northwind Explosives®: E*STAR Logger";
        }

        public event EventHandler<StateEventArgs> StateChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public Control CreateUI()
        {
            // Each call builds a new panel bound to this provider; the caller owns the returned
            // control.
            var panel = new LoggerWriterPanel();
            panel.Initialize(this);
            return panel;
        }

        public void BlastModified(IBlast blast)
        {
            Blast = blast;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Blast)));
        }
    }
}
