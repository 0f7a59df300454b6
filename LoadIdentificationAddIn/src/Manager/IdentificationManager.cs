using System;
using System.Linq;
using System.Threading;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Exceptions;
using LoadIdentificationAddIn.Interfaces;
using LoadIdentificationAddIn.Tools;

namespace LoadIdentificationAddIn.Manager
{
    /// <summary>
    /// Runs an identification on the device the control hands in: each selected stage excites the
    /// drive, records its scope passes and reads them back; the recordings are then analysed
    /// (frequency response, inertia and friction, current spectrum, step response) and the results
    /// handed on through Finished. The device's parameters are passed through for the control.
    /// </summary>
    public class IdentificationManager
    {
        /// <summary>Samples of a PRBS pass: two 4-byte channels and their validity bytes fit the 32 KiB scope image.</summary>
        private const int PrbsSampleCount = 3200;

        private readonly ITracing Tracer;

        public IIdentificationDevice Device { get; set; }

        public event ProgressReportEventHandler ProgressChanged;

        public event FinishedEventHandler Finished;

        public IdentificationManager()
        {
            Tracer = SystemManager.GetTracing(this);
        }

        #region Device access

        public IParameterResult GetParam(int address, int subAddress)
        {
            return Device.GetParam(address, subAddress, false);
        }

        public IParameterResult GetParam(int address, int subAddress, bool isIndex)
        {
            return Device.GetParam(address, subAddress, isIndex);
        }

        public IParameterResult SetParam(int address, int subAddress, bool isIndex, object data)
        {
            return Device.SetParam(address, subAddress, isIndex, data);
        }

        public void SetAxis(int axis) { Device.SetAxis(axis); }

        public string GetSwVersion() { return Device.GetSwVersion(); }

        public bool ManJogStart(bool direction) { return Device.ManJogStart(direction); }

        public bool ManJogStop() { return Device.ManJogStop(); }

        public bool SetManJogSpeed(float speed) { return Device.SetManJogSpeed(speed); }

        public bool SetRefPos() { return Device.SetRefPos(); }

        public bool SetSpeedCtrlParam(double vp, double tn) { return Device.SetSpeedCtrlParam(vp, tn); }

        public bool SetJParam(double j) { return Device.SetJParam(j); }

        public void SetICtrlParam(double vp, double tn) { Device.SetICtrlParams(vp, tn); }

        /// <summary>Whether the scope is in use (by the PC oscilloscope), so no stage can record.</summary>
        public bool ScopeActive() { return Device.ScopeActive(); }

        /// <summary>Whether the device reports one of the errors that forbid an identification.</summary>
        public bool ErrorActive() { return Device.GetErrorCode() != 0; }

        #endregion

        #region Identification run

        /// <summary>
        /// Runs the stages of identParameters.StagesToExecute one after the other on the device,
        /// analyses what they recorded and raises Finished with the results.
        /// </summary>
        public void IdentificationStart(StageParameters identParameters)
        {
            Tracer.EnterMethod(identParameters);
            var stages = identParameters.StagesToExecute;
            var result = new AnalysisResult();

            if ((stages & Stages.CurrentController) == Stages.CurrentController)
            {
                var currentCtrl = CurrentCtrlManager();
                if (currentCtrl.ICtrl_Optimierung() != 0)
                    throw new StageFailureException("The device did not record the current step.");
                result.CurrentCtrlData = currentCtrl.AnalyseICtrlData(Device.ProcessScopeData(identParameters, Stages.CurrentController, 0, 0).CurrentCtrlData, identParameters);
            }
            if ((stages & Stages.Prbs) == Stages.Prbs)
                result.PrbsData = RunPrbs(identParameters, Stages.Prbs, 0, identParameters.PrbsAmplitude);
            if ((stages & Stages.Prbs_Current) == Stages.Prbs_Current)
                result.PrbsDataCurrent = RunPrbs(identParameters, Stages.Prbs_Current, 1, identParameters.PrbsAmplitude);
            if ((stages & Stages.Prbs_Speed) == Stages.Prbs_Speed)
                result.PrbsDataSpeed = RunPrbs(identParameters, Stages.Prbs_Speed, 2, identParameters.PrbsAmplitudeDrz);
            if ((stages & Stages.Prbs_Position) == Stages.Prbs_Position)
                result.PrbsDataPosition = RunPrbs(identParameters, Stages.Prbs_Position, 3, identParameters.PrbsAmplitudePos);
            if ((stages & Stages.Inertia) == Stages.Inertia)
            {
                RunInertia(identParameters);
                result.InertiaData = AnalyseInertiaData(Device.ProcessScopeData(identParameters, Stages.Inertia, 0, 0).InertiaData);
                result.InertiaData.Vp = Device.GetVpN();
                result.InertiaData.Tn = Device.GetTnN();
                result.InertiaData.Tv = Device.GetTvN();
                result.InertiaData.Tfilt = Device.GetTfiltN();
                result.InertiaData.Fchop = Device.GetFchop();
                result.InertiaData.Temperature = Device.GetMotortemperatur();
            }
            if ((stages & Stages.CurrentAnalysis) == Stages.CurrentAnalysis)
            {
                RunCurrent(identParameters);
                result.CurrentData = AnalyseCurrentData(Device.ProcessScopeData(identParameters, Stages.CurrentAnalysis, 0, 0).CurrentData.Passes[0].MotorCurrentActual, Constants.CurrentSampleRate);
                result.CurrentData.SampleTime1 = result.CurrentData.SampleTime2 = Constants.CurrentSampleRate;
                result.CurrentData.Fchop = Device.GetFchop();
            }
            if ((stages & Stages.Step) == Stages.Step)
            {
                // Step2: a step with the actual settings, then one with the calculated; Step_neu: one with the calculated only.
                bool[] calculated = (stages & Stages.Step2) == Stages.Step2 ? new[] { false, true } : new[] { (stages & Stages.Step_neu) == Stages.Step_neu };
                int passes = calculated.Length;
                var steps = RunStep(identParameters, calculated);
                var recorded = Device.ProcessScopeData(identParameters, Stages.Step, 0, 0).StepResponseData;
                result.StepResponseData_0 = AnalyseStepData(recorded.Passes[0].MotorSpeedActual, Constants.StepSampleRate, identParameters.StepTolerance, steps[0]);
                if (passes == 2)
                    result.StepResponseData_1 = AnalyseStepData(recorded.Passes[1].MotorSpeedActual, Constants.StepSampleRate, identParameters.StepTolerance, steps[1]);
            }

            // Only the stages that were run and analysed are marked as executed.
            result.ExecutedStages = stages & (Stages.CurrentController | Stages.Prbs | Stages.Prbs_Current | Stages.Prbs_Speed | Stages.Prbs_Position | Stages.Inertia | Stages.CurrentAnalysis | Stages.Step | Stages.Step2);
            OnProgress(Stages.ProcessResults, 100);
            Finished?.Invoke(this, new FinishedEventArgs(result));
            Tracer.LeaveMethod();
        }

        /// <summary>
        /// Five PRBS passes, the n-th with a PRBS cycle of n ms, each recorded at the PRBS sample
        /// rate; the controller's filter and inertia settings are restored afterwards.
        /// </summary>
        private AnalysisResultPrbs RunPrbs(StageParameters identParameters, Stages stage, int kindOfAnalysis, float amplitude)
        {
            ChannelTypes[][] channels =
            {
                new[] { ChannelTypes.MotorTorqueSetpoint, ChannelTypes.MotorSpeedActual },
                new[] { ChannelTypes.MotorTorqueSetpoint, ChannelTypes.MotorTorqueActual },
                new[] { ChannelTypes.MotorSpeedSetPoint, ChannelTypes.MotorSpeedActual },
                new[] { ChannelTypes.MotorPositionSetPoint, ChannelTypes.MotorPositionActual },
            };
            int kindOfExitation = (identParameters.StagesToExecute & (Stages.Prbs_Mfe_Do | Stages.Prbs_Mfe_Ra)) != 0 ? (int)Constants.KindOfExitation.MFE : (int)Constants.KindOfExitation.PRBS;
            int mfeWithLowFreq = (identParameters.StagesToExecute & Stages.Prbs_Mfe_LowFreq) != 0 ? 1 : 0;

            Device.PrbsBackupMake();
            try
            {
                Device.ActivateMFE((byte)kindOfExitation);
                Check(Device.SetPrbsParams(0, amplitude, kindOfAnalysis), "PRBS parameters");
                Check(Device.SetScopeParams(new ScopeSettings { SampleRate = Constants.PrbsSampleRate / 1000.0, SampleCount = PrbsSampleCount }, channels[kindOfAnalysis][0], channels[kindOfAnalysis][1], ChannelTypes.Inactive), "scope");
                for (int pass = 1; pass <= 5; pass++)
                {
                    Check(Device.ScopeStart(), "scope start");
                    Device.PrbsStart(pass, kindOfAnalysis, mfeWithLowFreq);
                    WaitWhileScopeActive();
                    Device.PrbsStop();
                    Device.StoreScopeData(Stages.Prbs, pass, kindOfAnalysis, kindOfExitation);
                    OnProgress(stage, pass * 20);
                }
            }
            finally
            {
                Device.PrbsBackupApply();
            }

            OnProgress(Stages.ProcessResults, 0);
            var recorded = Device.ProcessScopeData(identParameters, stage, kindOfAnalysis, kindOfExitation);
            var response = AnalysePrbsData(recorded.PrbsData, kindOfAnalysis, Constants.PrbsSampleRate);
            response.SampleTime = Constants.PrbsSampleRate;
            response.KindOfPlant = kindOfAnalysis;
            response.KindOfExcitation = kindOfExitation;
            response.N_rated = Device.GetRatedSpeedRPM();
            response.M_rated = Device.GetRatedTorque();
            response.M_excitation = Device.GetExcitationAmplitude();
            response.M_offset = Device.GetExcitationOffset();
            response.Fchop = Device.GetFchop();
            response.Vp_Drz = Device.GetVpN();
            response.Tn_Drz = Device.GetTnN();
            response.Tv_Drz = Device.GetTvN();
            response.Tfilt = Device.GetTfiltN();
            response.Vp_Cur = Device.GetVpI();
            response.Tn_Cur = Device.GetTnI();
            response.Vp_Pos = Device.GetVpP();
            return response;
        }

        /// <summary>A triangular speed profile forward and the same backward, each recorded once.</summary>
        private void RunInertia(StageParameters identParameters)
        {
            var profile = Device.GenerateProfile(ProfileTypes.SpeedAsTriangle, identParameters.InertiaTime, identParameters.InertiaSpeed, identParameters.InertiaSpeedIsRpm);
            // The scope runs as slowly as needed for both ramps of the triangle to fit its samples.
            double sampleRate = Math.Max(1.0, Math.Ceiling(2000.0 * identParameters.InertiaTime / Device.SampleCountsInertia));
            RunProfilePasses(Stages.Inertia, profile, 2, new ScopeSettings { SampleRate = sampleRate, SampleCount = Device.SampleCountsInertia },
                ChannelTypes.MotorSpeedActual, ChannelTypes.MotorTorqueActual, ChannelTypes.PositionerBusy);
        }

        /// <summary>Constant speed for the current's spectrum, forward and backward.</summary>
        private void RunCurrent(StageParameters identParameters)
        {
            var profile = Device.GenerateProfile(ProfileTypes.SpeedAsTrapezoid, identParameters.CurrentTime, identParameters.CurrentSpeed, identParameters.CurrentSpeedIsRpm);
            RunProfilePasses(Stages.CurrentAnalysis, profile, 2, new ScopeSettings { SampleRate = Constants.CurrentSampleRate / 1000.0, SampleCount = Device.SampleCountsCurrent },
                ChannelTypes.MotorCurrentActual, ChannelTypes.Inactive, ChannelTypes.Inactive);
        }

        /// <summary>
        /// One speed step per pass (held at constant speed, then braked within the brake time), each
        /// with the actual or the calculated controller settings; gives the settings each step ran with.
        /// </summary>
        private AnalysisResultStep[] RunStep(StageParameters identParameters, bool[] calculated)
        {
            var profile = Device.GenerateProfile(ProfileTypes.SpeedAsStep, identParameters.BrakeTime, identParameters.StepSpeed, identParameters.StepSpeedIsRpm);
            var settings = new ScopeSettings { SampleRate = Constants.StepSampleRate / 1000.0, SampleCount = Device.SampleCountsStep };
            int passes = calculated.Length;
            var steps = new AnalysisResultStep[passes];
            Device.SetScopeParams(settings, ChannelTypes.MotorSpeedActual, ChannelTypes.PositionerBusy, ChannelTypes.Inactive);
            for (int pass = 1; pass <= passes; pass++)
            {
                if (calculated[pass - 1])
                    Device.SetSpeedCtrlParam(identParameters.StepVpCalculated, identParameters.StepTnCalculated);
                steps[pass - 1] = new AnalysisResultStep { Vp = Device.GetVpN(), Tn = Device.GetTnN(), Tv = Device.GetTvN(), Tfilt = Device.GetTfiltN(), Fchop = Device.GetFchop() };
                RecordProfilePass(Stages.Step, profile, pass);
                OnProgress(Stages.Step, pass * 100 / passes);
            }

            if (calculated.Contains(true))
                Device.SetSpeedCtrlParam(identParameters.StepVpActual, identParameters.StepTnActual);
            return steps;
        }

        private void RunProfilePasses(Stages stage, PosProfile profile, int passes, ScopeSettings settings, ChannelTypes ch1, ChannelTypes ch2, ChannelTypes ch3)
        {
            Device.InertiaCurrentBackupMake();
            try
            {
                Check(Device.SetScopeParams(settings, ch1, ch2, ch3), "scope");
                for (int pass = 1; pass <= passes; pass++)
                {
                    // The second pass runs the same profile backwards.
                    if (pass == 2)
                        profile.Target = -profile.Target;
                    RecordProfilePass(stage, profile, pass);
                    OnProgress(stage, pass * 100 / passes);
                }
            }
            finally
            {
                Device.InertiaCurrentBackupApply();
            }
        }

        private void RecordProfilePass(Stages stage, PosProfile profile, int pass)
        {
            Check(Device.SetProfileParams(profile), "profile");
            Check(Device.ScopeStart(), "scope start");
            Check(Device.ProfileStart(0, pass, 0), "profile start");
            WaitWhileScopeActive();
            Device.ProfileStop();
            Device.SetControllerInhibit(true);
            Device.StoreScopeData(stage, pass, 0, 0);
        }

        private void WaitWhileScopeActive()
        {
            Thread.Sleep(Constants.StageDelay);
            while (Device.ScopeActive())
                Thread.Sleep(Constants.PrbsCheckDelay);
        }

        private static void Check(bool done, string what)
        {
            if (!done)
                throw new StageFailureException("The device refused the " + what + ".");
        }

        private void OnProgress(Stages stage, int completion)
        {
            ProgressChanged?.Invoke(this, new ProgressReportEventArgs(stage, completion));
        }

        #endregion

        #region Analysis

        /// <summary>
        /// The frequency response from the recorded passes (sample interval in µs): per pass and
        /// frequency line the answer's spectrum over the excitation's, the passes weighted by the
        /// excitation's power in that line; amplitude in dB, phase in degrees, unwrapped where it
        /// jumps by more than the threshold.
        /// </summary>
        public AnalysisResultPrbs AnalysePrbsData(PrbsScopeData data, int kindOfAnalysis, double sampleRate)
        {
            Func<PrbsPassScopeData, double[]>[][] channels =
            {
                new Func<PrbsPassScopeData, double[]>[] { p => p.TorqueSetpoint, p => p.MotorSpeedActual },
                new Func<PrbsPassScopeData, double[]>[] { p => p.TorqueSetpoint, p => p.TorqueActual },
                new Func<PrbsPassScopeData, double[]>[] { p => p.MotorSpeedSetpoint, p => p.MotorSpeedActual },
                new Func<PrbsPassScopeData, double[]>[] { p => p.MotorPositionSetpoint, p => p.MotorPositionActual },
            };
            var input = channels[kindOfAnalysis][0];
            var output = channels[kindOfAnalysis][1];
            var passes = data.Passes.Where(p => input(p) != null && output(p) != null).ToArray();
            int samples = passes.Min(p => Math.Min(input(p).Length, output(p).Length));
            double dt = sampleRate * 1e-6;

            int lines = samples / 2;
            var crossRe = new double[lines];
            var crossIm = new double[lines];
            var power = new double[lines];
            foreach (var pass in passes)
            {
                FourierResult u = FourierAnalysis.Analyse(input(pass).Take(samples).ToArray());
                FourierResult y = FourierAnalysis.Analyse(output(pass).Take(samples).ToArray());
                for (int k = 1; k < lines; k++)
                {
                    double angle = (y.Phasing[k] - u.Phasing[k]) * Math.PI / 180;
                    double product = y.AbsoluteValues[k] * u.AbsoluteValues[k];
                    crossRe[k] += product * Math.Cos(angle);
                    crossIm[k] += product * Math.Sin(angle);
                    power[k] += u.AbsoluteValues[k] * u.AbsoluteValues[k];
                }
            }

            var used = Enumerable.Range(1, lines - 1).Where(k => power[k] > 0 && (crossRe[k] != 0 || crossIm[k] != 0)).ToArray();
            var phase = used.Select(k => Math.Atan2(crossIm[k], crossRe[k]) * 180 / Math.PI).ToArray();
            for (int i = 1; i < phase.Length; i++)
                while (phase[i] - phase[i - 1] > Constants.PhaseResponseJumpThreshold)
                    phase[i] -= 360;

            var times = new PrbsScopeData { Passes = data.Passes.Select(p => new PrbsPassScopeData
            {
                TorqueSetpoint = TimePoints(p.TorqueSetpoint, dt),
                TorqueActual = TimePoints(p.TorqueActual, dt),
                MotorSpeedSetpoint = TimePoints(p.MotorSpeedSetpoint, dt),
                MotorSpeedActual = TimePoints(p.MotorSpeedActual, dt),
                MotorPositionSetpoint = TimePoints(p.MotorPositionSetpoint, dt),
                MotorPositionActual = TimePoints(p.MotorPositionActual, dt),
            }).ToArray() };

            return new AnalysisResultPrbs
            {
                Frequency = used.Select(k => k / (samples * dt)).ToArray(),
                Amplitude = used.Select(k => 20 * Math.Log10(Math.Sqrt(crossRe[k] * crossRe[k] + crossIm[k] * crossIm[k]) / power[k])).ToArray(),
                Phase = phase,
                ScopeDataValue = data,
                ScopeDataTime = times,
            };
        }

        /// <summary>
        /// The inertia from the forward and backward run: torque = J·acceleration + friction, fitted
        /// over both runs with the friction taken as one constant per run; what is left of the torque
        /// is the friction over speed.
        /// </summary>
        public AnalysisResultInertia AnalyseInertiaData(InertiaScopeData data)
        {
            double dt = data.SampleRate * 1e-3;
            var forward = data.Passes[0];
            var backward = data.Passes[1];
            double[] accForward = Acceleration(forward.MotorSpeedActual, dt), accBackward = Acceleration(backward.MotorSpeedActual, dt);

            // Least squares for J with one offset per run: the covariance of torque and
            // acceleration over the variance of the acceleration, summed over both runs.
            double covariance = Covariance(accForward, forward.MotorTorqueActual) + Covariance(accBackward, backward.MotorTorqueActual);
            double variance = Covariance(accForward, accForward) + Covariance(accBackward, accBackward);
            double inertia = covariance / variance;

            var speed = forward.MotorSpeedActual.Concat(backward.MotorSpeedActual).ToArray();
            var friction = forward.MotorTorqueActual.Select((t, i) => t - inertia * accForward[i])
                .Concat(backward.MotorTorqueActual.Select((t, i) => t - inertia * accBackward[i])).ToArray();

            return new AnalysisResultInertia
            {
                InertiaTotal = inertia,
                AccMax = Math.Round(accForward.Concat(accBackward).Max(a => Math.Abs(a)), 1),
                FrictionSpeed = speed,
                FrictionTorque = friction,
                TimeForward = SignalTransformation.GetTimePoints(forward.MotorSpeedActual.Length, dt),
                TimeBackward = SignalTransformation.GetTimePoints(backward.MotorSpeedActual.Length, dt),
                MotorSpeedActualForward = forward.MotorSpeedActual,
                MotorSpeedActualBackward = backward.MotorSpeedActual,
                MotorTorqueActualForward = forward.MotorTorqueActual,
                MotorTorqueActualBackward = backward.MotorTorqueActual,
            };
        }

        /// <summary>The current over time and its spectrum (sample interval in µs); its strongest line beside the mean is the base frequency.</summary>
        public AnalysisResultCurrent AnalyseCurrentData(double[] current, double sampleRate)
        {
            double dt = sampleRate * 1e-6;
            FourierResult spectrum = FourierAnalysis.Analyse(current);
            var frequency = Enumerable.Range(0, spectrum.AbsoluteValues.Length).Select(k => k / (current.Length * dt)).ToArray();
            int strongest = Enumerable.Range(1, spectrum.AbsoluteValues.Length - 1).OrderByDescending(k => spectrum.AbsoluteValues[k]).First();
            return new AnalysisResultCurrent
            {
                TimeDomainTime = SignalTransformation.GetTimePoints(current.Length, dt),
                TimeDomainAmplitude = current,
                FreqDomainFrequency = frequency,
                FreqDomainAmplitude = spectrum.AbsoluteValues,
                BaseFrequency = frequency[strongest],
            };
        }

        /// <summary>
        /// Overshoot, rise and settling time of a speed step (sample interval in µs) against its
        /// final value, taken as the mean of the recording's last tenth; the tolerance band is in
        /// percent of the final value.
        /// </summary>
        public AnalysisResultStep AnalyseStepData(double[] speed, double sampleRate, int tolerancePercent, AnalysisResultStep settings)
        {
            double dt = sampleRate * 1e-6;
            double final = speed.Skip(speed.Length - Math.Max(1, speed.Length / 10)).Average();
            double band = Math.Abs(final) * tolerancePercent / 100.0;
            int rise = Array.FindIndex(speed, v => Math.Abs(v) >= Math.Abs(final) - band);
            int lastOutside = Array.FindLastIndex(speed, v => Math.Abs(v - final) > band);

            var result = settings ?? new AnalysisResultStep();
            result.Time = SignalTransformation.GetTimePoints(speed.Length, dt);
            result.MotorSpeedActual = speed;
            result.PercentageOvershoot = Math.Max(0, (speed.Max(v => Math.Abs(v)) - Math.Abs(final)) / Math.Abs(final) * 100);
            result.RiseTime = Math.Round(rise * dt, 4);
            result.SettlingTime = Math.Round((lastOutside + 1) * dt, 4);
            result.NeverSettled = lastOutside == speed.Length - 1;
            return result;
        }

        /// <summary>
        /// The current controller's step: the plant fitted to it (written into data's Strecke values)
        /// and the PI current controller for the fitted plant.
        /// </summary>
        public AnalysisResultCurrentCtrl AnalyseCurrentCtrlData(CurrentCtrlScopeData scopedata, CurrentCtrlDataStorage data)
        {
            return CurrentCtrlManager().AnalyseICtrlData(scopedata, data);
        }

        private ICtrlManager CurrentCtrlManager()
        {
            var currentCtrl = new ICtrlManager { Device = Device };
            currentCtrl.ProgressChanged += (sender, e) => ProgressChanged?.Invoke(this, e);
            return currentCtrl;
        }

        private static double[] TimePoints(double[] channel, double dt)
        {
            return channel == null ? null : SignalTransformation.GetTimePoints(channel.Length, dt);
        }

        /// <summary>The speed's derivative in 1/s² (speed in rpm, dt in s), by central differences.</summary>
        private static double[] Acceleration(double[] speed, double dt)
        {
            var acc = new double[speed.Length];
            for (int i = 0; i < speed.Length; i++)
            {
                int before = Math.Max(0, i - 1), after = Math.Min(speed.Length - 1, i + 1);
                acc[i] = (speed[after] - speed[before]) / ((after - before) * dt) * 2 * Math.PI / 60;
            }

            return acc;
        }

        private static double Covariance(double[] a, double[] b)
        {
            double meanA = a.Average(), meanB = b.Average();
            return a.Select((x, i) => (x - meanA) * (b[i] - meanB)).Sum();
        }

        #endregion

        #region Speed controller from the frequency response

        /// <summary>
        /// The reset time Tn (s) of a PI speed controller that gives the open loop (controller,
        /// measured plant, feedback filter PT1 with actualFeedbackFilterTime in s) the desired phase
        /// margin (degrees) at the desired crossover frequency (Hz).
        /// </summary>
        public double CalculateResetTime(AnalysisResultPrbs data, double desiredPhaseMargin, double desiredCrossOverFreq, double actualFeedbackFilterTime)
        {
            double omega = 2 * Math.PI * desiredCrossOverFreq;
            double plantPhase = Interpolate(data.Frequency, data.Phase, desiredCrossOverFreq);
            double filterPhase = -Math.Atan(omega * actualFeedbackFilterTime) * 180 / Math.PI;
            // The PI controller's phase is -atan(1/(ω·Tn)); it has to make up the rest to -180° + margin.
            double controllerPhase = -180 + desiredPhaseMargin - plantPhase - filterPhase;
            return 1 / (omega * Math.Tan(-controllerPhase * Math.PI / 180));
        }

        /// <summary>The gain Vp for which the open loop with reset time resetTime (s) crosses 0 dB at the desired crossover frequency (Hz).</summary>
        public double CalculateGain(AnalysisResultPrbs data, double desiredCrossOverFreq, double resetTime, double actualFeedbackFilterTime)
        {
            double omega = 2 * Math.PI * desiredCrossOverFreq;
            double plant = Math.Pow(10, Interpolate(data.Frequency, data.Amplitude, desiredCrossOverFreq) / 20);
            double controller = Math.Sqrt(1 + 1 / Math.Pow(omega * resetTime, 2));
            double filter = 1 / Math.Sqrt(1 + Math.Pow(omega * actualFeedbackFilterTime, 2));
            return Math.Sign(resetTime) / (plant * controller * filter);
        }

        private static double Interpolate(double[] x, double[] y, double at)
        {
            int upper = Array.FindIndex(x, v => v >= at);
            if (upper <= 0)
                return y[upper < 0 ? y.Length - 1 : 0];
            return y[upper - 1] + (y[upper] - y[upper - 1]) * (at - x[upper - 1]) / (x[upper] - x[upper - 1]);
        }

        #endregion
    }
}
