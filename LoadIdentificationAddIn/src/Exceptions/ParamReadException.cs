/*
 * Signals an error by its type alone: it derives from SystemException, keeps no extra state, and
 * hands message and inner exception to the base constructors unchanged.
 */
using System;

namespace LoadIdentificationAddIn.Exceptions
{
	[Serializable]
	 public class ParamReadException : SystemException
	{
		public ParamReadException()
		{
		}
		public ParamReadException(string message) : base(message)
		{
		}
		public ParamReadException(string message, Exception inner) : base(message, inner)
		{
		}
		protected ParamReadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}
	}
}
