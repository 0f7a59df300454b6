namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
	/// <summary>
	/// DeviceActions that can be applied on device level outside of a generic control instance.
	/// </summary>
	public enum DeviceAction
	{
		/// <summary>
		/// None is the default value, 0.
		/// </summary>
		None = 0,
		Reset = 1,
		Enable = 2,
		Inhibit = 3,
		/// <summary>
		/// Start the device's application on its own.
		/// </summary>
		Autostart = 4,
		// The engine's names of the same actions.
		Start = Enable,
		Stop = Inhibit,
		ResetFault = Reset
	}
}
