using System;
using System.Collections.Generic;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments;
using Lanrovel.Model.Device;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
	/// <summary>
	/// Contract for an interface that transports device information and aggregates plugin devices.
	/// </summary>
	public interface IDeviceInformation : IDisposable
	{
		/// <summary>
		/// Parent remote contro instance
		/// </summary>
		IRemoteControl Control { get; }
		
		/// <summary>
		/// Device instance represented by this wrapper.
		/// </summary>
		IDevice Device { get; }

		/// <summary>
		/// Displayed device name.
		/// </summary>
		string DeviceDisplayName { get; }

		/// <summary>
		/// Blocks the caller until its stop work has finished.
		/// </summary>
		void StopAllBlocking();

		/// <summary>
		/// Return list of Axis that are assosiated with this device. Instances are created from controller and will
		/// be disposed when the device information object is disposed.
		/// </summary>
		/// <returns>List of axis information objects</returns>
		IEnumerable<IAxisInformation> GetAxisData();

		/// <summary>
		/// Perform a device action. Supported actions can be tested with <see cref="SupportsAction" />
		/// </summary>
		/// <param name="action"></param>
		/// <param name="done"></param>
		void Execute(DeviceAction action, Action<DeviceActionEventArguments> done);

		/// <summary>
		/// If a devices supports a device action, the corrosponding property has to return true.
		/// </summary>
		/// <returns></returns>
		bool SupportsAction(DeviceAction action);

		/// <summary>
		/// Device functions offered by this device.
		/// </summary>
		IEnumerable<IDeviceFunction> GetFunctions();
	}
}
