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
		Running = 4,
		// The functions' names of the same modes: released (before control is taken), checking the
		// control conditions, not ready, ready to run (controlling), running.
		Idle = Off,
		Closed = Off,
		Online = Off,
		Standby = ControlConditionCheck,
		Scanning = ControlConditionCheck,
		Undefined = RunningConditionCheck,
		NotReadyToRun = RunningConditionCheck,
		Run = ReadyToRun,
		Controlling = ReadyToRun,
		DeviceIsReleased = ReadyToRun,
		Control = Running,
		MovementIsRunning = Running
	}
}
