namespace Lanrovel.Model.DataTransferManager
{
    using System;

    /// <summary>
    /// Ends a transfer that was aborted while it ran.
    /// </summary>
    public class TransferAbortedException : Exception
    {
        public TransferAbortedException()
        {
        }
    }
}
