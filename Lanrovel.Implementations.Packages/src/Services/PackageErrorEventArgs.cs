using System;

namespace Lanrovel.Implementations.Packages.Services
{
    /// <summary>
    /// Raised when a package file cannot be opened: the message and the file name.
    /// </summary>
    public class PackageErrorEventArgs : EventArgs
    {
        public PackageErrorEventArgs(string message, string fileName)
        {
            this.Message = message;
            this.FileName = fileName;
        }

        public string Message { get; }

        public string FileName { get; }
    }
}
