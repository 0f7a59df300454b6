/*
 * Window functions for the FFT math operation; every member except None carries a Description
 * attribute text.
 */
using System.ComponentModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	public enum WindowFunction
	{
		/// <summary>
		/// None has no Description attribute.
		/// </summary>
		None = 0,
		[Description("Bartlett")]
		Bartlett,
        [Description("Triangular")]
        Triangular,
        [Description("Hanning")]
        Hanning,
        [Description("Hamming")]
        Hamming,
		[Description("Blackman")]
		Blackman,
        [Description("Blackman-Harris")]
        BlackmanHarris,
        [Description("Blackman-Nuttall")]
        BlackmanNuttall,
        [Description("Flat Top")]
        FlatTop,
        /// <summary>
        /// Rectangular is an alias with the same value as None, so the two compare equal.
        /// </summary>
        Rectangular = None
    }
}
