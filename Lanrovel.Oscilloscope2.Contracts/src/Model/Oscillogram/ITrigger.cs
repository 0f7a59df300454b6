namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A trigger which is able to start, stop or filter the values which are
	/// recorded by the device.
	/// </summary>
	public interface ITrigger
	{
		/// <summary>
		/// Text shown for this trigger in the user interface.
		/// </summary>
		string DisplayText { get; }

		/// <summary>
		/// Delay applied to the trigger event.
		/// </summary>
		int Delay { get; set; }

		/// <summary>
		/// Clones this trigger object.
		/// </summary>
		/// <returns>A cloned and detached instance of this trigger.</returns>
		ITrigger Clone();

		/// <summary>
		/// Position of this trigger in the set of triggers.
		/// </summary>
		int TriggerIndex { get; set; }
	}
}
