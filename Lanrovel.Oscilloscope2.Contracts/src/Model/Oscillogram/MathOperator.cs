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
		Fft,
		/// <summary>
		/// The absolute value of channel A.
		/// </summary>
		Absolute,
		/// <summary>
		/// The square root of channel A.
		/// </summary>
		Root,
		/// <summary>
		/// The bitwise and, or and exclusive or of the channels (the i500's formulae).
		/// </summary>
		And,
		Or,
		Xor,
		// The spellings of the parts that name the same operators.
		Addition = Add,
		Subtraction = Sub,
		Subtract = Sub,
		Multiplication = Mul,
		Multiply = Mul,
		Division = Div,
		Divide = Div,
		FastFourierTransformation = Fft,
		MaxAB = Add,
		MinAB = Sub,
		SumAB = Mul,
		DifferenceAB = Div,
		FFT = Fft
	}
}
