/*
 * Base for factories that turn a discovered channel name into a channel object.
 */
namespace DALDARA.DeviceConnect
{
    public abstract class ChannelFactory<TChannel> where TChannel : IChannel
    {
        public abstract TChannel BuildChannel(string channelName);
    }
}
