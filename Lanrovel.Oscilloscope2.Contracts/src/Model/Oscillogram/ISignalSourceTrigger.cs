namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A TriggerWithValue which has an ISignalSource
	/// as source trigger.
	/// </summary>
	public interface ISignalSourceTrigger : ITriggerWithValue
	{
		/// <summary>
		/// The signal source whose value is compared against the trigger value.
		/// </summary>
		ISignalSource SignalSource { get; set; }
	}
}
