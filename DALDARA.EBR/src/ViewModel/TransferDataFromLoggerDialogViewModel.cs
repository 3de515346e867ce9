/*
 * A WPF dialog view model that copies detonator records from a serial-connected logger or blasting
 * machine into the two lists passed to its constructor. Choosing a device moves the state from
 * SelectingDeviceType to DetectingComPort and starts a one-second timer that polls the matching
 * discoverer. Once a device is found, a background task receives the records, and a per-record
 * callback advances the state and the progress counters. Watchdog timers raise
 * DataTransferWaitTimeout, which enables Retry. Dispatcher must be set and Initialize called
 * before Device is assigned, because setters invoke on the dispatcher and the background task
 * reads the cancellation source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using DALDARA.DeviceConnect;
using DALDARA.DeviceConnect.Model;
using DALDARA.DeviceConnect.Utils;
using DALDARA.EBR.EntityModel;
using DALDARA.EBR.Localization.Static;
using logger.zennevia;
using logger.zennevia.wpf;
using Extensions = logger.zennevia.Extensions;

namespace DALDARA.EBR.ViewModel
{
    public class TransferDataFromLoggerDialogViewModel : ViewModelBase<TransferDataFromLoggerDialogViewModel>, IDisposable
    {
        /// <summary>
        /// Caller-owned result lists: the parse methods clear and refill them in place, so the
        /// caller reads the imported records from its own references after the dialog closes with
        /// IsSuccess true.
        /// </summary>
        private List<srEDetLogger> loggerDets;
        private List<srEDetBM> bmDets;

        public Dispatcher Dispatcher { get; set; }

        /// <summary>
        /// comPortDetectionTimer calls CheckPort every second while detecting;
        /// dataTransferDetectionTimer is a one-shot watchdog that only sets DataTransferWaitTimeout
        /// when it fires.
        /// </summary>
        private Timer comPortDetectionTimer, dataTransferDetectionTimer;
        /// <summary>
        /// Set while BgTask runs; Shutdown spins on it, so it must be cleared before BgTask
        /// marshals CloseDialog to the dispatcher.
        /// </summary>
        private bool isBackgroundTaskRunning;
        private bool disposed;
        /// <summary>
        /// Set by Shutdown so that a BgTask ending because of cancellation neither parses data nor
        /// reports an error.
        /// </summary>
        private bool isClosed;
        private Logger logger;                        
        private BlastingMachine bm;                        
        private CancellationTokenSource cts;
        /// <summary>
        /// Taken with TryEnter, so a timer tick that overlaps a slower previous tick is skipped
        /// instead of queued.
        /// </summary>
        private readonly object portCheckLock = new object();

        public TransferDataFromLoggerDialogViewModel(List<srEDetLogger> loggerDets, List<srEDetBM> bmDets)
        {
            this.loggerDets = loggerDets;
            this.bmDets = bmDets;
        }

        public bool IsSuccess { get; set; } = false;

        private TransferState transferState;
        public TransferState TransferState
        {
            get { return transferState; }
            // Raises change notifications for every state-derived flag and CanRetry. It then
            // requeries commands through the Dispatcher, because this setter runs on timer and
            // background threads.
            set
            {
                if (transferState == value) return;
                transferState = value;
                NotifyPropertyChanged(p => p.TransferState);
                NotifyPropertyChanged(_ => _.IsSelectingDeviceType);
                NotifyPropertyChanged(_ => _.IsDetectingComPort);
                NotifyPropertyChanged(_ => _.IsWaitingForUserToInitiateDataTransfer);
                NotifyPropertyChanged(_ => _.IsReceivingHeader);
                NotifyPropertyChanged(_ => _.IsReceivingDetonators);
                NotifyPropertyChanged(_ => _.IsProcessingReceivedDetonators);
                NotifyPropertyChanged(_ => _.IsError);
                NotifyPropertyChanged(_ => _.IsSpinner);
                NotifyPropertyChanged(_ => _.CanRetry);
                Dispatcher.Invoke(CommandManager.InvalidateRequerySuggested);
            }
        }

        public bool IsSelectingDeviceType
        {
            get { return TransferState == TransferState.SelectingDeviceType; }
        }

        public bool IsDetectingComPort
        {
            get { return TransferState == TransferState.DetectingComPort; }
        }

        public bool IsWaitingForUserToInitiateDataTransfer
        {
            get { return TransferState == TransferState.WaitingForUserToInitiateDataTransfer; }
        }

        public bool IsReceivingHeader
        {
            get { return TransferState == TransferState.ReceivingHeader; }
        }

        public bool IsReceivingDetonators
        {
            get { return TransferState == TransferState.ReceivingDetonators; }
        }

        public bool IsProcessingReceivedDetonators
        {
            get { return TransferState == TransferState.ProcessingReceivedDetonators; }
        }

        public bool IsError
        {
            get { return TransferState == TransferState.Error; }
        }

        public bool IsSpinner
        {
            get { return TransferState == TransferState.Spinner; }
        }

        public bool IsDeviceLogger
        {
            get { return Device == DeviceType.Logger; }
            // Only a true value acts, so a radio button being unchecked never clears Device; the
            // other button's true value switches it.
            set { if (value) Device = DeviceType.Logger; }
        }

        public bool IsDeviceBlastingMachine
        {
            get { return Device == DeviceType.BlastingMachine; }
            set { if (value) Device = DeviceType.BlastingMachine; }
        }

        /// <summary>
        /// Both discoverers live as long as the view model and are reused after each Retry.
        /// </summary>
        private readonly IDeviceDiscoverer<Logger> _loggerDiscoverer = new DeviceDiscoverer<Logger, LoggerDetector, SerialPortChannel>(SerialPortSettings.ReceiveDefault);
        private readonly IDeviceDiscoverer<BlastingMachine> _bmDiscoverer = new DeviceDiscoverer<BlastingMachine, BlastingMachineDetector, SerialPortChannel>(SerialPortSettings.ReceiveDefault);

        private string _headerMessage;
        public string HeaderMessage
        {
            get { return _headerMessage; }
            set
            {
                _headerMessage = value;
                NotifyPropertyChanged(p => p.HeaderMessage);
            }
        }

        private string _generalMessage;
        public string GeneralMessage
        {
            get { return _generalMessage; }
            set
            {
                _generalMessage = value;
                NotifyPropertyChanged(p => p.GeneralMessage);
            }
        }

        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                NotifyPropertyChanged(p => p.ErrorMessage);
            }
        }

        private DeviceType? _device;
        public DeviceType? Device
        {
            get { return _device; }
            set
            {
                // Starting detection is tied to this setter: a value set while in
                // SelectingDeviceType starts polling. Setting null, as Initialize does, only
                // clears the selection.
                if (_device == value) return;
                _device = value;
                NotifyPropertyChanged(p => p.Device);
                NotifyPropertyChanged(x => x.IsDeviceLogger);
                NotifyPropertyChanged(x => x.IsDeviceBlastingMachine);

                if (Device!= null && TransferState == TransferState.SelectingDeviceType)
                {
                    TransferState = TransferState.DetectingComPort;
                    GeneralMessage = $"Connect the {(Device == DeviceType.Logger ? "logger" : "blasting machine")} via USB port.";
                    // A due time of 0 runs the first CheckPort at once on a thread-pool thread,
                    // then every 1000 ms until a device is found or Shutdown disposes the timer.
                    comPortDetectionTimer = new Timer(CheckPort, this, 0, 1000);
                }
            }
        }

        private int? totalDetsToRead;
        public int? TotalDetsToRead
        {
            get { return totalDetsToRead; }
            set
            {
                if (totalDetsToRead == value) return;
                totalDetsToRead = value;
                NotifyPropertyChanged(p => p.TotalDetsToRead);
                NotifyPropertyChanged(_ => _.ImportProgress);
            }
        }

        private int? receivedDetsCount;
        public int? ReceivedDetsCount
        {
            get { return receivedDetsCount; }
            set
            {
                if (receivedDetsCount == value) return;
                receivedDetsCount = value;
                NotifyPropertyChanged(p => p.ReceivedDetsCount);
                NotifyPropertyChanged(_ => _.ImportProgress);
            }
        }

        private bool dataTransferWaitTimeout;
        public bool DataTransferWaitTimeout
        {
            get { return dataTransferWaitTimeout; }
            set
            {
                if (dataTransferWaitTimeout == value) return;
                dataTransferWaitTimeout = value;
                NotifyPropertyChanged(p => p.DataTransferWaitTimeout);
                NotifyPropertyChanged(_ => _.CanRetry);
                Dispatcher.Invoke(CommandManager.InvalidateRequerySuggested);
            }
        }

        private bool _isStartingOver;
        public bool IsStartingOver
        {
            get => _isStartingOver;
            set
            {
                if (_isStartingOver == value) return;
                _isStartingOver = value;
                NotifyPropertyChanged(p => p.IsStartingOver);
            }
        }

        public double? ImportProgress
        {
            get
            {
                // A zero total gives null rather than dividing. A null on either side also gives
                // null through lifted arithmetic. For example, 50 received of 200 gives 0.25.
                if (TotalDetsToRead == 0) return null;

                return (ReceivedDetsCount / (double?)TotalDetsToRead);
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so Error enables Retry on its own. Otherwise the
        /// timeout must have fired while waiting for the user or for the header.
        /// </summary>
        public bool CanRetry => DataTransferWaitTimeout && (TransferState == TransferState.WaitingForUserToInitiateDataTransfer || TransferState == TransferState.ReceivingHeader)
            || TransferState == TransferState.Error;

        public ICommand CancelCommand
        {
            get { return new GenericCommand(execute => CloseDialog()); }
        }

        public ICommand RetryCommand
        {
            get { return new GenericCommand(_ => Retry(), _ => CanRetry); }
        }

        async void Retry()
        {
            // The device is captured before Initialize sets Device to null, so it can be restored
            // afterwards.
            var device = (DeviceType)Device;
            Shutdown();
            // The spinner state is shown during the two-second pause between tearing down and
            // restarting.
            TransferState = TransferState.Spinner;
            await Task.Delay(TimeSpan.FromSeconds(2));
            Initialize();
            // Initialize has put the state back to SelectingDeviceType, so assigning the saved
            // device here restarts port detection through the Device setter.
            Device = device;
            IsStartingOver = true;           
        }

        public void Initialize()
        {
            TransferState = TransferState.SelectingDeviceType;
            Device = null;
            logger = null;
            bm = null;
            // A new cancellation source is needed on every start, because Shutdown cancels,
            // disposes and nulls the previous one.
            cts = new CancellationTokenSource();
            isClosed = false;
            TotalDetsToRead = null;
            ReceivedDetsCount = null;
            HeaderMessage = null;
            GeneralMessage = null;
            DataTransferWaitTimeout = false;
            IsStartingOver = false;
        }

        #region

        private void CheckPort(object state)
        {
            if (!Monitor.TryEnter(portCheckLock)) return;
            try
            {
                // Ticks that arrive after detection has finished return here until the timer is
                // disposed.
                if (TransferState != TransferState.DetectingComPort) return;

                // Only the discoverer for the selected device is queried. A null result leaves
                // detection running for the next tick.
                if (Device == DeviceType.Logger) logger = _loggerDiscoverer.GetDevice();
                if (Device == DeviceType.BlastingMachine) bm = _bmDiscoverer.GetDevice();

                if (logger != null || bm != null)
                {
                    TransferState = TransferState.WaitingForUserToInitiateDataTransfer;
                    comPortDetectionTimer?.Dispose();

                    HeaderMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.Blast.Screens.Layout.Summary.EDets.Import.DeviceDetected, logger?.Channel.Name ?? bm?.Channel.Name);

                    // Each else binds to the inner IsStartingOver test, so the wording is chosen
                    // only for the selected device: "Go back" after a retry, "From" on the first
                    // attempt.
                    if (Device == DeviceType.Logger) if (IsStartingOver) GeneralMessage = "Go back to the logger's menu, then select" + Environment.NewLine + Environment.NewLine + "\"DATA I/O\", then \"DATA TO PC\"" + Environment.NewLine + "- or -" + Environment.NewLine + "\"DATA TRANSFER\", then \"DATA TO PC\"";
                    else GeneralMessage = "From the logger's menu, select" + Environment.NewLine + Environment.NewLine + "\"DATA I/O\", then \"DATA TO PC\"" + Environment.NewLine + "- or -" + Environment.NewLine + "\"DATA TRANSFER\", then \"DATA TO PC\"";

                    if (Device == DeviceType.BlastingMachine) if (IsStartingOver) GeneralMessage = "Go back to BM's menu, then select \"DATA TRANSFER\", then \"DATA TO PC\".";
                        else GeneralMessage = "From BM's menu, select blaster mode \"NORMAL\", then \"DATA TRANSFER\", then \"DATA TO PC\".";

                    // Hands the blocking receive off to BgTask, so this timer callback returns and
                    // releases portCheckLock.
                    RunBackgroundTask(null, BgTask);
                }
                DoEvents();
            }
            finally
            {
                Monitor.Exit(portCheckLock);
            }
        }

        private void BgTask(IDispatcher dispatcher, DoWorkEventArgs e)
        {
            isBackgroundTaskRunning = true;
            try
            {
                // Gives the user ten seconds to start the transfer on the device before Retry
                // becomes available. OnRecordReceived replaces this timer once data arrives.
                dataTransferDetectionTimer = new Timer(_ => DataTransferWaitTimeout = true, this, TimeSpan.FromSeconds(10), Timeout.InfiniteTimeSpan);
                // Only the selected device is non-null. These calls run synchronously on this
                // background thread and return the received data or null.
                var loggerData = logger?.ReceiveDetonators(cts.Token, OnRecordReceived);
                var bmData = bm?.ReceiveDetonators(cts.Token, OnRecordReceived);
                dataTransferDetectionTimer.Dispose();

                logger?.Dispose();
                bm?.Dispose();

                // A null result or a closed dialog returns without parsing. In that case the state
                // is left as it was and the dialog stays open.
                if (isClosed || (loggerData == null && bmData == null))
                    return;

                // The state moves to processing only if detonator records, not just a header, were
                // received.
                if (TransferState == TransferState.ReceivingDetonators) TransferState = TransferState.ProcessingReceivedDetonators;

                if (Device == DeviceType.Logger) ParseLoggerData(loggerData);
                if (Device == DeviceType.BlastingMachine) ParseBMData(bmData);
                // Cleared before CloseDialog is invoked: Shutdown inside it waits on this flag on
                // the dispatcher thread, while this thread waits on that Invoke.
                isBackgroundTaskRunning = false;
                // Set before closing, so the caller sees success once the dialog returns.
                IsSuccess = true;
                Dispatcher.Invoke(CloseDialog);

            }
            catch (Exception ex)
            {
                // Exceptions raised after Shutdown, such as from cancellation, are ignored rather
                // than shown.
                if (isClosed) return;
                GeneralMessage = ex.Message;
                TransferState = TransferState.Error;
            }
            finally
            {
                isBackgroundTaskRunning = false;
            }
        }

        /// <summary>
        /// Each record clears any timeout and restarts a three-second watchdog. Index 0 is treated
        /// as the header phase and later indexes as detonators. For example, Index 4 with
        /// TotalItems 20 sets ReceivedDetsCount to 5 and progress to 0.25. Once Index exceeds 0,
        /// the watchdog is disposed again, so it only covers the header phase.
        /// </summary>
        private void OnRecordReceived(ProgressEventArgs<ReceivedDetonator> e)
        {
            dataTransferDetectionTimer.Dispose();
            DataTransferWaitTimeout = false;
            dataTransferDetectionTimer = new Timer(_ => DataTransferWaitTimeout = true, this, TimeSpan.FromSeconds(3), Timeout.InfiniteTimeSpan);

            if (TransferState == TransferState.WaitingForUserToInitiateDataTransfer) TransferState = TransferState.ReceivingHeader;

            TotalDetsToRead = e.TotalItems;
            if (e.Index > 0)
            {
                if (TransferState == TransferState.ReceivingHeader) TransferState = TransferState.ReceivingDetonators;
                ReceivedDetsCount = e.Index + 1;
                dataTransferDetectionTimer.Dispose();
            }
        }

        private void ParseLoggerData(DetonatorsReceivedData<LoggerReceivedHeader> data)
        {
            loggerDets.Clear();
            foreach (var det in data.Detonators)
            {
                var logDet = new srEDetLogger
                {
                    SerialNumber = det.SerialNumber,
                    Delay = det.DelayMs,
                    DetNum = det.DetonatorNumber,
                    FlagReg = det.FlagRegister,
                    BranchNum = det.BranchNumber,
                    LeakageCurrentDir1 = (decimal?)det.LeakageCurrentDirection1MilliAmps,
                    LeakageCurrentDir2 = (decimal?)det.LeakageCurrentDirection2MilliAmps
                }; 

                    // Records without GPS data keep the GPS fields unset.
                    if (det.GpsData != null)
                    {
                        logDet.LocalTime = det.GpsData.LocalTime.ToString("hh\\:mm\\:ss");
                        logDet.Latitude = det.GpsData.Latitude.ToDisplayString(det.GpsData.LatitudeDirection.ToString());
                        logDet.Longitude = det.GpsData.Longitude.ToDisplayString(det.GpsData.LongitudeDirection.ToString());
                        logDet.GpsQuality = det.GpsData.GpsQuality.ToDisplayString();
                        logDet.NumberOfSatellites = det.GpsData.NumberOfSatellitesUsed;
                        logDet.HDOP = (decimal?)det.GpsData.HDOP;
                        logDet.Altitude = (decimal?)det.GpsData.Altitude;
                        logDet.GeoidalSeparation = (decimal?)det.GpsData.GeoidalSeparation;
                    }

                loggerDets.Add(logDet);
            }
        }


        private void ParseBMData(DetonatorsReceivedData<BlastingMachineReceivedHeader> data)
        {
            // Same replace-in-place rule as ParseLoggerData, without the leakage and GPS fields.
            bmDets.Clear();
            foreach (var det in data.Detonators)
                bmDets.Add(new srEDetBM
                {
                    SerialNumber = det.SerialNumber,
                    Delay = det.DelayMs,
                    DetNum = det.DetonatorNumber,
                    FlagReg = det.FlagRegister,
                    BranchNum = det.BranchNumber
                });
        }

        /// <summary>
        /// Shutdown runs before Close, so devices and timers are released and BgTask has finished
        /// before the view closes.
        /// </summary>
        private void CloseDialog()
        {
            Shutdown();
            Close();
        }

        public void Shutdown()
        {
            // isClosed is set before cancelling, so BgTask sees it when cancellation makes the
            // receive fail or return.
            isClosed = true;
            // Cancellation comes first so that a receive in progress can stop before its device is
            // disposed.
            cts?.Cancel();    
            logger?.Dispose();
            bm?.Dispose();
            cts?.Dispose();
            cts = null;
            comPortDetectionTimer?.Dispose();
            dataTransferDetectionTimer?.Dispose();

            // Ensure background task is complete before continuing
            while (isBackgroundTaskRunning)
                System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// Unparseable text, including null, yields 0 instead of an error. The current culture
        /// decides the decimal separator.
        /// </summary>
        private static decimal ConvertToDecimal(string value)
        {
            decimal d;
            if (decimal.TryParse(value, out d)) return d;
            else return 0;
        }

        private static int ConvertToInteger(string value)
        {
            return ConvertToInteger(value, 10);
        }

        /// <summary>
        /// Any exception from Convert, such as bad digits, overflow or an unsupported base, gives
        /// 0. For example, "ff" in base 16 gives 255, while "fg" gives 0.
        /// </summary>
        private static int ConvertToInteger(string value, int fromBase)
        {
            var retVal = 0;

            try
            {
                retVal = Convert.ToInt32(value, fromBase);
            }
            catch (Exception) { }

            return retVal;
        }
        #endregion

        #region dispose methods
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            // Shutdown runs at most once through Dispose. disposed is set even when disposing is
            // false.
            if (!disposed && disposing)
            {
                Shutdown();
            }

            disposed = true;
        }
        #endregion
    }
}
