/*
 * Runs blasting-machine and logger transfers over a FileChannel whose input file holds the
 * device's lines, one test directory per test. Receiving goes through header lines, then a count,
 * then comma-separated detonator lines, which are checked for protocol, field count and count
 * match. Sending timings writes one file to the output directory.
 */
using DALDARA.DeviceConnect;
using DALDARA.DeviceConnect.Enum;
using DALDARA.DeviceConnect.Model;
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace DALDARA.DeviceConnect.Tests
{
    public class DetonatorTransferTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own directory,
        /// which Dispose deletes with its contents.
        /// </summary>
        readonly string _directory = Path.Combine(Path.GetTempPath(), "DeviceConnectTests_" + Guid.NewGuid().ToString("N"));

        public DetonatorTransferTests()
        {
            Directory.CreateDirectory(_directory);
        }

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        FileChannelSettings Settings(params string[] lines)
        {
            var inputFile = Path.Combine(_directory, "InputFile.txt");
            // Lines are joined with CRLF, and the last one also ends in CRLF.
            File.WriteAllText(inputFile, string.Join("\r\n", lines) + "\r\n");
            // A zero line processing time means the channel does not pause between lines.
            return new FileChannelSettings { InputFile = inputFile, OutputDirectory = Path.Combine(_directory, "out"), LineProcessingTime = TimeSpan.Zero };
        }

        [Fact]
        public void BlastingMachineFoundOnFileChannelReceivesBm3Detonators()
        {
            var discoverer = new DeviceDiscoverer<BlastingMachine, BlastingMachineDetector, FileChannel>(
                Settings("BM3", "BM3-00421", "2", "12.6", "0:45", "2", "0A1B2C3D4E5F,64,0,0,1", "0A1B2C3D4E60,12C,1,8,2"));
            BlastingMachine bm;
            // GetDevice gives null until the discoverer has found the machine on the channel.
            while ((bm = discoverer.GetDevice()) == null)
                Thread.Sleep(100);

            var progress = 0;
            // The callback gets each detonator's zero-based index, so with two detonators progress
            // ends at 2.
            var data = bm.ReceiveDetonators(CancellationToken.None, p => progress = p.Index + 1);

            Assert.Equal(BlastingMachineProtocol.BM3, data.Header.Protocol);
            Assert.Equal(12.6, data.Header.BatteryHourVoltage);
            Assert.Equal(2, progress);
            var det = data.Detonators[1];
            Assert.Equal(new object[] { "0A1B2C3D4E60", 300, 1, 2, true }, new object[] { det.SerialNumber, det.DelayMs, det.DetonatorNumber, det.BranchNumber, det.IsDeleted });
        }

        [Fact]
        public void LoggerReceivesLg4DetonatorsWithLeakageAndGps()
        {
            var logger = new Logger(new FileChannel(Settings("LG4", "LG4-01077", "1:20", "2",
                "0A1B2C3D4E5F,64,0,0,1,250,245,$0*",
                "0A1B2C3D4E60,C8,1,0,1,248,251,$GNGGA,123519.00,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47")), null);

            var data = logger.ReceiveDetonators(CancellationToken.None);

            Assert.Equal(LoggerProtocol.LG4, data.Header.Protocol);
            // LG4 has a battery charge time as its third line and no voltage line.
            Assert.Equal("1:20", data.Header.BatteryChargeTime);
            Assert.Equal(2.5, data.Detonators[0].LeakageCurrentDirection1MilliAmps);
            Assert.Null(data.Detonators[0].GpsData);
            var gps = data.Detonators[1].GpsData;
            Assert.Equal(new TimeSpan(12, 35, 19), gps.UtcTime);
            Assert.Equal(new object[] { (byte)48, 7.038, LatitudeDirection.N, (byte)11, 31.0, LongitudeDirection.E, GpsQuality.Fix2D, 46.9 },
                         new object[] { gps.Latitude.Deg, gps.Latitude.Min, gps.LatitudeDirection, gps.Longitude.Deg, gps.Longitude.Min, gps.LongitudeDirection, gps.GpsQuality, gps.GeoidalSeparation });
        }

        [Theory]
        [InlineData("LG3", "LG3-1", "1:20", "2", "0A1B2C3D4E5F,64,0,0,1")]          // count mismatch
        [InlineData("LG2", "LG2-1", "1", "0A1B2C3D4E5F,64,0,0")]                    // short detonator line
        [InlineData("LG4", "LG4-1", "1:20", "1", "0A1B2C3D4E5F,64,0,0,1,250,245")]  // LG4 line without GPS field
        [InlineData("LG5", "LG5-1", "1")]                                           // unknown protocol
        public void LoggerRejectsMalformedTransfer(params string[] lines)
        {
            // Each case writes its own input file, and every one ends in DeviceConnectException
            // while receiving.
            var logger = new Logger(new FileChannel(Settings(lines)), null);

            Assert.Throws<DeviceConnectException>(() => logger.ReceiveDetonators(CancellationToken.None));
        }

        [Fact]
        public void BlastingMachineRejectsShortBm2Line()
        {
            // The BM2 line has three fields, too few, so receiving throws.
            var bm = new BlastingMachine(new FileChannel(Settings("BM2", "BM2-1", "1", "12.0", "0:10", "1", "0A1B2C3D4E5F,0,0")), null);

            Assert.Throws<DeviceConnectException>(() => bm.ReceiveDetonators(CancellationToken.None));
        }

        [Fact]
        public void FlagOtherThanLiveOrDeletedIsRejected()
        {
            var bm = new BlastingMachine(new FileChannel(Settings("BM2", "BM2-1", "1", "12.0", "0:10", "1", "0A1B2C3D4E5F,0,4,0")), null);

            // Flag 4 passes receiving; the range is only checked when IsDeleted is read.
            var det = bm.ReceiveDetonators(CancellationToken.None).Detonators[0];

            Assert.Throws<ArgumentOutOfRangeException>(() => det.IsDeleted);
        }

        [Fact]
        public void LoggerSendTimingsWritesOneLinePerTiming()
        {
            // With no lines, the input file holds a single CRLF.
            var settings = Settings();
            var logger = new Logger(new FileChannel(settings), null);

            logger.SendTimings(new[] { new LoggerSentTiming { HoleNumber = 1, BranchNumber = 0, DetonatorNumber = 3, DelayMs = 25 }, new LoggerSentTiming { HoleNumber = 2, BranchNumber = 1, DetonatorNumber = 4, DelayMs = 1200 } }, CancellationToken.None);

            var output = Directory.GetFiles(settings.OutputDirectory);
            // Exactly one output file is written, with hole, branch, detonator and delay in
            // decimal, one CRLF-ended line per timing.
            Assert.Equal("1,0,3,25\r\n2,1,4,1200\r\n", File.ReadAllText(Assert.Single(output)));
        }
    }
}
