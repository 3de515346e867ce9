using DALDARA.DeviceConnect.Model;
using DALDARA.DeviceConnect.Utils;
using System;
using System.Globalization;
using System.Linq;

namespace DALDARA.DeviceConnect
{
    public class LoggerDataReceiver : DetonatorsReceiver<LoggerReceivedHeader>
    {
        public LoggerDataReceiver(Action<ProgressEventArgs<ReceivedDetonator>> onProgress = null) : base(onProgress) { }

        public override int? TotalDetsLineIndex
        {
            get
            {
                if (_header.Protocol == Enum.LoggerProtocol.LG2)
                    return 2;

                if (_header.Protocol == Enum.LoggerProtocol.LG3 || _header.Protocol == Enum.LoggerProtocol.LG4)
                    return 3;

                return null;
            }
        }

        public override void OnDataReceived(ProgressEventArgs<string> args)
        {
            switch (args.Index)
            {
                case 0: // protocol

                    if (!System.Enum.TryParse(args.Data, out Enum.LoggerProtocol protocol))
                        DeviceConnectException.LogAndThrow($"Unsupported protocol: {args.Data}", _log);

                    _header.Protocol = protocol;
                    break;

                case 1: // device SN               

                    _header.DeviceSerialNumber = args.Data;
                    break;

                case 2: // for LG2 - number of detonators for LG3 and LG4 - battery charge time

                    // For a protocol other than these three, this line is dropped without error.
                    if (_header.Protocol == Enum.LoggerProtocol.LG2)
                        _header.NumberOfDetonators = args.Data.ToInt(10);
                    else if (_header.Protocol == Enum.LoggerProtocol.LG3 || _header.Protocol == Enum.LoggerProtocol.LG4)
                        _header.BatteryChargeTime = args.Data;

                    break;

                case 3: // for LG2 - first detonator data line - for LG3 and LG4 - number of detonators

                    if (_header.Protocol == Enum.LoggerProtocol.LG2)
                        ParseDetonator(args.Data);
                    else if (_header.Protocol == Enum.LoggerProtocol.LG3 || _header.Protocol == Enum.LoggerProtocol.LG4)
                        _header.NumberOfDetonators = args.Data.ToInt(10);

                    break;

                default: // LG3/LG4 - detonator lines

                    ParseDetonator(args.Data);
                    break;
            }
        }

        void ParseDetonator(string line)
        {
            var parts = line.Split(',');

            // LG2 and LG3 use five fields: serial, delay, detonator, flag and branch.
            if (_header.Protocol == Enum.LoggerProtocol.LG2 || _header.Protocol == Enum.LoggerProtocol.LG3)
            {
                if (parts.Length != 5)
                    DeviceConnectException.LogAndThrow($"Unexpected number of fields in the received line: {line}", _log);

                _dets.Add(new ReceivedDetonator
                {
                    SerialNumber = parts[0],
                    DelayMs = parts[1].ToInt(16),
                    DetonatorNumber = parts[2].ToInt(16),
                    FlagRegister = parts[3].ToInt(16),
                    BranchNumber = parts[4].ToInt(16),
                });
            }
            else if (_header.Protocol == Enum.LoggerProtocol.LG4)
            {
                // LG4 needs at least eight fields: the five above, two leakage readings, and then
                // either a marker or the start of a GGA sentence.
                if (parts.Length < 8)
                    DeviceConnectException.LogAndThrow($"Unexpected number of fields in the received line: {line}", _log);

                // Leakage values are integers in hundredths, so "125" becomes 1.25 mA.
                var det = new ReceivedDetonator
                {
                    SerialNumber = parts[0],
                    DelayMs = parts[1].ToInt(16),
                    DetonatorNumber = parts[2].ToInt(16),
                    FlagRegister = parts[3].ToInt(16),
                    BranchNumber = parts[4].ToInt(16),

                    LeakageCurrentDirection1MilliAmps = int.Parse(parts[5])/100.0,
                    LeakageCurrentDirection2MilliAmps = int.Parse(parts[6])/100.0,
                };

                // Exactly eight fields ending in "$0*" mean no position, and GpsData stays unset.
                // Anything else must be a full GGA sentence starting at field 7 and reaching at
                // least field 19.
                if (parts[7] != "$0*" || parts.Length > 8)
                {
                    if (parts.Length < 20)
                        DeviceConnectException.LogAndThrow($"Unexpected number of fields in the received line: {line}", _log);

                    if (parts[7] != "$GNGGA")
                        DeviceConnectException.LogAndThrow($"Unexpected value at column 9 of line: {line}", _log);

                    // Fields 17 and 19 are the GGA unit fields for altitude and geoidal
                    // separation, and only metres are accepted.
                    if (parts[17] != "M")
                        DeviceConnectException.LogAndThrow($"Unexpected value at column 19 of line: {line}", _log);

                    if (parts[19] != "M")
                        DeviceConnectException.LogAndThrow($"Unexpected value at column 21 of line: {line}", _log);

                    // For example, time "123519.00" gives 12:35:19, latitude "4807.038" gives Deg
                    // 48 and Min 7.038, and longitude "01131.000" gives Deg 11 and Min 31.000.
                    // Direction letters must match enum member names, and quality is cast from its
                    // integer.
                    det.GpsData = new GpsData
                    {
                        UtcTime = TimeSpan.ParseExact(parts[8], @"hhmmss\.ff", CultureInfo.InvariantCulture),

                        Latitude = new GpsCoordinate
                        {
                            Deg = byte.Parse(parts[9].Substring(0, 2)),
                            Min = double.Parse(parts[9].Substring(2), CultureInfo.InvariantCulture),
                        },
                        LatitudeDirection = (Enum.LatitudeDirection)System.Enum.Parse(typeof(Enum.LatitudeDirection), parts[10]),

                        Longitude = new GpsCoordinate
                        {
                            Deg = byte.Parse(parts[11].Substring(0, 3)),
                            Min = double.Parse(parts[11].Substring(3), CultureInfo.InvariantCulture),
                        },
                        LongitudeDirection = (Enum.LongitudeDirection)System.Enum.Parse(typeof(Enum.LongitudeDirection), parts[12]),

                        GpsQuality = (Enum.GpsQuality)int.Parse(parts[13]),

                        NumberOfSatellitesUsed = byte.Parse(parts[14]),
                        HDOP = double.Parse(parts[15], CultureInfo.InvariantCulture),
                        Altitude = double.Parse(parts[16], CultureInfo.InvariantCulture),
                        GeoidalSeparation = double.Parse(parts[18], CultureInfo.InvariantCulture),
                    };
                }

                _dets.Add(det);
            }
            else
                DeviceConnectException.LogAndThrow($"Unsupported protocol: {_header.Protocol}", _log);
        }
    }
}
