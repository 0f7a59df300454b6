namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Edges react to signal changes, while the value options compare with TriggerValue.
	/// </summary>
	public enum TriggerEdge
	{
		Rising,
		Falling,
		Changing,
		LessThanValue,
		GreaterThanValue,
		EqualToValue,
		NotEqualToValue
	}
}
