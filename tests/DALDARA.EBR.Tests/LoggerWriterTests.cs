/*
 * Drives LoggerWriterProvider with an in-memory blast. BlastModified builds the provider's writer
 * from the blast. Validate runs the blast validator and raises StateChanged, and GetPrintVM pairs
 * the blast's detonators with records received from the logger and the blasting machine.
 */
using System.Collections.Generic;
using System.Linq;
using DALDARA.EBR.EntityModel;
using logger.zennevia;
using paradigm.Logger;
using Xunit;
using Branch = DALDARA.EBR.Tests.BlastValidatorTests.Branch;
using Detonator = DALDARA.EBR.Tests.BlastValidatorTests.Detonator;
using Hole = DALDARA.EBR.Tests.BlastValidatorTests.Hole;

namespace DALDARA.EBR.Tests
{
    /// <summary>
    /// The provider's writer, stopped before its WPF steps (the message box, the transfer dialog
    /// and the previews), which Mono cannot show.
    /// </summary>
    public class LoggerWriterTests
    {
        /// <summary>
        /// A minimal blast holding only a name and its branches.
        /// </summary>
        class Blast : IBlast
        {
            public string Name { get; set; }
            public IDetonatorBranch[] Branches { get; set; }
        }

        /// <summary>
        /// Gives one hole with one detonator per delay, named "H1-1", "H1-2" and so on.
        /// </summary>
        static Hole HoleOf(string id, params int[] delays)
        {
            return new Hole { Id = id, Detonators = delays.Select((d, i) => new Detonator { Id = id + "-" + (i + 1), DetonationTimeInMs = d }).ToArray() };
        }

        /// <summary>
        /// The writer exists only after BlastModified has been given a blast, so the provider must
        /// be fed before it is read and cast.
        /// </summary>
        static (LoggerWriterProvider, LoggerWriter) WriterFor(params Branch[] branches)
        {
            var provider = new LoggerWriterProvider();
            provider.BlastModified(new Blast { Name = "Bench 12", Branches = branches });
            return (provider, (LoggerWriter)provider.Writer);
        }

        [Fact]
        public void BlastWithoutDetonatorsStopsWithTheValidatorsMessage()
        {
            var (provider, writer) = WriterFor(new Branch { Id = "B1", Holes = new[] { HoleOf("H1") } });
            var states = new List<LoggerWriterState>();
            // The handler is attached after the blast is set, so it counts only the state change
            // that Validate raises.
            provider.StateChanged += (sender, e) => states.Add(e.State);

            Assert.False(writer.Validate());

            Assert.Equal(new[] { "No detonators to transfer." }, writer.Errors);
            // Exactly one event is raised, and it reports Invalid.
            Assert.Equal(LoggerWriterState.Invalid, Assert.Single(states));
        }

        [Fact]
        public void PrintVMHoldsTheBlastsDetonatorsAndTheReceivedRecords()
        {
            var (provider, writer) = WriterFor(
                new Branch { Id = "B1", Holes = new[] { HoleOf("H1", 25, 50), HoleOf("H2", 75) } },
                new Branch { Id = "B2", Holes = new[] { HoleOf("H3", 100) } });
            // DetNum 2 here and DetNum 4 below match H1-2 and H3-1, the second and fourth
            // detonators in blast order, and their serial numbers appear on those rows.
            var loggerDets = new List<srEDetLogger> { new srEDetLogger { DetNum = 2, SerialNumber = "0A1B2C3D4E5F", Delay = 50, FlagReg = 0, BranchNum = 1 } };
            var bmDets = new List<srEDetBM> { new srEDetBM { DetNum = 4, SerialNumber = "0A1B2C3D4E60", Delay = 100, FlagReg = 0, BranchNum = 2 } };

            Assert.True(writer.Validate());
            var vm = writer.GetPrintVM(loggerDets, bmDets);

            Assert.Equal("Bench 12", vm.BlastName);
            // Detonator numbers run 1 to 4 across both branches, and hole indexes 0, 0, 1, 2 also
            // continue across branches. Rows with no matching record end in an empty serial, which
            // leaves the trailing space.
            Assert.Equal(new[] { "1 B1 H1 0 1 H1-1 25 ", "1 B1 H1 0 2 H1-2 50 0A1B2C3D4E5F", "1 B1 H2 1 3 H2-1 75 ", "2 B2 H3 2 4 H3-1 100 0A1B2C3D4E60" },
                         vm.ElectronicDetonators.Select(d => $"{d.BranchNumber} {d.BranchName} {d.HoleNum} {d.HoleIndex} {d.DetNumber} {d.DetName} {d.Delay} {d.SerialNumber}"));
            // The print model carries both received lists through with the same elements.
            Assert.Equal(loggerDets, vm.srEDetLoggers);
            Assert.Equal(bmDets, vm.srEDetBMs);
        }
    }
}
