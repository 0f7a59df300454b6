namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A scaled <see cref="ISignalSource"/> has an <see cref="Unit"/> and can apply the scaling
	/// via the <see cref="Scale"/> and <see cref="UnScale"/> methods.
	/// </summary>
	public interface IScaled
	{
		/// <summary>
		/// Scales the givens number and returns a scaled number or the same number
		/// if no scaling rules are there to apply.
		/// </summary>
		/// <param name="unscaledNumber">Number to scale.</param>
		/// <returns>Scaled number.</returns>
		Data.INumber Scale(Data.INumber unscaledNumber);

		/// <summary>
		/// Un-Scales the givens number and returns an un-scaled number or the same number
		/// if no un-scaling rules are there to apply.
		/// </summary>
		/// <param name="scaledNumber">Number to un-scale.</param>
		/// <returns>Un-Scaled number.</returns>
		Data.INumber UnScale(Data.INumber scaledNumber);

		/// <summary>
		/// Gets the unit for the value.
		/// </summary>
		string Unit { get; set; }
	}
}
