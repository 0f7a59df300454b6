using System;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Controls;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
	/// <summary>
	/// Wrapper interface that holds the UI control of device control.
	/// </summary>
	public interface IFunctionGuiProvider : IDisposable
	{
		/// <summary>
		/// UI control of the plugged in component.
		/// </summary>
		MovementFunctionBaseControl PlugInControl { get; }
	}
}
