using System;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// Radix-2 fast Fourier transform of a power-of-two number of values, in place. The real
    /// transform packs its result as data[0] = the DC term, data[1] = the term at half the
    /// sampling frequency, then the real and imaginary parts of each further frequency.
    /// </summary>
    internal sealed class Lomont4FFT : IFastFftCalculationStrategy
    {
        private int _size;

        public void Initialize(int size)
        {
            if (size < 2 || (size & (size - 1)) != 0)
            {
                throw new ArgumentException("The size must be a power of two.", nameof(size));
            }
            _size = size;
        }

        /// <summary>Transforms interleaved complex values (real, imaginary) in place.</summary>
        public void FFT(double[] data, bool forward)
        {
            var n = data.Length / 2;
            for (int i = 1, j = 0; i < n; i++)
            {
                var bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                {
                    j ^= bit;
                }
                j ^= bit;
                if (i < j)
                {
                    Swap(data, 2 * i, 2 * j);
                    Swap(data, 2 * i + 1, 2 * j + 1);
                }
            }
            for (var length = 2; length <= n; length <<= 1)
            {
                var angle = (forward ? -2 : 2) * Math.PI / length;
                for (var start = 0; start < n; start += length)
                {
                    for (var k = 0; k < length / 2; k++)
                    {
                        var wr = Math.Cos(angle * k);
                        var wi = Math.Sin(angle * k);
                        var a = 2 * (start + k);
                        var b = 2 * (start + k + length / 2);
                        var tr = data[b] * wr - data[b + 1] * wi;
                        var ti = data[b] * wi + data[b + 1] * wr;
                        data[b] = data[a] - tr;
                        data[b + 1] = data[a + 1] - ti;
                        data[a] += tr;
                        data[a + 1] += ti;
                    }
                }
            }
        }

        /// <summary>Transforms real values in place into the packed spectrum.</summary>
        public void RealFFT(double[] data, bool forward)
        {
            var n = _size > 0 ? _size : data.Length;
            var complex = new double[2 * n];
            for (var i = 0; i < n; i++)
            {
                complex[2 * i] = data[i];
            }
            FFT(complex, forward);
            data[0] = complex[0];
            data[1] = complex[n];
            for (var k = 1; k < n / 2; k++)
            {
                data[2 * k] = complex[2 * k];
                data[2 * k + 1] = complex[2 * k + 1];
            }
        }

        private static void Swap(double[] data, int a, int b)
        {
            var t = data[a];
            data[a] = data[b];
            data[b] = t;
        }
    }
}
