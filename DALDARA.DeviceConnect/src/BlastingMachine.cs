/*
 * Represents a blasting machine reached over an IChannel and reads its detonator list. It hands a
 * fresh BlastingMachineDataReceiver's line callback to the inherited ReceiveData, then collects
 * the parsed header and detonators from that receiver.
 */
using DALDARA.DeviceConnect.Logging;
using DALDARA.DeviceConnect.Model;
using System;
using System.Threading;

namespace DALDARA.DeviceConnect
{
    public class BlastingMachine : Device
    {
        readonly ILogger _log = LoggingContext.LoggerFactory?.CreateLogger<BlastingMachine>();

        public BlastingMachine(IChannel port, DeviceInfo deviceInfo) : base(port)
        {
            DeviceInfo = deviceInfo;
        }

        public DetonatorsReceivedData<BlastingMachineReceivedHeader> ReceiveDetonators(CancellationToken ct, Action<ProgressEventArgs<ReceivedDetonator>> onProgress = null)
        {
            _log?.LogInformation($"Receiving detonators from blasting machine {DeviceInfo}");

            var receiver = new BlastingMachineDataReceiver(onProgress);
            ReceiveData(ct, receiver.OnTextLineReceived);

            // This runs after ReceiveData so that the announced detonator count is checked against
            // every parsed line, and a mismatch is raised here.
            var data = receiver.GetReceivedData();

            _log?.LogInformation($"{data.Detonators.Length} detonators successfully received from blasting machine {DeviceInfo}");

            return data;
        }
    }
}
