/*
 * Snapshot of a device function's operation mode and busy flag, sent when either changes, with an
 * exception attached when the change reports an error.
 */
using System;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments
{
	public class OperationModeEventArgs : EventArgs
	{
		public readonly Exception Error;
		public readonly bool IsBusy;
		public readonly DeviceOperationMode OperationMode;

		public OperationModeEventArgs(DeviceOperationMode operationMode, bool isBusy, Exception error)
		{
			Error = error;
			IsBusy = isBusy;
			OperationMode = operationMode;
		}
	}
}
