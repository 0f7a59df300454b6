using System;

namespace Lanrovel.Oscilloscope2.Contracts.Exceptions
{
    /// <summary>
    /// An oscillogram document could not be read: its structure or its data are invalid.
    /// </summary>
    [Serializable]
    public class OscillogramDocumentLoadException : Exception
    {
        public OscillogramDocumentLoadException()
        {
        }

        public OscillogramDocumentLoadException(string message)
            : base(message)
        {
        }
    }
}
