using DALDARA.DeviceConnect.Common;
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace DALDARA.DeviceConnect
{
    /// <summary>
    /// Emulates a device: each open replays the lines of the settings' input file as the lines the
    /// device pushes, one every LineProcessingTime, and writes the lines sent to it into a new
    /// time-stamped file in the output directory.
    /// </summary>
    [Discoverer(typeof(FileChannelDiscoverer))]
    [Factory(typeof(FileChannelFactory))]
    public class FileChannel : IChannel
    {
        readonly FileChannelSettings _settings;
        string[] _inputLines;
        int _nextLine;
        string _outputFile;

        public FileChannel(FileChannelSettings settings)
        {
            _settings = settings;
        }

        public string Name => "FileChannel";

        public bool IsOpen { get; private set; }

        public event Action Disconnected;

        public void Open()
        {
            _inputLines = _settings.InputFile != null ? File.ReadAllLines(_settings.InputFile, Encoding.UTF8) : new string[0];
            _nextLine = 0;

            if (_settings.OutputDirectory != null)
            {
                Directory.CreateDirectory(_settings.OutputDirectory);
                _outputFile = Path.Combine(_settings.OutputDirectory, $"{DateTime.Now:yyyyMMdd_HHmmss_fff}.txt");
            }

            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
        }

        public void WriteLine(string line)
        {
            if (!IsOpen)
                throw new InvalidOperationException("The channel is not open");

            if (_outputFile != null)
                File.AppendAllText(_outputFile, line + "\r\n", Encoding.UTF8);
        }

        /// <summary>
        /// Past the last line of the input file every read times out, as a silent device does.
        /// </summary>
        public string ReadLine()
        {
            if (!IsOpen)
                throw new InvalidOperationException("The channel is not open");

            Thread.Sleep(_settings.LineProcessingTime);

            if (_nextLine >= _inputLines.Length)
                throw new TimeoutException("No more lines in the input file");

            var line = _inputLines[_nextLine++];

            return line.Length == 0 ? null : line;
        }

        /// <summary>
        /// The emulator answers no device-info request.
        /// </summary>
        public DeviceInfo GetDeviceInfo(string channelName)
        {
            return null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
