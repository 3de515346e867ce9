/*
 * Builds report rows the way the paginator does, for a detonator the logger has and for one it
 * lacks. It then checks which rows the report view model lists as discrepancies and in what order
 * its details page shows them. It also checks that a row whose blasting-machine record is marked
 * deleted is not valid.
 */
using System.Linq;
using DALDARA.EBR.EntityModel;
using DALDARA.EBR.ViewModel;
using logger.zennevia;
using Xunit;

namespace DALDARA.EBR.Tests
{
    /// <summary>
    /// The rows are merged by EStarValidationReportPaginator.GetReportItems, a DocumentPaginator
    /// that Mono cannot load; the rows here are the ones it makes for a detonator the logger has
    /// and for one it lacks.
    /// </summary>
    public class EStarValidationReportViewModelTests
    {
        /// <summary>
        /// A detonator the logger lacks gets a row made from its blasting-machine record alone. One
        /// it has starts from a snapshot of the logger record, with the blasting-machine fields
        /// copied in afterwards. The design fields are set in both cases.
        /// </summary>
        static EStarValidationReportItemViewModel Row(srEDetLogger logged, srEDetBM onBench, DetInfo designed)
        {
            var row = logged != null ? new EStarValidationReportItemViewModel(new DetonatorSnapshot(logged)) : new EStarValidationReportItemViewModel(onBench);
            if (logged != null)
            {
                row.DetonatorNumberFromBlastingMachine = onBench.DetNum;
                row.SerialNumberFromBlastingMachine = onBench.SerialNumber;
                row.IsDeletedFromBlastingMachine = onBench.IsDeleted;
                row.BranchNumberFromBlastingMachine = onBench.BranchNum;
                row.DelayFromBlastingMachine = onBench.Delay;
            }
            row.DetonatorNumberFromApplication = designed.DetNumber;
            row.BranchNumberFromApplication = designed.BranchNumber;
            row.DelayFromApplication = designed.Delay;
            return row;
        }

        [Fact]
        public void DetonatorMissingFromLoggerIsADiscrepancy()
        {
            var loggers = new[] { new srEDetLogger { DetNum = 1, SerialNumber = "A1", Delay = 25, BranchNum = 1, FlagReg = 0 } };
            var bms = new[]
            {
                new srEDetBM { DetNum = 1, SerialNumber = "A1", Delay = 25, BranchNum = 1, FlagReg = 0 },
                new srEDetBM { DetNum = 2, SerialNumber = "A2", Delay = 50, BranchNum = 1, FlagReg = 0 }
            };
            var design = new[] { new DetInfo(loggers, bms) { DetNumber = 1, BranchNumber = 1, Delay = 25 }, new DetInfo(loggers, bms) { DetNumber = 2, BranchNumber = 1, Delay = 50 } };

            // Detonator 2 is passed before detonator 1, and the second list is empty.
            var report = new EStarValidationReportViewModel(new[] { Row(null, bms[1], design[1]), Row(loggers[0], bms[0], design[0]) }, new EStarValidationReportItemViewModel[0]);

            // Only the row without a logger record is a discrepancy, so its logger detonator
            // number is null while the blasting machine and the design both give 2.
            var discrepancy = Assert.Single(report.Discrepancies);
            Assert.Equal(new object[] { null, 2, "A2", 2 }, new object[] { discrepancy.DetonatorNumberFromLogger, discrepancy.DetonatorNumberFromBlastingMachine, discrepancy.SerialNumberFromBlastingMachineStr, discrepancy.DetonatorNumberFromApplication });
            // The details page (page 0, size 10) orders rows by SortExpression, here 1 then 2,
            // even though they were passed in reverse.
            Assert.Equal(new[] { 1, 2 }, report.GetDetailsPageVM(0, 10).Items.Select(i => i.SortExpression));
        }

        [Fact]
        public void DeletedOnBenchButNotInLoggerIsADiscrepancy()
        {
            var logged = new srEDetLogger { DetNum = 3, SerialNumber = "A3", Delay = 75, BranchNum = 2, FlagReg = 0 };
            // FlagReg 8 on the blasting-machine record counts as deleted, as flag 8 gives
            // IsDeleted in the transfer tests; the logger record carries 0.
            var onBench = new srEDetBM { DetNum = 3, SerialNumber = "A3", Delay = 75, BranchNum = 2, FlagReg = 8 };
            var row = Row(logged, onBench, new DetInfo(new[] { logged }, new[] { onBench }) { DetNumber = 3, BranchNumber = 2, Delay = 75 });

            // Number, serial, branch and delay all agree, yet the row is invalid because only one
            // side is deleted, and its serial text gains " (D)".
            Assert.False(row.IsValid);
            Assert.Equal("A3 (D)", row.SerialNumberFromBlastingMachineStr);
        }
    }
}
