/*
 * Signals an error by its type alone: a SystemException subclass with no fields of its own, whose
 * constructors forward message and inner exception to the base class.
 */
using System;

namespace LoadIdentificationAddIn.Exceptions
{
	[Serializable]
	 public class FileWriteException : SystemException
	{
		public FileWriteException()
		{
		}
		public FileWriteException(string message) : base(message)
		{
		}
		public FileWriteException(string message, Exception inner) : base(message, inner)
		{
		}
		protected FileWriteException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}
	}
}
