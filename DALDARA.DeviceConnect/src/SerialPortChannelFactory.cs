/*
 * Builds a SerialPortChannel for a discovered port name, giving each channel the same
 * SerialPortSettings passed to the constructor.
 */
namespace DALDARA.DeviceConnect
{
    public class SerialPortChannelFactory : ChannelFactory<SerialPortChannel>
    {
        readonly SerialPortSettings _settings;

        public SerialPortChannelFactory(SerialPortSettings settings)
        {
            _settings = settings;
        }

        public override SerialPortChannel BuildChannel(string channelName)
        {
            return new SerialPortChannel(channelName, _settings);
        }
    }
}
