/*
 * Detects a logger by asking the channel for device info and accepting only a model starting with
 * "L". Otherwise it returns null, and the discoverer reports no device.
 */
namespace DALDARA.DeviceConnect
{
    public class FirmwareUpdatableLoggerDetector : DeviceDetector<Logger>
    {
        public override Logger GetDevice(IChannel channel)
        {
            var deviceInfo = channel.GetDeviceInfo(channel.Name);

            if (deviceInfo != null && deviceInfo.Model.StartsWith("L"))
            {
                _log?.LogTrace($"Firmare updatable logger {deviceInfo} detected on {channel.Name}");
                return new Logger(channel, deviceInfo);
            }
            else
            {
                _log?.LogTrace($"Firmare updatable logger not detected on {channel.Name}");
                return null;
            }
        }
    }
}
