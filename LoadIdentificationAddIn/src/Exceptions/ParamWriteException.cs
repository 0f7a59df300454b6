using System;

namespace LoadIdentificationAddIn.Exceptions
{
	/// <summary>
	/// Stellt eine Exceptionklasse zur Verfügung, wenn bei der Parameterarbeit ein Fehler aufgetreten ist.
	/// </summary>
	[System.Serializable()]
	 public class ParamWriteException : SystemException
	{
		/// <summary>
		/// Erstellt ein neues ParamWriteException-Objekt.
		/// </summary>
		public ParamWriteException()
		{
		}
		/// <summary>
		/// Erstellt eine ParamWriteException anhand des übergebenen Textes.
		/// </summary>
		public ParamWriteException(string message) : base(message)
		{
		}
		/// <summary>
		/// Erstellt eine ParamWriteException anhand des übergebenen Textes und der übergebenen inneren Exception.
		/// </summary>
		public ParamWriteException(string message, Exception inner) : base(message, inner)
		{
		}
		/// <summary>
		/// Serialization constructor. It does not call the base serialization constructor, so the
		/// message and inner exception are not restored after deserialization.
		/// </summary>
		protected ParamWriteException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}
	}
}
