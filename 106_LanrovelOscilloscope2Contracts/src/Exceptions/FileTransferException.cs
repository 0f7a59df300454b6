using System;

namespace Lanrovel.Oscilloscope2.Contracts.Exceptions
{
    /// <summary>
    /// A file could not be transferred from or to the device.
    /// </summary>
    [Serializable]
    public class FileTransferException : Exception
    {
        public FileTransferException(string message)
            : base(message)
        {
        }

        public FileTransferException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
