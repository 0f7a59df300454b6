using System;
using System.Numerics;
using System.Threading;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Exceptions;
using LoadIdentificationAddIn.Interfaces;
using LoadIdentificationAddIn.Strecke;

namespace LoadIdentificationAddIn.Manager
{
    /// <summary>
    /// The current controller stage: the drive steps its direct current while the scope records it;
    /// the plant (stator resistance, inductances, filter time) is fitted to the recorded step by the
    /// evolutionary optimiser of CStrecke, and the PI current controller is set for the fitted plant
    /// the way the device's calcICtrlParam sets it from the motor data.
    /// </summary>
    internal class ICtrlManager : ICurrentCtrlOptimization
    {
        /// <summary>The scope's sample interval in µs (the controller's 16 kHz) and the samples the fit reads.</summary>
        private const double SampleTime = 62.5;
        private const int SampleCount = 160;

        /// <summary>The drive's motor control test mode that steps the direct current to the rated peak current.</summary>
        private const int TestmodusStromsprung = 1;

        public IIdentificationDevice Device { get; set; }

        public event ProgressReportEventHandler ProgressChanged;

        /// <summary>Records the current step (pass 1) with the drive's controller settings; 0 when it was recorded.</summary>
        public int ICtrl_Optimierung()
        {
            int testmodus = Device.GetTestmodusMotorregelung();
            Device.InertiaCurrentBackupMake();
            try
            {
                if (!Device.SetScopeParams(new ScopeSettings { SampleRate = SampleTime / 1000.0, SampleCount = SampleCount }, ChannelTypes.ActualDirectCurrent, ChannelTypes.DirectVoltage, ChannelTypes.DirectCurrentSet) || !Device.ScopeStart())
                    return -1;
                Device.SetTestmodusMotorregelung(TestmodusStromsprung);
                Device.SetControllerInhibit(false);
                Thread.Sleep(Constants.StageDelay);
                while (Device.ScopeActive())
                    Thread.Sleep(Constants.PrbsCheckDelay);
                Device.SetControllerInhibit(true);
                OnProgressChanged(10);
                return Device.StoreScopeData(Stages.CurrentController, 1, 0, 0) ? 0 : -1;
            }
            finally
            {
                Device.SetTestmodusMotorregelung(testmodus);
                Device.InertiaCurrentBackupApply();
            }
        }

        /// <summary>Fits the plant to the recorded step with the device's motor and drive data.</summary>
        public AnalysisResultCurrentCtrl AnalyseICtrlData(CurrentCtrlScopeData scopedata, StageParameters parameters)
        {
            return AnalyseICtrlData(scopedata, DeviceData());
        }

        /// <summary>
        /// Fits the plant to the recorded step (its set current taken from the recording) and gives the
        /// PI controller for it: Vp = σLs / 0.34 ms in V/A, Tn = σLs / Rs in ms.
        /// </summary>
        public AnalysisResultCurrentCtrl AnalyseICtrlData(CurrentCtrlScopeData scopedata, CurrentCtrlDataStorage data)
        {
            data.I_Sprungantwort_Sollstrom = scopedata.Passes[0].DirectCurrentSet;
            var strecke = new CStrecke();
            strecke.ProgressChanged += (sender, e) => ProgressChanged?.Invoke(this, e);
            if (!strecke.Streckennachbildung(scopedata, data))
                throw new StageFailureException("The plant's simulation does not follow the recorded current step.");

            double ls = data.Strecke_Hauptinduktivitaet + data.Strecke_Streuinduktivitaet;
            double sigmaLs = ls - data.Strecke_Hauptinduktivitaet * data.Strecke_Hauptinduktivitaet / ls;
            OnProgressChanged(100);
            return new AnalysisResultCurrentCtrl { Vp = sigmaLs / 0.00034, Tn = sigmaLs / data.Strecke_Staenderwiderstand * 1000 };
        }

        /// <summary>
        /// The rated flux linkage (Vs, rms) from the motor's rated point: what is left of the phase
        /// voltage after the stator resistance and the leakage inductance, over the angular frequency.
        /// </summary>
        public static double Berechnung_Nennfluss(double cosPhi, double nennspannung, double nennstrom, double nennfrequenz, double rs, double lss)
        {
            double omega = 2 * Math.PI * nennfrequenz;
            Complex strom = Complex.FromPolarCoordinates(nennstrom, -Math.Acos(cosPhi));
            Complex spannung = nennspannung / Math.Sqrt(3) - new Complex(rs, omega * lss) * strom;
            return spannung.Magnitude / omega;
        }

        /// <summary>The drive's and the motor's data that the plant's simulation takes.</summary>
        private CurrentCtrlDataStorage DeviceData()
        {
            var data = new CurrentCtrlDataStorage
            {
                Geraet_Devicename = Device.GetType().Name.Replace("IdentificationDevice", ""),
                Geraet_Regelungsart = Device.GetMotorCtrl(),
                Geraet_maxUCtrl = Device.GetZwischenkreisspannung() / Math.Sqrt(3),
                Geraet_VpIRegler = Device.GetVpI(),
                Geraet_TnIRegler = Device.GetTnI(),
                Motor_Staenderwiderstand = Device.GetMotorStaenderwiderstand(),
                Motor_Rotorwiderstand = Device.GetMotorRotorwiderstand(),
                Motor_Streuinduktivitaet = Device.GetMotorStreuinduktivitaet(),
                Motor_Hauptinduktivitaet = Device.GetMotorHauptinduktivitaet(),
                Motor_Nennstrom = Device.GetNennstrom(),
                Motor_Nennfrequenz = Device.GetMotorNennfrequenz(),
                Motor_Nennspannung = Device.GetMotorNennspannung(),
                Motor_CosPhi = Device.GetMotorCosPhi(),
                Motor_ImaxLssSat = Device.GetImaxLssSaettigungskennlinie(),
                triggeroffset = Device.GetOffsetTrigger(),
            };
            data.Geraet_SetSchaltfrequenz(Device.GetSchaltfrequenz());
            data.Geraet_Set_nenn_Geraetestrom((int)Device.GetMaxDeviceCurrent());
            for (int i = 0; i < 16; i++)
            {
                data.Geraet_Set_WRK_I(i, Device.GetWRK_I(i));
                data.Geraet_Set_WRK_U(i, Device.GetWRK_U(i));
            }

            for (int i = 0; i < 17; i++)
            {
                data.Motor_SetLssKennlinie(i, Device.GetLssKennlinie(i));
                data.Motor_SetLhKennlinie(i, Device.GetLhKennlinie(i));
            }

            data.StromAmplitude = Math.Sqrt(2) * data.Motor_Nennstrom;
            data.Motor_Nennfluss = Berechnung_Nennfluss(data.Motor_CosPhi, data.Motor_Nennspannung, data.Motor_Nennstrom, data.Motor_Nennfrequenz, data.Motor_Staenderwiderstand, data.Motor_Streuinduktivitaet);
            return data;
        }

        private void OnProgressChanged(int completion)
        {
            ProgressChanged?.Invoke(this, new ProgressReportEventArgs(Stages.CurrentController, completion));
        }
    }
}
