using DALDARA.DeviceConnect.Logging;
using System;
using System.Threading;

namespace DALDARA.DeviceConnect
{
    /// <summary>
    /// A device (logger, blasting machine) reached through a channel of text lines. The channel is
    /// opened for each transfer and closed after it; disposing the device disposes the channel.
    /// </summary>
    public abstract class Device : IDisposable
    {
        readonly ILogger _log = LoggingContext.LoggerFactory?.CreateLogger<Device>();

        protected Device(IChannel channel)
        {
            Channel = channel;
        }

        public IChannel Channel { get; }

        /// <summary>
        /// Null when the detector did not ask the device.
        /// </summary>
        public DeviceInfo DeviceInfo { get; protected set; }

        /// <summary>
        /// Waits until the device starts pushing lines, then hands each line with its zero-based
        /// index to onLineReceived. The first read timeout after a line has arrived ends the
        /// transfer. Empty lines are skipped.
        /// </summary>
        protected void ReceiveData(CancellationToken ct, Action<ProgressEventArgs<string>> onLineReceived)
        {
            if (!Channel.IsOpen)
                Channel.Open();

            try
            {
                var index = 0;

                while (true)
                {
                    ct.ThrowIfCancellationRequested();

                    string line;

                    try
                    {
                        line = Channel.ReadLine();
                    }
                    catch (TimeoutException)
                    {
                        if (index > 0)
                            break;

                        continue;
                    }

                    if (line == null)
                        continue;

                    _log?.LogTrace($"Line {index} received from {Channel.Name}: {line}");
                    onLineReceived(new ProgressEventArgs<string>(index++, line));
                }
            }
            finally
            {
                Channel.Close();
            }
        }

        /// <summary>
        /// Writes the lines in order, one per line of the channel, reporting each one sent.
        /// </summary>
        protected void SendData(string[] lines, CancellationToken ct, Action<ProgressEventArgs<string>> onProgress = null)
        {
            if (!Channel.IsOpen)
                Channel.Open();

            try
            {
                for (var i = 0; i < lines.Length; i++)
                {
                    ct.ThrowIfCancellationRequested();

                    Channel.WriteLine(lines[i]);
                    onProgress?.Invoke(new ProgressEventArgs<string>(i, lines[i], lines.Length));
                }
            }
            finally
            {
                Channel.Close();
            }
        }

        public void Dispose()
        {
            Channel?.Dispose();
        }
    }
}
