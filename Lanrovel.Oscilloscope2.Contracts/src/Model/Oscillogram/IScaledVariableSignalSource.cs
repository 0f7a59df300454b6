namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// An <see cref="IScaledVariableSignalSource"/> is an scaled variable to record.
	/// </summary>
	public interface IScaledVariableSignalSource : IVariableSignalSource, IScalableSignalSource, IConfigurableScaling
	{
		/// <summary>
		/// Gets the numerator for the scaling calculation.
		/// </summary>
		int Numerator { get; set; }

		/// <summary>
		/// Gets the denominator for the scaling calculation.
		/// </summary>
		int Denominator { get; set; }

		/// <summary>
		/// Gets the quantity of decimal places after the point.
		/// </summary>
		int AfterComma { get; set; }

		/// <summary>
		/// Gets the offset for the scaling calculation, if the signal source cannot be
		/// scaled by <see cref="IScaled.Scale"/> and <see cref="IScaled.UnScale"/>.
		/// </summary>
		Data.INumber Offset { get; set; }

		/// <summary>
		/// Gets the factor for the scaling calculation, if the signal source cannot be
		/// scaled by <see cref="IScaled.Scale"/> and <see cref="IScaled.UnScale"/>.
		/// </summary>
		Data.INumber Factor { get; set; }

		/// <summary>
		/// Address of the used scaling parameter within the device.
		/// </summary>
		IAddress ScalingParameterAddress { get; set; }

		/// <summary>
		/// Datatype of the item.
		/// </summary>
		byte ChannelType { get; set; }
	}
}
