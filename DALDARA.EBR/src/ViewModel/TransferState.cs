namespace DALDARA.EBR.ViewModel
{
    /// <summary>
    /// The steps of a transfer from a device, in the order the dialog goes through them.
    /// </summary>
    public enum TransferState
    {
        SelectingDeviceType,
        DetectingComPort,
        WaitingForUserToInitiateDataTransfer,
        ReceivingHeader,
        ReceivingDetonators,
        ProcessingReceivedDetonators,
        Error,
        Spinner
    }

    /// <summary>
    /// The device the detonators are received from.
    /// </summary>
    public enum DeviceType
    {
        Logger,
        BlastingMachine
    }
}
