namespace Lanrovel.Datalogger.Implementations.Adapters
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception is thrown when there are any exceptions occurred while RTManagerAdapter APIs are being processed.
    /// </summary>
    [Serializable]
    public class DataloggerAdapterException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the DataloggerAdapterException class.
        /// </summary>
        public DataloggerAdapterException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DataloggerAdapterException class.
        /// </summary>
        /// <param name="message">The value message.</param>
        /// <param name="ex">The caught exeption.</param>
        public DataloggerAdapterException(string message, Exception ex) : base(message, ex)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DataloggerAdapterException class.
        /// </summary>
        /// <param name="message">The value message.</param>
        public DataloggerAdapterException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DataloggerAdapterException class.
        /// </summary>
        /// <param name="serializationInfo">The SerializationInfo that contains the object data of the thrown exception.</param>
        /// <param name="context">The context value.</param>
        protected DataloggerAdapterException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
