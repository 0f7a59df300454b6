namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// An <see cref="IMathSignalSource"/> is a virtual signal source composed by an IChannel
	/// object (ChannelA), an IChannel Object (ChannelB) and an MathOperator.
	/// </summary>
	public interface IMathSignalSource : IVirtualSignalSource
	{
		/// <summary>
		/// The channel that owns this math signal source, which is separate from the two operand
		/// channels.
		/// </summary>
		IChannel ParentChannel { get; set; }

		/// <summary>
		/// Gets or sets the channel which is one part of the math operation.
		/// </summary>
		IChannel ChannelA { get; set; }

		/// <summary>
		/// Gets or sets the channel with is the second part of the math operation.
		/// </summary>
		IChannel ChannelB { get; set; }

		/// <summary>
		/// Gets or sets the math operator.
		/// </summary>
		MathOperator Operator { get; set; }

		/// <summary>
		/// Gets or sets the window function which is used by the FFT math operation.
		/// </summary>
		WindowFunction WindowFunction { get; set; }

		/// <summary>
		/// Gets the display text of the given window function.
		/// </summary>
		/// <param name="windowFunction">The window function for which the display text should be returned.</param>
		string GetWindowFunctionName(WindowFunction windowFunction);
	}
}
