using System;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
	/// <summary>
	/// Type identifier for a status message fired by an automation device.
	/// </summary>
	public enum StatusMessageType
	{
		/// <summary>
		/// Info is the default. Any other value marks the message for detailed display.
		/// </summary>
		Info = 0,
		Warning = 1,
		UnknownError = 2,
		DeviceError = 3,
		FatalError = 4,
		// The engine's and functions' names of the same types.
		Information = Info,
		Error = UnknownError,
		CommunicationFailure = DeviceError,
		NotRunnable = FatalError
	}
}
