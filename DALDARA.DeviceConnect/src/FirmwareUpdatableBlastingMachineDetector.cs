/*
 * Detects a blasting machine by asking the channel for device info and accepting only a model
 * starting with "B". Otherwise it returns null, and the discoverer reports no device.
 */
namespace DALDARA.DeviceConnect
{
    public class FirmwareUpdatableBlastingMachineDetector : DeviceDetector<BlastingMachine>
    {
        public override BlastingMachine GetDevice(IChannel channel)
        {
            var deviceInfo = channel.GetDeviceInfo(channel.Name);

            if (deviceInfo != null && deviceInfo.Model.StartsWith("B"))
            {
                _log?.LogTrace($"Firmare updatable blasting machine {deviceInfo} detected on {channel.Name}");
                return new BlastingMachine(channel, deviceInfo);
            }
            else
            {
                _log?.LogTrace($"Firmare updatable blasting machine not detected on {channel.Name}");
                return null;
            }
        }
    }
}
