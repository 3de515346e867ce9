using DALDARA.DeviceConnect.Common;
using DALDARA.DeviceConnect.Logging;
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace DALDARA.DeviceConnect
{
    /// <summary>
    /// A channel over a (USB virtual) serial port. Lines are UTF-8 and end with CR LF.
    /// </summary>
    [Discoverer(typeof(SerialPortChannelDiscoverer))]
    [Factory(typeof(SerialPortChannelFactory))]
    public class SerialPortChannel : IChannel
    {
        readonly ILogger _log = LoggingContext.LoggerFactory?.CreateLogger<SerialPortChannel>();
        readonly SerialPortSettings _settings;
        SerialPort _port;

        public SerialPortChannel(string portName, SerialPortSettings settings)
        {
            Name = portName;
            _settings = settings;
        }

        public string Name { get; }

        public bool IsOpen => _port != null && _port.IsOpen;

        public event Action Disconnected;

        public void Open()
        {
            _log?.LogTrace($"Opening serial port {Name} with settings {_settings}");

            _port = CreatePort(Name, _settings);
            _port.Open();
        }

        public void Close()
        {
            _port?.Dispose();
        }

        /// <summary>
        /// Pauses WriteLinePause milliseconds before and after the line.
        /// </summary>
        public void WriteLine(string line)
        {
            Thread.Sleep(_settings.WriteLinePause);
            _port.WriteLine(line);
            Thread.Sleep(_settings.WriteLinePause);
        }

        /// <summary>
        /// Throws TimeoutException when no line arrives within ReadTimeout.
        /// </summary>
        public string ReadLine()
        {
            try
            {
                var line = _port.ReadLine();

                return line.Length == 0 ? null : line;
            }
            catch (IOException)
            {
                Disconnected?.Invoke();
                throw;
            }
        }

        /// <summary>
        /// A plain serial channel does not ask the device who it is.
        /// </summary>
        public virtual DeviceInfo GetDeviceInfo(string channelName)
        {
            return null;
        }

        protected SerialPort CreatePort(string portName, SerialPortSettings settings)
        {
            return new SerialPort(portName, settings.BaudRate, settings.Parity, settings.DataBits, settings.StopBits)
            {
                Handshake = settings.Handshake,
                WriteBufferSize = settings.WriteBufferSize,
                ReadTimeout = settings.ReadTimeout,
                Encoding = Encoding.UTF8,
                NewLine = "\r\n"
            };
        }

        public void Dispose()
        {
            Close();
        }
    }
}
