/*
 * Detector that assumes a blasting machine on any channel without probing it, so the resulting
 * device has no DeviceInfo.
 */
namespace DALDARA.DeviceConnect
{
    public class BlastingMachineDetector : DeviceDetector<BlastingMachine>
    {
        public override BlastingMachine GetDevice(IChannel channel)
        {
            _log?.LogTrace($"Blasting machine detected on {channel.Name}");

            return new BlastingMachine(channel, null);
        }
    }
}
