using System;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Windows.Forms;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.GUI;
using LoadIdentificationAddIn.Manager;
using LoadIdentificationAddIn.Tools;
using Lanrovel.Tests.MainProgram;
using Xunit;
using ZedGraph;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The load identification add-in's analysis core (188): the frequency response of a recorded
    /// excitation and answer, and the model fit on it.
    /// </summary>
    [Collection("MainProgram")]
    public class LoadIdentificationTests
    {
        [Fact]
        public void ProgramLoadsTheAddInWhosePageDrivesThe9400()
        {
            // Without the add-on installed the drive gets no tab; behind that check the add-in's page identifies on the 9400.
            Assert.Equal(new[] { "False", "IdentificationControl", "IdentificationDevice9400" }, ProgramSession.Current.ShowLoadIdentificationPage("E94AFHB0000", "12.0.0.0"));
        }

        [Fact]
        public void ACommandTheDriveNeverConfirmsEndsInAWriteErrorInsteadOfWaitingForever()
        {
            Assert.Equal("ParamWriteException", ProgramSession.Current.InhibitSimulated9400ThroughLoadIdentification());
        }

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
    
        [Fact]
        public void TwoSidedCouplingFitGivesTheDampingOfTheZeroAndPolePairs()
        {
            // Zero pairs at 50 Hz and 200 Hz with damping 0.05, pole pairs at 80 Hz and 300 Hz with
            // damping 0.1, behind the integrator 1/(j·f), measured every 0.25 Hz up to 500 Hz.
            Func<double, double, double, Complex> pair = (f, f0, d) => new Complex(1 - f * f / (f0 * f0), 2 * d * f / f0);
            double[] frequency = Enumerable.Range(1, 2000).Select(k => k * 0.25).ToArray();
            Complex[] answer = frequency.Select(f => pair(f, 50, 0.05) * pair(f, 200, 0.05) / (pair(f, 80, 0.1) * pair(f, 300, 0.1)) / new Complex(0, f)).ToArray();

            FittingResult fit = Fitting.fitDMS2(frequency, answer.Select(g => 20 * Math.Log10(g.Magnitude)).ToArray(), answer.Select(g => g.Phase * 180 / Math.PI).ToArray(), 0, 0, 0);

            // The extrema lie on the measured grid, not exactly at the pairs' frequencies.
            Assert.InRange(fit.koeffizient.DF1, 0.045, 0.055);
            Assert.InRange(fit.koeffizient.DF2, 0.045, 0.055);
            Assert.InRange(fit.koeffizient.D1, 0.09, 0.12);
        }

        [Fact]
        public void TimeBoxWithLettersIsMarkedInvalid()
        {
            using (var box = new TextBox { Text = "2s" })
            {
                Assert.False(ValueParser.UpdateTimeBox(box));
                Assert.Equal(Color.Red, box.ForeColor);
            }
        }

        [Fact]
        public void ManagerTunesTheSpeedControllerFromRecordedPrbsPasses()
        {
            // A load of J = 0.01 kg·m² with viscous friction d = 0.1 Nm·s, sampled at 1 ms as the
            // scope does: ω[n+1] = a·ω[n] + (1 - a)/d·T[n]. Five PRBS passes, the n-th holding each
            // bit for n ms, each recorded over one period of 3200 samples once the load is settled.
            const double J = 0.01, d = 0.1, dt = 1e-3, toRpm = 60 / (2 * Math.PI);
            const int samples = 3200;
            double a = Math.Exp(-d / J * dt);
            uint lfsr = 0x1u;
            var passes = Enumerable.Range(1, 5).Select(n =>
            {
                var torque = new double[samples];
                for (int i = 0; i < samples; i++)
                {
                    if (i % n == 0)
                        lfsr = (lfsr >> 1) ^ (uint)(-(int)(lfsr & 1u) & 0xB400u);
                    torque[i] = (lfsr & 1u) == 1 ? 2.0 : -2.0;
                }

                var speed = new double[samples];
                double omega = 0;
                for (int i = 0; i < 2 * samples; i++)
                {
                    if (i >= samples)
                        speed[i - samples] = omega * toRpm;
                    omega = a * omega + (1 - a) / d * torque[i % samples];
                }

                return new PrbsPassScopeData { TorqueSetpoint = torque, MotorSpeedActual = speed };
            }).ToArray();

            var manager = new IdentificationManager();
            AnalysisResultPrbs response = manager.AnalysePrbsData(new PrbsScopeData { Passes = passes }, 0, 1000);
            const double crossOver = 30, phaseMargin = 60, filterTime = 0.001;
            double tn = manager.CalculateResetTime(response, phaseMargin, crossOver, filterTime);
            double vp = manager.CalculateGain(response, crossOver, tn, filterTime);

            // The open loop with the load's own response crosses 0 dB at 30 Hz with 60° to spare.
            double w = 2 * Math.PI * crossOver;
            Complex z = Complex.Exp(new Complex(0, w * dt));
            Complex load = toRpm * (1 - a) / d / (z - a);
            Complex loop = vp * (1 + 1 / new Complex(0, w * tn)) * load / new Complex(1, w * filterTime);
            Assert.Equal(1.0, loop.Magnitude, 3);
            Assert.Equal(phaseMargin, 180 + loop.Phase * 180 / Math.PI, 2);
            Assert.InRange(tn, 0.001, 1);
        }

        [Fact]
        public void ManagerFitsThePlantOfARecordedCurrentStep()
        {
            // A stator of R = 2.5 Ω and L = 12 mH behind a 0.1 ms current filter; the drive's PI
            // current controller (Vp = 20 V/A, Tn = 2 ms, at 16 kHz) puts out its voltage a period
            // late and at 85 %, as the 9400 does, and steps the current to 7.07 A at sample 40. The
            // scope records each controller period; the motor's data sheet says 2 Ω and 10 mH.
            const double R = 2.5, L = 0.012, T1 = 1e-4, vp = 20, tn = 0.002, ts = 62.5e-6, amplitude = 5 * 1.4142135623730951;
            var set = Enumerable.Range(0, 160).Select(k => k < 40 ? 0 : amplitude).ToArray();
            var actual = new double[160];
            double coil = 0, measured = 0, integral = 0, output = 0;
            for (int k = 32; k < 160; k++)
            {
                actual[k] = measured;
                double applied = 0.85 * output, error = set[k] - measured;
                integral += vp * ts / tn * error;
                output = vp * error + integral;
                for (int n = 0; n < 100; n++)
                {
                    coil += (applied - R * coil) / L * ts / 100;
                    measured += (coil - measured) / T1 * ts / 100;
                }
            }

            var data = new CurrentCtrlDataStorage
            {
                Geraet_Devicename = "9400", Geraet_Regelungsart = 1, Geraet_maxUCtrl = 400, Geraet_VpIRegler = vp, Geraet_TnIRegler = tn * 1000,
                Motor_Staenderwiderstand = 2, Motor_Streuinduktivitaet = 0.01, Motor_ImaxLssSat = 10, StromAmplitude = amplitude,
            };
            data.Geraet_SetSchaltfrequenz("16kHz var");
            data.Geraet_Set_nenn_Geraetestrom(10);
            for (int i = 0; i < 16; i++)
                data.Geraet_Set_WRK_I(i, 10 * (i + 1));
            for (int i = 0; i < 17; i++)
                data.Motor_SetLssKennlinie(i, 1);

            var pass = new CurrentCtrlPassScopeData { ActualDirectCurrent = actual, DirectCurrentSet = set };
            AnalysisResultCurrentCtrl controller = new IdentificationManager().AnalyseCurrentCtrlData(new CurrentCtrlScopeData { Passes = new[] { pass } }, data);

            Assert.InRange(data.Strecke_Staenderwiderstand, 0.9 * R, 1.1 * R);
            Assert.InRange(data.Strecke_Streuinduktivitaet, 0.95 * L, 1.05 * L);
            Assert.Equal(data.Strecke_Streuinduktivitaet / 0.00034, controller.Vp, 6);
            Assert.Equal(data.Strecke_Streuinduktivitaet / data.Strecke_Staenderwiderstand * 1000, controller.Tn, 6);
        }

        [Fact]
        public void InertiaIsFittedFromTheForwardAndBackwardRun()
        {
            // A triangle to ±1500 rpm and back in 0.5 s each way, sampled at 1 ms; the torque is the
            // inertia's J·dω/dt plus 0.3 Nm of friction against the motion.
            const double J = 0.004;
            Func<double, InertiaPassScopeData> run = sign =>
            {
                var speed = Enumerable.Range(0, 1000).Select(i => sign * 1500 * (i < 500 ? i : 1000 - i) / 500.0).ToArray();
                var torque = Enumerable.Range(0, 1000).Select(i => J * sign * (i < 500 ? 1 : -1) * 3000 * 2 * Math.PI / 60 + sign * 0.3).ToArray();
                return new InertiaPassScopeData { MotorSpeedActual = speed, MotorTorqueActual = torque };
            };

            var result = new IdentificationManager().AnalyseInertiaData(new InertiaScopeData { Passes = new[] { run(1), run(-1) }, SampleRate = 1 });

            Assert.Equal(J, result.InertiaTotal, 4);
            Assert.Equal(314.2, result.AccMax, 1);
            Assert.Equal(0.3, result.FrictionTorque[250], 2);
        }

        [Fact]
        public void SelectingAMeasurementOfThreePassesChecksOnlyTheirBoxes()
        {
            using (var page = new IdentificationControl())
            {
                Field<AnalysisResultPrbs[]>(page, "CurvesPrbsData")[0] = Measurement(3);
                Field<RadioButton>(page, "radioSelBode1").Checked = true;

                Assert.True(Field<CheckBox>(page, "cBBodeDrzPartHide3").Checked);
                var fourth = Field<CheckBox>(page, "cBBodeDrzPartHide4");
                Assert.False(fourth.Checked);
                // Checked by hand or as a stored measurement's activation checks all five: no pass to draw.
                fourth.Checked = true;
            }
        }

        [Fact]
        public void APassShownAgainDrawsItsTorqueOverTheTorqueTimes()
        {
            using (var page = new IdentificationControl())
            {
                Field<AnalysisResultPrbs[]>(page, "CurvesPrbsData")[0] = Measurement(5);
                Field<RadioButton>(page, "radioSelBode1").Checked = true;
                var pass = Field<CheckBox>(page, "cBBodeDrzPartHide1");
                pass.Checked = false;
                pass.Checked = true;

                LineItem torque = Field<LineItem[]>(page, "CurvesBodeTrq")[0];
                Assert.Equal(new[] { 0, 0.001, 0.002 }, Enumerable.Range(0, torque.Points.Count).Select(i => torque.Points[i].X));
            }
        }

        /// <summary>A measurement of that many passes, the torque sampled every 1 ms, the speed every 2 ms.</summary>
        private static AnalysisResultPrbs Measurement(int passes)
        {
            Func<double, PrbsScopeData> data = step => new PrbsScopeData { Passes = Enumerable.Range(0, passes).Select(p => new PrbsPassScopeData
            {
                TorqueSetpoint = new[] { 0, step, 2 * step },
                MotorSpeedActual = new[] { 0, 2 * step, 4 * step },
            }).ToArray() };
            return new AnalysisResultPrbs { ScopeDataTime = data(0.001), ScopeDataValue = data(1) };
        }

        private static T Field<T>(IdentificationControl page, string name)
        {
            return (T)typeof(IdentificationControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }
    }
}
