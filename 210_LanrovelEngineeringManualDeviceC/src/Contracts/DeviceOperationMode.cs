namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts
{
	/// <summary>
	/// Operation modes for the device control module.
	/// </summary>
	public enum DeviceOperationMode
	{
		/// <summary>
		/// Device is not selected for control and not in use.
		/// </summary>
		Off = 0,
		/// <summary>
		/// Controller is checking control preconditions.
		/// </summary>
		ControlConditionCheck = 1,
		/// <summary>
		/// Controller is checking running preconditions.
		/// </summary>
		RunningConditionCheck = 2,
		/// <summary>
		/// A check after selection indicated running conditions are ok but there is no running action.
		/// </summary>
		ReadyToRun = 3,
		/// <summary>
		/// Controller is in use and an action is running.
		/// </summary>
		Running = 4
	}
}
