/*
 * Declares a serializable Exception subtype that adds no members of its own; each constructor only
 * passes a message, an inner exception or serialized state on to Exception.
 */
namespace Lanrovel.Oscilloscope2.Tool.i500.Device
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class DeviceConfigurationException : Exception
    {
        public DeviceConfigurationException()
        {
        }

        public DeviceConfigurationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// A serialization formatter calls this when it rebuilds the exception from stored data.
        /// </summary>
        protected DeviceConfigurationException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }

        public DeviceConfigurationException(string message) : base(message)
        {
        }
    }
}
