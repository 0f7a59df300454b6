using System;
using System.Linq;
using LoadIdentificationAddIn.Tools;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The load identification add-in's analysis core (188): the frequency response of a recorded
    /// excitation and answer, and the model fit on it.
    /// </summary>
    public class LoadIdentificationTests
    {
        [Fact]
        public void FourierAnalysisOfARecordedMultiSineFitsTheLagsTimeConstant()
        {
            // A first-order lag with T = 10 ms, recorded for 0.1 s at 10 kHz while a multi-sine of
            // 10 Hz to 300 Hz (whole periods) drives it: its steady answer per line is |G|·sin(ωt + φ).
            const double T = 0.01, dt = 1e-4;
            const int samples = 1000;
            var lines = Enumerable.Range(1, 30).ToArray();
            var excitation = new double[samples];
            var answer = new double[samples];
            for (int n = 0; n < samples; n++)
                foreach (int k in lines)
                {
                    double omega = 2 * Math.PI * k * 10, t = n * dt;
                    excitation[n] += Math.Sin(omega * t);
                    answer[n] += Math.Sin(omega * t - Math.Atan(omega * T)) / Math.Sqrt(1 + omega * omega * T * T);
                }

            FourierResult input = FourierAnalysis.Analyse(excitation), output = FourierAnalysis.Analyse(answer);
            double[] frequency = lines.Select(k => k * 10.0).ToArray();
            double[] amplitude = lines.Select(k => 20 * Math.Log10(output.AbsoluteValues[k] / input.AbsoluteValues[k])).ToArray();
            double[] phase = lines.Select(k => output.Phasing[k] - input.Phasing[k]).ToArray();

            FittingResult fit = Fitting.fitCTRL_PT1(frequency, amplitude, phase);

            Assert.True(fit.converged);
            Assert.Equal(T, fit.Tsi, 4);
        }
    }
}
