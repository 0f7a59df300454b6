using System;
using System.Runtime.Serialization;

namespace Lanrovel.Datalogger.Implementation.Strategies
{
	/// <summary>
	/// Custom exception used by application strategies.
	/// </summary>
	[Serializable]
	public class StrategyException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StrategyException" /> class.
		/// </summary>
		public StrategyException() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="StrategyException" /> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public StrategyException(string message) : base(message) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="StrategyException" /> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="exp">The inner exception object occured.</param>
		public StrategyException(string message, Exception exp) : base(message, exp) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="StrategyException" />.
		/// </summary>
		/// <param name="serializationInfo">The <see cref="SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
		protected StrategyException(SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context) { }
	}
}
