using System;
using System.Linq;

namespace Lanrovel.Oscilloscope2.Contracts.Exceptions
{
    /// <summary>
    /// The Scope tool uses IDeviceAdapter implementations to retrieve data from the parameter set of a hardware 
    /// or software device. In case the underlying communication to a hardware or software device fails,
    /// this CommunicationException shall be thrown.
    /// </summary>
    [Serializable]
    public class CommunicationException : Exception
    {
        /// <summary>
        /// See Microsoft documentation for details.
        /// </summary>
        public CommunicationException()
            : base()
        {
        }

        /// <summary>
        /// Shows details of a communication error. Additional information can be retrieved from an InnerException object.
        /// </summary>
        /// <param name="message">Summary of communication error</param>
        /// <param name="innerException">InnerException, gives additional information for error-analysis.</param>
        public CommunicationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed so a serialized CommunicationException can be rebuilt with its message and inner
        /// exception, for example after crossing an application domain boundary.
        /// </summary>
        protected CommunicationException(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }

        /// <summary>
        /// Use when the communication failure has no underlying exception to attach.
        /// </summary>
        public CommunicationException(string message)
            : base(message)
        {
        }
    }
}
