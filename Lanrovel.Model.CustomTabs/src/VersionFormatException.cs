namespace Lanrovel.Model.CustomTabs
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents an exception when version number does not match the required format.
    /// </summary>
    [Serializable]
    public class VersionFormatException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the VersionFormatException class.
        /// </summary>
        public VersionFormatException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the VersionFormatException class with
        /// a specific message that describes the current exception.
        /// </summary>
        /// <param name="message">A message that describes the current exception.</param>
        public VersionFormatException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the VersionFormatException class with a specified
        /// error message and an inner exception.
        /// </summary>
        /// <param name="message">A message that describes the current exception.</param>
        /// <param name="innerException">A.NET exception instance.</param>
        public VersionFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the VersionFormatException class with
        /// serialized data.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds
        /// the serialized object data about the exception being thrown.</param>
        /// <param name="context">Th System.Runtime.Serialization.StreamingContext that contains
        /// contextual information about the source or destination.</param>
        protected VersionFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
