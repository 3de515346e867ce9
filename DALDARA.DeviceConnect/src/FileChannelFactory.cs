/*
 * Builds FileChannel instances from fixed settings.
 */
namespace DALDARA.DeviceConnect
{
    public class FileChannelFactory : ChannelFactory<FileChannel>
    {
        readonly FileChannelSettings _settings;

        public FileChannelFactory(FileChannelSettings channelName)
        {
            _settings = channelName;
        }

        /// <summary>
        /// The requested name is ignored, and every channel gets the same settings given to the
        /// constructor.
        /// </summary>
        public override FileChannel BuildChannel(string portName)
        {
            return new FileChannel(_settings);
        }
    }
}
