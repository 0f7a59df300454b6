namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A trigger which has a trigger value and a edge type of the trigger event.
	/// </summary>
	public interface ITriggerWithValue : ITrigger
	{
		/// <summary>
		/// The value compared with the signal, the set point value, and the edge or comparison that
		/// fires the trigger.
		/// </summary>
		Data.INumber TriggerValue { get; set; }
		Data.INumber TriggerSetPointValue { get; set; }

		TriggerEdge TriggerEdge { get; set; }
	}
}
