// Stand-in for the outside host program's SDK (paradigm.Logger): the contracts a logger plug-in implements and the panel the host shows it in.
using System;
using System.Windows.Forms;

namespace paradigm.Logger
{
    public enum LoggerWriterState
    {
        Initial,
        Invalid,
        Transferring,
        Cancelled,
        Transferred
    }

    public class StateEventArgs : EventArgs
    {
        public StateEventArgs(LoggerWriterState state)
        {
            State = state;
        }

        public LoggerWriterState State { get; }
    }

    /// <summary>Writes a blast to a device.</summary>
    public interface ILoggerWriter
    {
        void Write();
    }

    /// <summary>The plug-in the host lists under DisplayName and whose UI it shows.</summary>
    public interface ILoggerWriterProvider2
    {
        string DisplayName { get; }
        LoggerWriterState State { get; }
        ILoggerWriter Writer { get; }
        event EventHandler<StateEventArgs> StateChanged;
        Control CreateUI();
    }

    /// <summary>Told by the host whenever the current blast changes.</summary>
    public interface IBlastModificationHandler
    {
        void BlastModified(IBlast blast);
    }

    /// <summary>
    /// The host's panel for a plug-in: shows the plug-in's name and its current state, and its
    /// Write button starts the plug-in's writer.
    /// </summary>
    public class LoggerWriterPanel : UserControl
    {
        readonly Label _name = new Label { Dock = DockStyle.Top, AutoSize = true };
        readonly Label _state = new Label { Dock = DockStyle.Top, AutoSize = true };
        readonly Button _write = new Button { Dock = DockStyle.Top, Text = "Write" };

        public LoggerWriterPanel()
        {
            _write.Click += (sender, e) => Provider.Writer.Write();
            Controls.Add(_write);
            Controls.Add(_state);
            Controls.Add(_name);
        }

        public ILoggerWriterProvider2 Provider { get; private set; }

        public void Initialize(ILoggerWriterProvider2 provider)
        {
            Provider = provider;
            _name.Text = provider.DisplayName;
            _state.Text = provider.State.ToString();
            provider.StateChanged += (sender, e) => _state.Text = e.State.ToString();
        }
    }
}
