/*
 * Reports a single channel named "FileChannel" two seconds after construction. The one-shot timer
 * sets ChannelName, which is null until then, and raises ConnectivityChanged on a thread-pool
 * thread.
 */
using System;
using System.Threading;

namespace DALDARA.DeviceConnect
{
    public class FileChannelDiscoverer : IChannelDiscoverer, IDisposable
    {
        readonly Timer _timer;

        public FileChannelDiscoverer()
        {
            _timer = new Timer(OnTimerTick, null, TimeSpan.FromSeconds(2), Timeout.InfiniteTimeSpan);
        }

        void OnTimerTick(object state)
        {
            ChannelName = "FileChannel";
            ConnectivityChanged?.Invoke();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        public string ChannelName { get; private set; }

        public event Action ConnectivityChanged;
    }
}
