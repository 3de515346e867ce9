/*
 * Tracks the first virtual COM port listed in the Windows registry map of serial devices. The
 * constructor reads the map once and sets a WMI RegistryKeyChangeEvent watcher that rereads it
 * whenever the key changes, updating ChannelName before raising ConnectivityChanged. ChannelName
 * is null while no matching entry exists.
 */
using Microsoft.Win32;
using System;
using System.IO.Ports;
using System.Linq;
using System.Management;

namespace DALDARA.DeviceConnect
{
    public class SerialPortChannelDiscoverer : IChannelDiscoverer, IDisposable
    {
        const string RegKey = @"HARDWARE\DEVICEMAP\SERIALCOMM";

        readonly ManagementEventWatcher _watcher;
        readonly Logging.ILogger _log = Logging.LoggingContext.LoggerFactory?.CreateLogger<SerialPortChannelDiscoverer>();

        public event Action ConnectivityChanged;

        public string ChannelName { get; private set; }

        public SerialPortChannelDiscoverer()
        {
            try
            {
                var key = Registry.LocalMachine.OpenSubKey(RegKey, false);

                // Without the key no watcher is started, so ChannelName stays null for this
                // instance's lifetime.
                if (key == null)
                {
                    _log?.LogTrace($"Registry key {RegKey} not found");
                    return;
                }

                DiscoverChannel();

                // Backslashes are doubled because WQL string literals treat a backslash as an
                // escape.
                var query = new WqlEventQuery($@"SELECT * FROM RegistryKeyChangeEvent WHERE Hive = 'HKEY_LOCAL_MACHINE'AND KeyPath = '{RegKey.Replace(@"\", @"\\")}'");
                _watcher = new ManagementEventWatcher(query);
                _watcher.EventArrived += _watcher_EventArrived;
                _watcher.Start();
            }
            catch (Exception ex)
            {
                // Errors are only logged: the object keeps whatever ChannelName was found and
                // possibly no watcher, which is why Dispose uses ?.
                _log?.LogError(ex, $"{nameof(SerialPortChannelDiscoverer)} failed to initialize");
            }
        }

        void _watcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            DiscoverChannel();
            ConnectivityChanged?.Invoke();
        }

        void DiscoverChannel()
        {
            const string KeyNameTemplate = @"\Device\VCP";

            var regKey = Registry.LocalMachine.OpenSubKey(RegKey, false);

            // Value names under SERIALCOMM are device paths, and their data are port names such as
            // "COM3". Only names containing \Device\VCP count, and the first non-blank port name
            // wins.
            var portNames = regKey.GetValueNames()
                                  .Where(x => x.Contains(KeyNameTemplate))
                                  .Select(x => regKey.GetValue(x) as string)
                                  .Where(x => !string.IsNullOrWhiteSpace(x))
                                  .ToArray();

            if (!portNames.Any())
            {
                _log?.LogTrace($@"Registry value {RegKey}{KeyNameTemplate} not found");
                ChannelName = null;
            }
            else
            {
                _log?.LogTrace("Found VCP item in the registry");
                ChannelName = portNames.First();
            }
        }

        public void Dispose()
        {
            _watcher?.Dispose();
        }
    }
}
