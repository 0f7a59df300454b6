/*
 * Exception type with no state of its own, offering the usual message and inner-exception
 * constructors. The protected SerializationInfo constructor, together with the Serializable
 * attribute, lets instances be rebuilt when deserialized.
 */
namespace Lanrovel.Implementations.GciManager
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class GciServiceFailedException : Exception
    {
        public GciServiceFailedException()
        {
        }

        public GciServiceFailedException(string message) : base(message)
        {
        }

        public GciServiceFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected GciServiceFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
