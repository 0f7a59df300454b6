namespace Lanrovel.Model.DataTransferManager
{
    /// <summary>
    /// The state of a transfer. The transfers name the same states in several words; each such name is the same value as its state.
    /// </summary>
    public enum TransferState
    {
        NotStarted,
        Running,
        Successful,
        Error,
        Aborted,

        Idle = NotStarted,
        Ready = NotStarted,
        NotExecuted = NotStarted,
        Processing = Running,
        Working = Running,
        Runs = Running,
        Canceled = Aborted,
        InTransfer = Running,
        Completed = Successful,
        Done = Successful,
        Finished = Successful,
        Failed = Error,
        TransferFinished = Successful,
        CanceledByUser = Aborted,
        ErrorOccurred = Error,
        // The 8400 add-in's names.
        Started = Running,
        Busy = Running,
        Succeeded = Successful,
        // The i900 description upload's names.
        Waiting = NotStarted,
        Fulfilled = Successful,
        // The i900 application upload's names.
        Run = Running,
        Passed = Successful,
    }
}
