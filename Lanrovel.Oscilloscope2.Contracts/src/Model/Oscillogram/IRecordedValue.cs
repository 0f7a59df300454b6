namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Provides an recorded and logged value. The value itself and some quality information.
	/// </summary>
	public interface IRecordedValue
	{
		/// <summary>
		/// The recorded value itself scaled or unscaled.
		/// </summary>
		Data.INumber Value { get; set; }

		/// <summary>
		/// A bitmask which describes properties of the recorded <see cref="Value"/>.
		/// </summary>
		int Quality { get; set; }
	}
}
