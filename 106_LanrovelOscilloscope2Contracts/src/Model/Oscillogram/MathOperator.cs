namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Operation combining ChannelA and ChannelB; Fft uses the selected WindowFunction.
	/// </summary>
	public enum MathOperator
	{
		Add,
		Sub,
		Mul,
		Div,
		Fft
	}
}
