using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DALDARA.EBR.EntityModel;
using DALDARA.EBR.Presentation;
using DALDARA.EBR.Presentation.Printing;
using DALDARA.EBR.ViewModel;
using paradigm.Logger;

namespace logger.zennevia
{
    /// <summary>
    /// The provider's writer for the host's current blast: checks the blast's branches, receives
    /// the detonators from the logger or the blasting machine, and shows the reports of what was
    /// received against the blast. Each step sets the provider's State.
    /// </summary>
    public class LoggerWriter : ILoggerWriter
    {
        private readonly LoggerWriterProvider _provider;

        internal LoggerWriter(LoggerWriterProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// What stopped the last Write at the check; empty when the blast passed.
        /// </summary>
        public string[] Errors { get; private set; } = new string[0];

        public void Write()
        {
            if (!Validate())
            {
                ShowErrors();
                return;
            }

            var loggerDets = new List<srEDetLogger>();
            var bmDets = new List<srEDetBM>();
            _provider.State = LoggerWriterState.Transferring;
            if (!Transfer(loggerDets, bmDets))
            {
                _provider.State = LoggerWriterState.Cancelled;
                return;
            }

            var printVm = GetPrintVM(loggerDets, bmDets);
            _provider.State = LoggerWriterState.Transferred;
            ShowReports(printVm);
        }

        /// <summary>
        /// Runs BlastValidator over the blast's branches; any message stops the write, with the
        /// state Invalid.
        /// </summary>
        internal bool Validate()
        {
            Errors = BlastValidator.GetErrors(_provider.Blast.Branches).ToArray();
            if (Errors.Any())
                _provider.State = LoggerWriterState.Invalid;
            return !Errors.Any();
        }

        /// <summary>
        /// The blast's detonators in branch, hole and detonator order, numbered from 1 over the
        /// whole blast, with the received records that DetInfo looks serial numbers up in.
        /// </summary>
        internal PrintVM GetPrintVM(List<srEDetLogger> loggerDets, List<srEDetBM> bmDets)
        {
            var ls = loggerDets.ToArray();
            var bms = bmDets.ToArray();
            var dets = new List<DetInfo>();
            var holeIndex = 0;
            var branches = _provider.Blast.Branches;
            for (var b = 0; b < branches.Length; b++)
                foreach (var hole in branches[b].Holes)
                {
                    foreach (var det in hole.Detonators)
                        dets.Add(new DetInfo(ls, bms)
                        {
                            BranchNumber = b + 1,
                            BranchName = branches[b].Id,
                            HoleIndex = holeIndex,
                            HoleNum = hole.Id,
                            DetNumber = dets.Count + 1,
                            DetName = det.Id,
                            Delay = det.DetonationTimeInMs
                        });
                    holeIndex++;
                }

            return new PrintVM { BlastName = _provider.Blast.Name, ElectronicDetonators = dets.ToArray(), srEDetLoggers = ls, srEDetBMs = bms };
        }

        private void ShowErrors()
        {
            MessageBox.Show(string.Join(Environment.NewLine, Errors), _provider.DisplayName, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// The dialog's view model fills the two lists from the device; false when the dialog
        /// closed without a transfer.
        /// </summary>
        private static bool Transfer(List<srEDetLogger> loggerDets, List<srEDetBM> bmDets)
        {
            using (var vm = new TransferDataFromLoggerDialogViewModel(loggerDets, bmDets))
            {
                // The dialog hands the view model its Dispatcher when the DataContext is set,
                // which the state changes of Initialize need.
                var dialog = new TransferDataFromLoggerDialog { DataContext = vm };
                vm.Initialize();
                dialog.ShowDialog();
                return vm.IsSuccess;
            }
        }

        /// <summary>
        /// Leakage currents and GPS positions come only from the logger, so their reports follow
        /// only a logger transfer.
        /// </summary>
        private static void ShowReports(PrintVM printVm)
        {
            PrintHelper.PrintPreviewEStarValidationReport(printVm, true, true);
            PrintHelper.PrintPreviewEStarReport(printVm);
            if (printVm.srEDetLoggers.Any())
            {
                PrintHelper.PrintPreviewEStarLeakageReport(printVm);
                PrintHelper.PrintPreviewEStarLocationReport(printVm);
            }
        }
    }
}
