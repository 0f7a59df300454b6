using System;
using System.Runtime.Serialization;

namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    ///This is class for Datalogger Exception
    /// </summary>
    [Serializable]
    public class DataloggerException : Exception
    {
        #region Constructor

        /// <summary>
        /// Parameterless constructor kept so the exception can be created without a message, for
        /// example by serializers or generic code; the message then comes from the base Exception.
        /// </summary>
        public DataloggerException()
        {
        }

        /// <summary>
        /// Method to create Instance of  DataloggerException.cs class
        /// </summary>
        /// <param name="message">This is exception message</param>
        /// <param name="ex">This is exception ex</param>
        public DataloggerException(string message, Exception ex) : base(message, ex)
        {
        }

        /// <summary>
        /// Method to create Instance of  DataloggerException.cs class
        /// </summary>
        /// <param name="message">This is exception message</param>
        public DataloggerException(string message) : base(message)
        {
        }

        /// <summary>
        /// Method to create Instance of  DataloggerException.cs class
        /// Use when serialization is required
        /// </summary>
        /// <param name="serializationInfo">This is serialization info</param>
        /// <param name="context">This is context</param>
        protected DataloggerException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }

        #endregion
    }
}
