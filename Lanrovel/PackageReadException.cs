using System;

namespace Lanrovel
{
    /// <summary>
    /// A package or its manifest cannot be read.
    /// </summary>
    [Serializable]
    public class PackageReadException : Exception
    {
        public PackageReadException(string message)
            : base(message)
        {
        }

        public PackageReadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
