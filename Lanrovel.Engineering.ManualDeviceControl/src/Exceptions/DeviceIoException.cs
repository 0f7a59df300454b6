using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Exceptions
{
	/// <summary>
	/// Exception thrown indicating IO communication issues. The inner exception contains the original
	/// error.
	/// </summary>
	[Serializable]
	public class DeviceIoException : ApplicationException
	{
		/// <summary>
		/// For IO communication failures. The two-argument form carries the underlying error as the
		/// inner exception.
		/// </summary>
		public DeviceIoException(string message) : base(message)
		{
		}

		public DeviceIoException(string message, Exception inner) : base(message, inner)
		{
		}

	}
}
