namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A SystemEventTrigger is an trigger which is based on an system event
	/// defined by the device.
	/// </summary>
	public interface ISystemEventTrigger : ITrigger
	{
		/// <summary>
		/// Name of the device-defined system event that fires the trigger.
		/// </summary>
		string SystemEvent { get; set; }
	}
}
