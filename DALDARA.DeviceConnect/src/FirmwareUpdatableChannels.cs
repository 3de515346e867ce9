/*
 * Serial channel that can query a device's serial number and model over a framed byte protocol
 * used in firmware update mode. GetDeviceInfo opens its own port with the firmware-update default
 * settings, sends a "DMS" request with SendPacket, reads the reply into the same buffer with
 * GetPacket, and splits the text as "serial,model". Failures after the port is created, including
 * timeouts and malformed replies, yield null.
 */
using DALDARA.DeviceConnect.Common;
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace DALDARA.DeviceConnect
{
    /// <summary>
    /// This factory is named by the Factory attribute below, and DeviceDiscoverer creates it with
    /// the caller's SerialPortSettings.
    /// </summary>
    public class FirmwareUpdatableSerialPortChannelFactory : ChannelFactory<FirmwareUpdatableSerialPortChannel>
    {
        readonly SerialPortSettings _settings;

        public FirmwareUpdatableSerialPortChannelFactory(SerialPortSettings settings)
        {
            _settings = settings;
        }

        public override FirmwareUpdatableSerialPortChannel BuildChannel(string channelName)
        {
            return new FirmwareUpdatableSerialPortChannel(channelName, _settings);
        }
    }

    /// <summary>
    /// DeviceDiscoverer reads these two attributes to create the port discoverer and the channel
    /// factory for this channel type.
    /// </summary>
    [Discoverer(typeof(SerialPortChannelDiscoverer))]
    [Factory(typeof(FirmwareUpdatableSerialPortChannelFactory))]
    public class FirmwareUpdatableSerialPortChannel : SerialPortChannel
    {
        #region Protocol bytes

        const byte STX = 0x0F;
        const byte ETX = 0x04;
        const byte DLE = 0x05;

        #endregion

        readonly Logging.ILogger _log = Logging.LoggingContext.LoggerFactory?.CreateLogger<FirmwareUpdatableSerialPortChannel>();

        public FirmwareUpdatableSerialPortChannel(string portName, SerialPortSettings settings) : base(portName, settings)
        {
        }

        public override DeviceInfo GetDeviceInfo(string portName)
        {
            var data = new byte[32];

            data[0] = 0x44;  // D
            data[1] = 0x4D;  // M
            data[2] = 0x53;  // S

            using (_log?.BeginScope("Retrieving device info from device in firmware update mode"))
            {
                // This uses FirmwareUpdateDefault instead of the settings this channel was built
                // with, and the port is disposed in finally on every path.
                SerialPort port = CreatePort(portName, SerialPortSettings.FirmwareUpdateDefault);

                try
                {
                    _log?.LogTrace($"Opening serial port {portName} with settings {SerialPortSettings.FirmwareUpdateDefault}");
                    port.Open();

                    _log?.LogTrace($"Sending 'DMS' message to serial port {portName}");
                    // The 32-byte buffer holds the 3-byte request and then receives up to 32 reply
                    // bytes, overwritten from index 0.
                    SendGetPacket(port, data, 3, 32);

                    // Unused zero bytes and any 0x06 bytes at either edge are trimmed before
                    // parsing.
                    string response = Encoding.UTF8.GetString(data).Trim('\0', '\x06');

                    if (string.IsNullOrWhiteSpace(response))
                    {
                        _log?.LogTrace($"Failed to receive response to 'DMS' message from serial port {portName}");
                        return null;
                    }

                    _log?.LogTrace($"Received '{response}' response to 'DMS' message from serial port {portName}");

                    // Extra fields after the model are ignored; for example, "123,B2" gives serial
                    // "123" and model "B2".
                    string[] parts = response.Split(',');

                    if (parts.Length < 2)
                    {
                        _log?.LogTrace($"Receive unexpected response '{response}' to 'DMS' message from serial port {portName}");
                        return null;
                    }

                    string serialNumber = parts[0];
                    string model = parts[1];

                    if (string.IsNullOrWhiteSpace(serialNumber) || string.IsNullOrWhiteSpace(model))
                    {
                        _log?.LogTrace($"Failed to parse '{response}' response to 'DMS' message from serial port {portName}");
                        return null;
                    }

                    var deviceInfo = new DeviceInfo(serialNumber, model);

                    _log?.LogTrace($"Parsed response to 'DMS' message from serial port {portName} as {deviceInfo}");

                    return deviceInfo;
                }
                catch (Exception ex)
                {
                    _log?.LogError(ex, $"Failed to check if device on port {portName} is in the firmare update mode");

                    return null;
                }
                finally
                {
                    _log?.LogTrace($"Closing serial port {portName}");
                    port?.Dispose();
                }
            }
        }

        void SendGetPacket(SerialPort port, byte[] data, int numberOfBytesToSend, int maxNumberOfBytesToReceive)
        {
            int bytesSent = SendPacket(port, data, numberOfBytesToSend);

            if (bytesSent < 0)
                DeviceConnectException.LogAndThrow("Failed to send packet to the port", _log);

            GetPacket(port, data, maxNumberOfBytesToReceive);
        }

        /// <summary>
        /// The frame is two STX bytes, then the payload with each STX, ETX or DLE byte preceded by
        /// DLE, then a checksum byte escaped the same way, then ETX. The method returns the number
        /// of payload bytes written.
        /// </summary>
        int SendPacket(SerialPort port, byte[] data, int numberOfBytesToSend)
        {
            int i;
            int chksum = 0;
            var buf = new byte[1];

            buf[0] = STX;

            for (i = 0; i < 2; i++)
                port.Write(buf, 0, 1);

            i = 0;

            while (i < numberOfBytesToSend)
            {
                switch (data[i])
                {
                    case ETX:
                    case DLE:
                    case STX:

                        buf[0] = DLE;
                        port.Write(buf, 0, 1);
                        break;
                }

                buf[0] = data[i];
                chksum += data[i];
                port.Write(buf, 0, 1);

                i++;
            }

            // The checksum is the two's complement of the byte sum, so payload plus checksum sum
            // to 0 modulo 256. For "DMS": 0x44+0x4D+0x53 = 228, and (-228) & 0xFF = 28 (0x1C).
            buf[0] = (byte)((~chksum + 1) & 0xFF);

            switch (buf[0])
            {
                case ETX:
                case DLE:
                case STX:

                    buf[0] = DLE;
                    port.Write(buf, 0, 1);
                    break;
            }

            buf[0] = (byte)((~chksum + 1) & 0xFF);
            port.Write(buf, 0, 1);
            buf[0] = ETX;
            port.Write(buf, 0, 1);

            return i;
        }

        /// <summary>
        /// Waits for two consecutive STX bytes, then stores bytes until ETX, unescaping
        /// DLE-prefixed bytes. An STX inside the body restarts the frame from index 0, and since
        /// that STX is already consumed, only one more STX is then required. More than
        /// maxNumberOfBytesToReceive body bytes, or a zero-byte read, throws.
        /// </summary>
        void GetPacket(SerialPort port, byte[] data, int maxNumberOfBytesToReceive)
        {
            int cnt;
            int bytesRead;
            byte state = 2;
            bool restart;
            var buf = new byte[1];

            do
            {
                restart = false;

                while (state > 0)
                {
                    bytesRead = port.Read(buf, 0, 1);

                    if (bytesRead == 0)
                        DeviceConnectException.LogAndThrow("Read timeout", _log);

                    // Any other byte resets the count, so the two STX bytes must be adjacent.
                    if (buf[0] == STX)
                        state--;
                    else
                        state = 2;
                }

                cnt = 0;
                state = 1;

                while (state > 0 && !restart)
                {
                    bytesRead = port.Read(buf, 0, 1);

                    if (bytesRead == 0)
                        DeviceConnectException.LogAndThrow("Read timeout", _log);

                    switch (buf[0])
                    {
                        case STX:

                            restart = true;
                            break;

                        case ETX:

                            state = 0;
                            break;

                        case DLE:

                            // The byte after DLE is stored as data whatever its value.
                            bytesRead = port.Read(buf, 0, 1);

                            if (bytesRead == 0)
                                DeviceConnectException.LogAndThrow("Read timeout", _log);

                            goto default;

                        default:

                            if (cnt >= maxNumberOfBytesToReceive)
                                DeviceConnectException.LogAndThrow("Read limit", _log);

                            data[cnt] = buf[0];
                            cnt++;
                            break;
                    }
                }
            }
            while (restart);

            // Reads and discards one byte after ETX.
            bytesRead = port.Read(buf, 0, 1);
        }
    }
}
