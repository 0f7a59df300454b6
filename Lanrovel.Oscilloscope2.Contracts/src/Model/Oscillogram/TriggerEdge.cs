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
		NotEqualToValue,
		/// <summary>
		/// A value trigger that reacts to no edge.
		/// </summary>
		Off,
		// The spellings of the parts that name the same edges.
		RisingEdge = Rising,
		LowHigh = Rising,
		Up = Rising,
		ChangeFromBelowValueToAboveValue = Rising,
		FallingEdge = Falling,
		HighLow = Falling,
		Down = Falling,
		ChangeFromAboveValueToBelowValue = Falling,
		RisingOrFallingEdge = Changing,
		AnyEdge = Changing,
		Both = Changing,
		ValueChange = Changing,
		ValueEqual = EqualToValue,
		Matching = EqualToValue,
		Equal = EqualToValue,
		ValueNotEqual = NotEqualToValue,
		NotMatching = NotEqualToValue,
		NotEqual = NotEqualToValue,
		ValueGreaterThan = GreaterThanValue,
		Greater = GreaterThanValue,
		High = GreaterThanValue,
		ValueLessThan = LessThanValue,
		Lower = LessThanValue,
		Less = LessThanValue,
		Low = LessThanValue
	}
}
