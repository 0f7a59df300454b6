using System;

namespace LoadIdentificationAddIn.Tools
{
    /// <summary>
    /// Diese Klasse liefert Daten bzgl. des Frequenzspektrums eines Signals
    /// </summary>
    public static class FourierAnalysis
    {
        /// <summary>
        /// Diese Methode führt die Fourier-Analyse durch
        /// </summary>
        /// <param name="signal">Das Eingangssignal.</param>
        /// <returns>Das Ergebnis enthält die Amplituden und den Phasenwinkel</returns>
        public static FourierResult Analyse(double[] signal)
        {
            FourierResult result;

            int N = signal.Length;
            // Only bins 0 to N/2-1 are computed; an odd final sample is still summed, but it adds
            // no extra bin.
            int m = N / 2;
            double[] fcos = new double[m];
            double[] fsin = new double[m];
            double[] values = new double[m];
            double[] angle = new double[m];

            for (int i = 0; i < m; i++)
            {
                fcos[i] = 0;
                fsin[i] = 0;
                for (int k = 0; k < N; k++)
                {
                    // A direct DFT costing O(N²); suitable only for short signals.
                    fcos[i] += signal[k] * Math.Cos(((double)i * k * 2 * Math.PI) / N);
                    fsin[i] += signal[k] * (-Math.Sin(((double)i * k * 2 * Math.PI) / N));
                }
                values[i] = Math.Sqrt(fcos[i] * fcos[i] + fsin[i] * fsin[i]);   // Absolutwert
                // Dividing by N/2 scales a sine of amplitude A to A; the DC bin comes out doubled.
                values[i] /= m;                                                 // Normierung   
                angle[i] = Math.Atan2(fsin[i], fcos[i]) * 180 / Math.PI;        // Phasenwnikel
            }    
            
            result = new FourierResult()
                {
                    AbsoluteValues = values,
                    Phasing = angle
                };

            return result;
        }
    }
}
