/*
 * Represents a logger device reached over an IChannel. It sends hole timings as comma-separated
 * text lines through the inherited SendData and reads detonators back through a LoggerDataReceiver
 * fed by ReceiveData.
 */
using DALDARA.DeviceConnect.Logging;
using DALDARA.DeviceConnect.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DALDARA.DeviceConnect
{
    public class Logger : Device
    {
        readonly ILogger _log = LoggingContext.LoggerFactory?.CreateLogger<Logger>();

        public Logger(IChannel port, DeviceInfo deviceInfo) : base(port)
        {
            DeviceInfo = deviceInfo;
        }

        public void SendTimings(IList<LoggerSentTiming> timings, CancellationToken ct, Action<ProgressEventArgs<string>> onProgress = null)
        {
            _log?.LogInformation($"Sending {timings.Count} timings to logger {DeviceInfo}");

            // There is one line per timing, in the order given; for example, hole 12, branch 1,
            // detonator 3, delay 250 becomes "12,1,3,250".
            var data = timings.Select(x => $"{x.HoleNumber},{x.BranchNumber},{x.DetonatorNumber},{x.DelayMs}").ToArray();
            SendData(data, ct, onProgress);

            _log?.LogInformation($"{timings.Count} timings successfully sent to logger {DeviceInfo}");
        }

        public DetonatorsReceivedData<LoggerReceivedHeader> ReceiveDetonators(CancellationToken ct, Action<ProgressEventArgs<ReceivedDetonator>> onProgress = null)
        {
            _log?.LogInformation($"Receiving detonators from logger {DeviceInfo}");

            var receiver = new LoggerDataReceiver(onProgress);
            ReceiveData(ct, receiver.OnTextLineReceived);

            // The count is checked only after ReceiveData has passed every line, so a mismatch
            // with the header surfaces here.
            var data = receiver.GetReceivedData();

            _log?.LogInformation($"{data.Detonators.Length} detonators successfully received from logger {DeviceInfo}");

            return data;
        }
    }
}
