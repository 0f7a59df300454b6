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

        /// <summary>
        /// A failed transfer of the named file.
        /// </summary>
        public FileTransferException(string message, string fileName, Exception innerException)
            : base(message, innerException)
        {
            this.FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
