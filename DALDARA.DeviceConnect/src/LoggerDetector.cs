/*
 * Builds a Logger from the given channel after writing a trace entry, passing null as the second
 * constructor argument.
 */
using DALDARA.DeviceConnect.Common;
using DALDARA.DeviceConnect.Enum;
using DALDARA.DeviceConnect.Logging;
using DALDARA.DeviceConnect.Model;

namespace DALDARA.DeviceConnect
{
	public class LoggerDetector : DeviceDetector<Logger>
	{
		public override Logger GetDevice(IChannel channel)
		{
			// The null-conditional call skips logging when no logger factory was configured.
			_log?.LogTrace("Logger detected on " + channel.Name);
			return new Logger(channel, null);
		}
	}
}
