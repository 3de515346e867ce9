/*
 * Finds one device of type TDevice on a channel of type TChannel. The constructor reads the
 * Factory and Discoverer attributes on TChannel to create the channel factory (given the caller's
 * settings) and the channel discoverer, and it also creates the detector. GetDevice then takes the
 * discoverer's current channel name, builds a new channel with the factory and lets the detector
 * decide whether a device is on it.
 */
using DALDARA.DeviceConnect.Common;
using DALDARA.DeviceConnect.Logging;
using System;
using System.Linq;

namespace DALDARA.DeviceConnect
{
    public class DeviceDiscoverer<TDevice, TDeviceDetector, TChannel> : IDeviceDiscoverer<TDevice> where TDevice : Device
                                                                                                   where TDeviceDetector : DeviceDetector<TDevice>, new()
                                                                                                   where TChannel : IChannel
    {
        readonly ChannelFactory<TChannel> _channelFactory;
        readonly IChannelDiscoverer _channelDiscoverer;
        readonly DeviceDetector<TDevice> _deviceDetector;
        readonly ILogger _log = LoggingContext.LoggerFactory?.CreateLogger<DeviceDiscoverer<TDevice, TDeviceDetector, TChannel>>();

        public DeviceDiscoverer(object channelSettings)
        {
            // For FirmwareUpdatableSerialPortChannel this creates
            // FirmwareUpdatableSerialPortChannelFactory with channelSettings as its only
            // constructor argument, so the settings object must fit that constructor.
            _channelFactory = (ChannelFactory<TChannel>)Resolve<TChannel, FactoryAttribute>(channelSettings);
            _channelDiscoverer = (IChannelDiscoverer)Resolve<TChannel, DiscovererAttribute>();
            _deviceDetector = new TDeviceDetector();
        }

        public TDevice GetDevice()
        {
            using (_log?.BeginScope("Looking for device"))
            {
                try
                {
                    // When no channel name is known yet (for example before
                    // FileChannelDiscoverer's timer fires), the result is null rather than an
                    // exception.
                    if (_channelDiscoverer.ChannelName == null)
                        return null;

                    var channel = _channelFactory.BuildChannel(_channelDiscoverer.ChannelName);
                    var device = _deviceDetector.GetDevice(channel);

                    if (device != null)
                        _log?.LogInformation($"Device found: {device.Channel.Name} {device.DeviceInfo}");
                    else
                        _log?.LogInformation($"Device not found");

                    return device;
                }
                catch (Exception ex)
                {
                    // Any failure in building the channel or detecting the device is logged and
                    // turned into null, so callers only see found or not found.
                    _log?.LogError(ex, "Error when detecting device");

                    return null;
                }
            }
        }

        /// <summary>
        /// Single() requires exactly one matching attribute on TSubject; none or several make it
        /// throw, which fails the DeviceDiscoverer constructor.
        /// </summary>
        static object Resolve<TSubject, TAttribute>(params object[] arguments) where TAttribute : HandlerAttribute
        {
            var handlerType = typeof(TSubject).GetCustomAttributes(false)
                                              .OfType<TAttribute>()
                                              .Single()
                                              .HandlerType;

            return Activator.CreateInstance(handlerType, arguments);
        }
    }
}
