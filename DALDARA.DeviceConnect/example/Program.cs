/*
 * Finds a blasting machine through a file channel, reads and prints its detonators and disposes
 * it. It then does the same with a logger, sends the machine's detonators to the logger as
 * numbered timings, and reports the newest .txt file in the channel's output directory. Devices
 * are found by polling their discoverers, and every receive and send uses CancellationToken.None,
 * so each step blocks until it ends. Any exception leaves Main unhandled, and 0 is returned only
 * after the whole sequence has run.
 */
using DALDARA.DeviceConnect.Model;
using DALDARA.DeviceConnect.Utils;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace DALDARA.DeviceConnect.Example
{
    /// <summary>
    /// Runs the library's jobs through its file channel: receives the detonators of a blasting
    /// machine (BM3) and of a logger (LG4) from the input files given, prints them, then sends the
    /// blasting machine's timings to a logger, whose lines land in the channel's output directory.
    /// Usage: DALDARA.DeviceConnect.Example.exe [BM3 input file] [LG4 input file]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            var here = AppDomain.CurrentDomain.BaseDirectory;
            // GetFullPath resolves a relative argument against the current directory, whereas the
            // default files are looked for next to the executable.
            var bmFile = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(here, "BM3.txt"));
            var loggerFile = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(here, "LG4.txt"));

            var bm = FindDevice(new DeviceDiscoverer<BlastingMachine, BlastingMachineDetector, FileChannel>(Settings(bmFile)));
            Console.WriteLine($"Blasting machine found on {bm.Channel.Name}, reading {bmFile}");
            var bmData = bm.ReceiveDetonators(CancellationToken.None);
            bm.Dispose();
            Console.WriteLine($"{bmData.Header.Protocol} {bmData.Header.DeviceSerialNumber}: charges {bmData.Header.NumberOfCharges}, battery {bmData.Header.BatteryHourVoltage} V, charge time {bmData.Header.BatteryChargeTime}, {bmData.Header.NumberOfDetonators} detonators");
            foreach (var det in bmData.Detonators)
                Console.WriteLine($"  {det.SerialNumber} det {det.DetonatorNumber} branch {det.BranchNumber} delay {det.DelayMs} ms{(det.IsDeleted ? " deleted" : "")}");

            var logger = FindDevice(new DeviceDiscoverer<Logger, LoggerDetector, FileChannel>(Settings(loggerFile)));
            Console.WriteLine($"Logger found on {logger.Channel.Name}, reading {loggerFile}");
            var loggerData = logger.ReceiveDetonators(CancellationToken.None);
            Console.WriteLine($"{loggerData.Header.Protocol} {loggerData.Header.DeviceSerialNumber}: charge time {loggerData.Header.BatteryChargeTime}, {loggerData.Header.NumberOfDetonators} detonators");
            foreach (var det in loggerData.Detonators)
            {
                Console.WriteLine($"  {det.SerialNumber} det {det.DetonatorNumber} branch {det.BranchNumber} delay {det.DelayMs} ms, leakage {det.LeakageCurrentDirection1MilliAmps}/{det.LeakageCurrentDirection2MilliAmps} mA{(det.IsDeleted ? " deleted" : "")}");
                // GPS data is optional for each detonator, and only the detonators that carry it
                // get the second line.
                if (det.GpsData != null)
                    Console.WriteLine($"    GPS {det.GpsData.UtcTime} UTC {det.GpsData.Latitude.Deg}°{det.GpsData.Latitude.Min}'{det.GpsData.LatitudeDirection} {det.GpsData.Longitude.Deg}°{det.GpsData.Longitude.Min}'{det.GpsData.LongitudeDirection} {det.GpsData.GpsQuality.ToDisplayString()} {det.GpsData.NumberOfSatellitesUsed} satellites, altitude {det.GpsData.Altitude} m");
            }

            // Hole numbers follow the order of the machine's detonators starting at 1, so three
            // detonators become holes 1, 2 and 3. A missing delay is sent as 0 ms.
            var timings = bmData.Detonators.Select((det, i) => new LoggerSentTiming { HoleNumber = i + 1, BranchNumber = det.BranchNumber, DetonatorNumber = det.DetonatorNumber, DelayMs = det.DelayMs ?? 0 }).ToList();
            // P0 multiplies the progress value by 100 and prints it with no decimals, so 0.5 shows
            // as 50 %, with spacing set by the current culture.
            logger.SendTimings(timings, CancellationToken.None, p => Console.WriteLine($"  sent {p.Data} ({p.Progress:P0})"));
            logger.Dispose();

            var outputDirectory = FileChannelSettings.Default.OutputDirectory;
            // Takes the most recently written .txt file as the logger's output. GetFiles throws if
            // the directory does not exist, and Last throws InvalidOperationException when the
            // directory holds no .txt file.
            var sent = new DirectoryInfo(outputDirectory).GetFiles("*.txt").OrderBy(x => x.LastWriteTimeUtc).Last();
            Console.WriteLine($"{timings.Count} timings sent to the logger, written to {sent.FullName}");
            return 0;
        }

        /// <summary>
        /// Only InputFile is changed; every other setting keeps the value that
        /// FileChannelSettings.Default provides.
        /// </summary>
        static FileChannelSettings Settings(string inputFile)
        {
            var settings = FileChannelSettings.Default;
            settings.InputFile = inputFile;
            return settings;
        }

        /// <summary>
        /// The file channel's discoverer reports its channel two seconds after it is created.
        /// </summary>
        static TDevice FindDevice<TDevice>(IDeviceDiscoverer<TDevice> discoverer) where TDevice : Device
        {
            TDevice device;
            // Polls every 250 ms with no time limit, so a device that never appears keeps Main
            // here forever. With the two-second delay noted above, about eight polls return null
            // before a device is returned.
            while ((device = discoverer.GetDevice()) == null)
                Thread.Sleep(250);
            return device;
        }
    }
}
