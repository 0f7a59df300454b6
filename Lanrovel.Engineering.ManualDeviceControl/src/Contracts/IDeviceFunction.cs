using System;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Controls;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
	/// <summary>
	/// Contrct that has to implemnt a device specific device control instance.
	/// </summary>
	public interface IDeviceFunction : IDisposable
	{
		/// <summary>
		/// Raised when the operation mode or the busy state changes.
		/// </summary>
		event EventHandler<OperationModeEventArgs> OperationModeChanged;

		/// <summary>
		/// Raised when preconditions has changed and are available to read. Event argument includes type
		/// and values.
		/// </summary>
		event EventHandler<PreconditionsChangedEventArguments> PreconditionsChanged;

		/// <summary>
		/// Device information reference.
		/// </summary>
		IDeviceInformation DeviceInfo { get; }

		/// <summary>
		/// Device function name.
		/// </summary>
		string DisplayName { get; }

		/// <summary>
		/// Indicates whether the cotroller is busy or not.
		/// </summary>
		bool IsBusy { get; }

		/// <summary>
		/// Current operation mode.
		/// </summary>
		DeviceOperationMode OperationMode { get; }

		/// <summary>
		/// Provides device control plug in instance.
		/// </summary>
		IFunctionGuiProvider UiProvider { get; }

		/// <summary>
		/// Utility function that indicates if the device function is availalbe at any time.
		/// </summary>
		/// <returns>True if functionality can be used.</returns>
		bool GetIsAvailable();

		/// <summary>
		/// Asynchronously stops and releases the device.
		/// </summary>
		/// <param name="done">Action that is called when done.</param>
		void ReleaseAsync(Action done);

		/// <summary>
		/// Asynchronously selects the axis and takes control of the device.
		/// </summary>
		/// <param name="axis">AxisInformation to activate and use.</param>
		void SelectAsync(IAxisInformation axis);

		/// <summary>
		/// Asynchronic stop of the device action that is running.
		/// </summary>
		void StopAsync();
	}
}
