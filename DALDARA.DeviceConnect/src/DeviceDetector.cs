/*
 * Base for detectors that build a typed device from a given channel; the shared logger stays null
 * when no logger factory was set.
 */
using DALDARA.DeviceConnect.Common;
using DALDARA.DeviceConnect.Logging;

namespace DALDARA.DeviceConnect
{
	public abstract class DeviceDetector<TDevice> where TDevice : Device
	{
		protected readonly ILogger _log = LoggingContext.LoggerFactory?.CreateLogger<DeviceDetector<TDevice>>();
		public abstract TDevice GetDevice(IChannel channel);
	}
}
