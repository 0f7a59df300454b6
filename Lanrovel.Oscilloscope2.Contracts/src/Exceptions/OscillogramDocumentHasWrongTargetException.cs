using System;

namespace Lanrovel.Oscilloscope2.Contracts.Exceptions
{
    /// <summary>
    /// An oscillogram document was recorded for another target platform than the tool's.
    /// </summary>
    [Serializable]
    public class OscillogramDocumentHasWrongTargetException : OscillogramDocumentLoadException
    {
        public OscillogramDocumentHasWrongTargetException(string message, string target)
            : base(message)
        {
            Target = target;
        }

        /// <summary>The target platform named by the document.</summary>
        public string Target { get; }
    }
}
