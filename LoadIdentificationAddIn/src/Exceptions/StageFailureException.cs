/*
 * Signals an error by its type alone: a SystemException subclass without fields, whose
 * constructors pass any message and inner exception directly to the base class.
 */
using System;

namespace LoadIdentificationAddIn.Exceptions
{
	[Serializable]
	 public class StageFailureException : SystemException
	{
		public StageFailureException()
		{
		}
		public StageFailureException(string message) : base(message)
		{
		}
		public StageFailureException(string message, Exception inner) : base(message, inner)
		{
		}
		protected StageFailureException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}
	}
}
