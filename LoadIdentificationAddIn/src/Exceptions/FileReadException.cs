/*
 * Signals an error by its type alone: it derives from SystemException, adds no fields, and passes
 * any message and inner exception straight to the base constructors.
 */
using System;

namespace LoadIdentificationAddIn.Exceptions
{
	[Serializable]
	 public class FileReadException : SystemException
	{
		public FileReadException()
		{
		}
		public FileReadException(string message) : base(message)
		{
		}
		public FileReadException(string message, Exception inner) : base(message, inner)
		{
		}
		protected FileReadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}
	}
}
