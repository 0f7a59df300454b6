/*
 * Exception type for communication failures with the four standard constructors, each only
 * forwarding to the matching Exception base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrovel.Model.Communication
{
	[Serializable]
	public class CommunicationException : Exception
	{
		public CommunicationException()
			: base()
		{
			// do nothing
		}

		public CommunicationException(string message)
			: base(message)
		{
			// do nothing
		}

		public CommunicationException(string message, Exception innerException)
			: base(message, innerException)
		{
			// do nothing
		}

		/// <summary>
		/// Lets instances be rebuilt during deserialization, as the Serializable attribute expects.
		/// </summary>
		protected CommunicationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// do nothing
		}
	}
}
