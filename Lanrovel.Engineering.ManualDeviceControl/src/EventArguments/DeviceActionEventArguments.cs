/*
 * Carries the outcome of a device action to its completion callback: which action ran, for which
 * device information, and an exception that may be null.
 */
using System;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments
{
	public class DeviceActionEventArguments : EventArgs
	{
		public readonly DeviceAction Action;
		public readonly IDeviceInformation DeviceInfo;
		public readonly Exception Error;

		public DeviceActionEventArguments(DeviceAction action, IDeviceInformation deviceInfo, Exception error)
		{
			Action = action;
			DeviceInfo = deviceInfo;
			Error = error;
		}
	}
}
