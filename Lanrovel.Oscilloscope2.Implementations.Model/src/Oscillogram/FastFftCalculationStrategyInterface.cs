/*
 * Declares the FFT contracts: full and real transforms over a double array with a direction flag,
 * plus a variant that adds an Initialize step taking a size.
 */
using Lanrovel.Oscilloscope2.Implementations.Model.Annotations;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    internal interface IFastFftCalculationStrategy : IFftCalculationStrategy
    {
        /// <summary>
        /// Initializes the specified size.
        /// </summary>
        /// <param name="size">The size.</param>
        void Initialize(int size);
    }

    internal interface IFftCalculationStrategy
    {
	    void FFT(double[] data, bool forward);

	    void RealFFT(double[] data, bool forward);
    }
}
