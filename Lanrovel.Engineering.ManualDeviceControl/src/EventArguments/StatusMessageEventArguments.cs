using System;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments
{
	/// <summary>
	/// Event argument for status message fired by an automation device.
	/// </summary>
	public class StatusMessageEventArguments : EventArgs
	{
		/// <summary>
		/// Operation mode may be null for messages that are not tied to a device state. Error is
		/// expected to be set only for the error message types.
		/// </summary>
		public StatusMessageEventArguments(string msg, DeviceOperationMode? operationMode, StatusMessageType messageType = StatusMessageType.Info, Exception error = null)
		{
			Error = error;
			MessageType = messageType;
			Message = msg;
			OperationMode = operationMode;
		}

		/// <summary>
		/// Exception that indicates the error. Only available if MessageType = Error.
		/// </summary>
		public Exception Error { get; }

		/// <summary>
		/// The message to show to the user.
		/// </summary>
		public string Message { get; }

		/// <summary>
		/// When set to a non <code>Info</code> value, the message in this event argument should
		/// contain <b>Error Details</b> and shown in a message box.
		/// </summary>
		public StatusMessageType MessageType { get; }

		/// <summary>
		/// The Operation mode of the device that has fired the message. Optional, can be null.
		/// </summary>
		public DeviceOperationMode? OperationMode { get; }
	}
}
