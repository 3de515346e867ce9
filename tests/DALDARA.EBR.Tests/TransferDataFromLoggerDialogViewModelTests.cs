/*
 * Checks the view model's parsing of received detonators without its WPF timer flow. Each test
 * writes a device script to a text file and waits for DeviceDiscoverer to detect a Logger or
 * BlastingMachine over a FileChannel reading that file. It then receives the detonator data and
 * hands it by reflection to the view model's private parse method. The lists given to the view
 * model's constructor are then checked for the parsed records. Every test has its own temporary
 * folder, which Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using DALDARA.DeviceConnect;
using DALDARA.DeviceConnect.Model;
using DALDARA.EBR.EntityModel;
using DALDARA.EBR.ViewModel;
using Xunit;

namespace DALDARA.EBR.Tests
{
    /// <summary>
    /// The view model's state setters call WPF's CommandManager (PresentationCore), which Mono
    /// lacks, so its timer-driven flow cannot run here. These tests receive through DALDARA.DeviceConnect's file
    /// channel as the flow does and hand the data to the view model's own parsing step.
    /// </summary>
    public class TransferDataFromLoggerDialogViewModelTests : IDisposable
    {
        /// <summary>
        /// The GUID in the folder name keeps runs from sharing files.
        /// </summary>
        readonly string _directory = Path.Combine(Path.GetTempPath(), "EbrTransferTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each list starts with one placeholder record; a count of 2 afterwards shows the parse
        /// replaced the contents rather than adding to them.
        /// </summary>
        readonly List<srEDetLogger> _loggerDets = new List<srEDetLogger> { new srEDetLogger() };
        readonly List<srEDetBM> _bmDets = new List<srEDetBM> { new srEDetBM() };

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        /// <summary>
        /// The script file is named after the device type and holds the given lines joined by CRLF,
        /// with a final CRLF. A LineProcessingTime of zero means the channel adds no delay between
        /// lines.
        /// </summary>
        TDevice Discover<TDevice, TDetector>(params string[] lines) where TDevice : Device where TDetector : DeviceDetector<TDevice>, new()
        {
            Directory.CreateDirectory(_directory);
            var inputFile = Path.Combine(_directory, typeof(TDevice).Name + ".txt");
            File.WriteAllText(inputFile, string.Join("\r\n", lines) + "\r\n");
            var discoverer = new DeviceDiscoverer<TDevice, TDetector, FileChannel>(
                new FileChannelSettings { InputFile = inputFile, OutputDirectory = Path.Combine(_directory, "out"), LineProcessingTime = TimeSpan.Zero });
            TDevice device;
            // The file channel is reported two seconds after its discoverer is made.
            while ((device = discoverer.GetDevice()) == null)
                Thread.Sleep(100);
            return device;
        }

        void Parse(string method, object data)
        {
            // A new view model is made for each parse, over the test's shared lists.
            var vm = new TransferDataFromLoggerDialogViewModel(_loggerDets, _bmDets);
            typeof(TransferDataFromLoggerDialogViewModel).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, new[] { data });
        }

        [Fact]
        public void LoggerDetonatorsReplaceTheCallersList()
        {
            // Delays are hex (64 = 100, C8 = 200), and a flag of 8 marks the detonator deleted.
            // Leakage values 250 and 245 become 2.5 and 2.45, and the NMEA GGA sentence supplies
            // the second detonator's position.
            var logger = Discover<Logger, LoggerDetector>("LG4", "LG4-01077", "1:20", "2",
                "0A1B2C3D4E5F,64,0,0,1,250,245,$0*",
                "0A1B2C3D4E60,C8,1,8,1,248,251,$GNGGA,123519.00,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47");
            var data = logger.ReceiveDetonators(CancellationToken.None);
            logger.Dispose();

            Parse("ParseLoggerData", data);

            Assert.Equal(2, _loggerDets.Count);
            var first = _loggerDets[0];
            Assert.Equal(new object[] { "0A1B2C3D4E5F", 100, 0, 1, false, 2.5m, 2.45m, null },
                         new object[] { first.SerialNumber, first.Delay, first.DetNum, first.BranchNum, first.IsDeleted, first.LeakageCurrentDir1, first.LeakageCurrentDir2, first.Latitude });
            var second = _loggerDets[1];
            Assert.True(second.IsDeleted);
            // GGA gives 4807.038 as degrees and minutes, so 48°7.038'N; 01131.000 gives 11°31'E.
            // The satellite count 08 becomes byte 8, and 46.9 is the geoidal separation field.
            Assert.Equal(new object[] { "48°7.038'N", "11°31'E", (byte)8, 46.9m },
                         new object[] { second.Latitude, second.Longitude, second.NumberOfSatellites, second.GeoidalSeparation });
        }

        [Fact]
        public void BlastingMachineDetonatorsReplaceTheCallersList()
        {
            // In "0A1B2C3D4E60,12C,1,8,2" the delay is hex 12C = 300, the detonator number is 1,
            // flag 8 marks it deleted, and the branch is 2.
            var bm = Discover<BlastingMachine, BlastingMachineDetector>("BM3", "BM3-00421", "2", "12.6", "0:45", "2",
                "0A1B2C3D4E5F,64,0,0,1", "0A1B2C3D4E60,12C,1,8,2");
            var data = bm.ReceiveDetonators(CancellationToken.None);
            bm.Dispose();

            Parse("ParseBMData", data);

            Assert.Equal(2, _bmDets.Count);
            var second = _bmDets[1];
            Assert.Equal(new object[] { "0A1B2C3D4E60", 300, 1, 2, true },
                         new object[] { second.SerialNumber, second.Delay, second.DetNum, second.BranchNum, second.IsDeleted });
        }
    }
}
