using System;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments;
using Lanrovel.Model.Device;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
	/// <summary>
	/// Contract for an interface that provides an API for control requests to derived generic shells
	/// that are using <b>PlugInControllerBase</b> wrapping IDeviceControl variables.
	/// </summary>
	[ServiceAttribute]
	public interface IRemoteControl : IDisposable
	{
		/// <summary>
		/// Raised when a consumer has requested to change an open controller instance from REMOTE to
		/// MANUAL or vice versa.
		/// </summary>
		event EventHandler<RequestControlEventArguments> ControlRequest;

		/// <summary>
		/// Indicates that telegram transfer was interrupted and will not be restarted.
		/// </summary>
		bool IsDisposed { get; }
		
		/// <summary>
		/// Raised when a status message is fired.
		/// </summary>
		event EventHandler<StatusMessageEventArguments> Status;

		/// <summary>
		/// Public function to be called to fire Status event.
		/// </summary>
		/// <param name="e"></param>
		void FireStatus(StatusMessageEventArguments e);

		/// <summary>
		/// Returns an instance of <see cref="IDeviceInformation" />.
		/// </summary>
		/// <param name="device">Device to be used for this instance.</param>
		/// <returns></returns>
		IDeviceInformation GetDeviceInformation(IDevice device);
	}
}
