using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;
using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Controls
{
	/// <summary>
	/// GUI provider for the device control plugin, containing any plugin specific functionality.
	/// </summary>
	public class UiProvider<T> : IFunctionGuiProvider where T : MovementFunctionBaseControl, new()
	{
		/// <summary>
		/// Lazy so that the WPF control is created only when PlugInControl is first read, on the
		/// thread that reads it.
		/// </summary>
		private readonly Lazy<T> ctrl;

		/// <summary>
		/// Create an instance containing plugin for given controller.
		/// </summary>
		/// <param name="movement">Controller that this plugin belongs to.</param>
		public UiProvider(IDeviceFunction movement)
		{
			ctrl = new Lazy<T>(() => new T { Movement = movement });
		}

		/// <summary>
		/// The controller specific remote control.
		/// </summary>
		public MovementFunctionBaseControl PlugInControl => ctrl.Value;

		/// <summary>
		/// Dispose the instance 
		/// </summary>
		public void Dispose()
		{
			// Disposes the control only if it was created, so that Dispose never creates the
			// control just to dispose it.
			if (ctrl.IsValueCreated)
				ctrl.Value.Dispose();
		}
	}
}
