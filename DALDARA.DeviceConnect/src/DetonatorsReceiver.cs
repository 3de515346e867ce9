/*
 * Turns the numbered text lines a device sends into a header and a list of detonators. A device
 * passes OnTextLineReceived to its ReceiveData, and each line goes to the subclass's
 * OnDataReceived by its index. Low indexes fill header fields and later ones become detonators. A
 * progress callback reports each detonator after its line is parsed, and GetReceivedData is called
 * at the end to check the count.
 */
using DALDARA.DeviceConnect.Logging;
using DALDARA.DeviceConnect.Model;
using DALDARA.DeviceConnect.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DALDARA.DeviceConnect
{
    public class BlastingMachineDataReceiver : DetonatorsReceiver<BlastingMachineReceivedHeader>
    {
        public BlastingMachineDataReceiver(Action<ProgressEventArgs<ReceivedDetonator>> onProgress = null) : base(onProgress) { }

        public override int? TotalDetsLineIndex => 5;

        public override void OnDataReceived(ProgressEventArgs<string> args)
        {
            switch (args.Index)
            {
                case 0: // protocol

                    if (!System.Enum.TryParse(args.Data, out Enum.BlastingMachineProtocol protocol))
                        DeviceConnectException.LogAndThrow($"Unsupported protocol: {args.Data}", _log);

                    _header.Protocol = protocol;
                    break;

                case 1: // device SN               

                    _header.DeviceSerialNumber = args.Data;
                    break;

                case 2: // number of charges
                    _header.NumberOfCharges = args.Data.ToInt(10);
                    break;

                case 3: // battery hour voltage

                    // Invariant culture makes a value such as "3.7" parse with a dot on any
                    // machine locale.
                    _header.BatteryHourVoltage = double.Parse(args.Data, CultureInfo.InvariantCulture);
                    break;

                case 4: // battery charge time

                    _header.BatteryChargeTime = args.Data;
                    break;

                case 5: // number of detonators 

                    _header.NumberOfDetonators = args.Data.ToInt(10);
                    break;

                default: // detonator

                    ParseDetonator(args.Data);
                    break;
            }
        }

        /// <summary>
        /// BM2 lines are serial,detonator,flag,branch, and BM3 inserts the delay after the serial.
        /// Numeric fields use radix argument 16, so "1F" would give 31. For another protocol only
        /// the serial number is kept.
        /// </summary>
        void ParseDetonator(string line)
        {
            var parts = line.Split(',');

            var det = new ReceivedDetonator
            {
                SerialNumber = parts[0],
            };

            if (_header.Protocol == Enum.BlastingMachineProtocol.BM2)
            {
                if (parts.Length != 4)
                    DeviceConnectException.LogAndThrow($"Unexpected number of fields in the received line: {line}", _log);

                det.DetonatorNumber = parts[1].ToInt(16);
                det.FlagRegister = parts[2].ToInt(16);
                det.BranchNumber = parts[3].ToInt(16);
            }
            else if (_header.Protocol == Enum.BlastingMachineProtocol.BM3)
            {
                if (parts.Length != 5)
                    DeviceConnectException.LogAndThrow($"Unexpected number of fields in the received line: {line}", _log);

                det.DelayMs = parts[1].ToInt(16);
                det.DetonatorNumber = parts[2].ToInt(16);
                det.FlagRegister = parts[3].ToInt(16);
                det.BranchNumber = parts[4].ToInt(16);
            }

            // The detonator is added only after all fields parse, so a rejected line leaves the
            // list unchanged.
            _dets.Add(det);
        }
    }

    public abstract class DetonatorsReceiver<THeader> where THeader : DetonatorsReceivedHeader, new()
    {
        readonly Action<ProgressEventArgs<ReceivedDetonator>> _onProgress;

        public abstract int? TotalDetsLineIndex { get; }

        public abstract void OnDataReceived(ProgressEventArgs<string> args);

        protected readonly ILogger _log = LoggingContext.LoggerFactory?.CreateLogger<DetonatorsReceiver<THeader>>();
        protected readonly THeader _header = new THeader();
        protected readonly List<ReceivedDetonator> _dets = new List<ReceivedDetonator>();

        public DetonatorsReceiver(Action<ProgressEventArgs<ReceivedDetonator>> onProgress = null)
        {
            _onProgress = onProgress;
        }

        public DetonatorsReceivedData<THeader> GetReceivedData()
        {
            // This check is skipped when no count line was parsed; otherwise, for example, 10
            // announced with 9 parsed raises an error.
            if (_header.NumberOfDetonators != null && _header.NumberOfDetonators != _dets.Count)
                DeviceConnectException.LogAndThrow($"Unexpected number of detonators returned by the device. Expected: {_header.NumberOfDetonators}, returned: {_dets.Count}", _log);

            return new DetonatorsReceivedData<THeader>
            {
                Header = _header,
                Detonators = _dets.ToArray()
            };
        }

        public void OnTextLineReceived(ProgressEventArgs<string> args)
        {
            try
            {
                OnDataReceived(args);
            }
            catch (Exception ex)
            {
                _log?.LogError(ex, $"Failed to parse received line {args.Data}");
                // throw; rethrows with the original stack after logging which line failed.
                throw;
            }

            // Header lines report no progress, and a null index (unknown logger protocol) disables
            // progress entirely. _dets.Last() is the detonator just parsed, and the total passed
            // on is the announced count.
            if (TotalDetsLineIndex != null && args.Index > TotalDetsLineIndex.Value)
            {
                _onProgress?.Invoke(new ProgressEventArgs<ReceivedDetonator>(args.Index - TotalDetsLineIndex.Value - 1, _dets.Last(), _header.NumberOfDetonators));
            }
        }
    }
}
