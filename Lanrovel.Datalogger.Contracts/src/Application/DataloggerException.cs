/*
 * Defines the exception type for this model, with the three usual constructors passing straight
 * through to Exception and a protected serialization constructor for rebuilding a serialized
 * instance. DataloggerFileInfo throws it when given a missing file name.
 */
namespace Lanrovel.Datalogger.Contracts.Model.Application
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class DataloggerException : Exception
    {
        #region Constructors

        public DataloggerException()
            : base()
        {
        }

        public DataloggerException(string message, Exception ex)
            : base(message, ex)
        {
        }

        public DataloggerException(string message)
            : base(message)
        {
        }

        protected DataloggerException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }

        #endregion
    }
}
