using System;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Exceptions
{
	/// <summary>
	/// Exception that indicates an invalid OperationMode change request.
	/// </summary>
	[Serializable]
	public class InvalidOperationModeException : ApplicationException
	{
		/// <summary>
		/// Takes the modes the request would have needed together with the current mode.
		/// RunInThread swallows this exception without reporting a status.
		/// </summary>
		public InvalidOperationModeException(string message, DeviceOperationMode[] requestedModes,
			DeviceOperationMode currentMode) : base(message)
		{
			AllowedModes = requestedModes;
			CurrentMode = currentMode;
		}

		/// <summary>
		/// Operation modes that haven't been matched
		/// </summary>
		public DeviceOperationMode[] AllowedModes { get; }

		/// <summary>
		/// The actual operation mode of the device.
		/// </summary>
		public DeviceOperationMode CurrentMode { get; }
	}
}
