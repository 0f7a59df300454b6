using System;
using System.IO;
using System.Text.RegularExpressions;

namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// What the current controller stage's plant fit works on and gives: the drive's settings
    /// (Geraet_*: control mode, current controller, switching frequency, output voltage limit, the
    /// inverter error voltage table), the motor's data sheet values (Motor_*: SI units, inductances
    /// in H, with the saturation curves as factors), the recorded step's set current, and the fitted
    /// plant (Strecke_*) with its simulated step (Nachbildung_*, one value per scope sample).
    /// </summary>
    public class CurrentCtrlDataStorage
    {
        /// <summary>Samples of the current step that the fit simulates and logs.</summary>
        private const int Samples = 160;

        private readonly double[] wrkI = new double[16], wrkU = new double[16];
        private readonly double[] lssKennlinie = new double[17], lhKennlinie = new double[17];
        private readonly double[][] nachbildung = new double[9][];
        private string schaltfrequenz = "";
        private int nennGeraetestrom;

        public CurrentCtrlDataStorage()
        {
            for (int i = 0; i < nachbildung.Length; i++)
                nachbildung[i] = new double[Samples];
        }

        /// <summary>The folder the fit writes its log into; it ends with a directory separator.</summary>
        public string foldername { get; set; } = Path.GetTempPath();

        public int triggeroffset { get; set; }

        /// <summary>The step's set amplitude in A.</summary>
        public double StromAmplitude { get; set; }

        /// <summary>The recorded step's set current per scope sample.</summary>
        public double[] I_Sprungantwort_Sollstrom { get; set; }

        public double I_Sprungantwort_GetSollstrom(int index) { return I_Sprungantwort_Sollstrom[index]; }

        #region Device
        /// <summary>The motor control mode: 1 is the linked control, which has no main inductance and no rotor circuit.</summary>
        public int Geraet_Regelungsart { get; set; }
        public string Geraet_Devicename { get; set; }
        /// <summary>The controller's largest output voltage in V.</summary>
        public double Geraet_maxUCtrl { get; set; }
        /// <summary>The current controller's gain in V/A and reset time in ms.</summary>
        public double Geraet_VpIRegler { get; set; }
        public double Geraet_TnIRegler { get; set; }

        /// <summary>The switching frequency as the drive names it, e.g. "8kHz fest".</summary>
        public void Geraet_SetSchaltfrequenz(string frequenz) { schaltfrequenz = frequenz; }
        public string Gereaet_GetSchaltfrequenz() { return schaltfrequenz; }

        /// <summary>
        /// Controller periods (16 kHz) per PWM period: the measured current is averaged over them.
        /// An unnamed frequency counts as the drive's default of 8 kHz.
        /// </summary>
        public int Geraet_GetPwmFaktor()
        {
            var kHz = Regex.Match(schaltfrequenz, @"^(\d+)\s*kHz");
            return kHz.Success ? Math.Max(1, 16 / int.Parse(kHz.Groups[1].Value)) : 2;
        }

        /// <summary>The controller's gains act in V/A as the simulation takes them.</summary>
        public double Geraet_GetVpiAnpassung() { return 1.0; }

        /// <summary>The error voltage table is in V as the simulation takes it.</summary>
        public double Geraet_GetWRKFaktor() { return 1.0; }

        /// <summary>The device's rated current in A (its maximum current C00789), the reference of the error voltage table's currents.</summary>
        public void Geraet_Set_nenn_Geraetestrom(int strom) { nennGeraetestrom = strom; }
        public int Geraet_Get_nenn_Geraetestrom() { return nennGeraetestrom; }
        public int Geraet_Get_maxCurrent789() { return nennGeraetestrom; }

        /// <summary>The inverter error voltage table: 16 points of current (percent of the rated peak current) and voltage (V).</summary>
        public double Geraet_Get_WRK_I(int index) { return wrkI[index]; }
        public void Geraet_Set_WRK_I(int index, double wert) { wrkI[index] = wert; }
        public double Geraet_Get_WRK_U(int index) { return wrkU[index]; }
        public void Geraet_Set_WRK_U(int index, double wert) { wrkU[index] = wert; }
        #endregion

        #region Motor
        public double Motor_Staenderwiderstand { get; set; }
        public double Motor_Rotorwiderstand { get; set; }
        public double Motor_Streuinduktivitaet { get; set; }
        public double Motor_Hauptinduktivitaet { get; set; }
        public double Motor_Nennstrom { get; set; }
        public double Motor_Nennfrequenz { get; set; }
        public double Motor_Nennspannung { get; set; }
        public double Motor_CosPhi { get; set; }
        public double Motor_Nennfluss { get; set; }
        /// <summary>The current (A) at the end of the leakage inductance's saturation curve.</summary>
        public double Motor_ImaxLssSat { get; set; }

        /// <summary>The saturation curves: 17 factors on the leakage and the main inductance.</summary>
        public double Motor_GetLssKennlinie(int index) { return lssKennlinie[index]; }
        public void Motor_SetLssKennlinie(int index, double wert) { lssKennlinie[index] = wert; }
        public double Motor_GetLhKennlinie(int index) { return lhKennlinie[index]; }
        public void Motor_SetLhKennlinie(int index, double wert) { lhKennlinie[index] = wert; }
        #endregion

        #region Fitted plant
        public double Strecke_Staenderwiderstand { get; set; }
        public double Strecke_Streuinduktivitaet { get; set; }
        public double Strecke_Hauptinduktivitaet { get; set; }
        public double Strecke_Filterzeit_T1 { get; set; }
        public int Strecke_PWM_start { get; set; }
        public double Strecke_Lsat_faktor { get; set; }
        public double Strecke_Fitness { get; set; }
        /// <summary>The current (A) up to which the stator time constant takes the saturation factor.</summary>
        public double Strecke_StartSaettigung { get; set; }
        #endregion

        #region Simulated step of the fitted plant
        public void Nachbildung_set_Istverlauf_approx(int index, double wert) { nachbildung[0][index] = wert; }
        public double Nachbildung_get_Istverlauf_approx(int index) { return nachbildung[0][index]; }
        public void Nachbildung_set_Uout_ctrl_sim(int index, double wert) { nachbildung[1][index] = wert; }
        public double Nachbildung_get_Uout_ctrl_sim(int index) { return nachbildung[1][index]; }
        public void Nachbildung_set_i_anteil_sim(int index, double wert) { nachbildung[2][index] = wert; }
        public double Nachbildung_get_i_anteil_sim(int index) { return nachbildung[2][index]; }
        public void Nachbildung_set_p_anteil_sim(int index, double wert) { nachbildung[3][index] = wert; }
        public double Nachbildung_get_p_anteil_sim(int index) { return nachbildung[3][index]; }
        public void Nachbildung_set_U_WRK_sim(int index, double wert) { nachbildung[4][index] = wert; }
        public double Nachbildung_get_U_WRK_sim(int index) { return nachbildung[4][index]; }
        public void Nachbildung_set_daten_kanal_1(int index, double wert) { nachbildung[5][index] = wert; }
        public double Nachbildung_get_daten_kanal_1(int index) { return nachbildung[5][index]; }
        public void Nachbildung_set_daten_kanal_2(int index, double wert) { nachbildung[6][index] = wert; }
        public double Nachbildung_get_daten_kanal_2(int index) { return nachbildung[6][index]; }
        public void Nachbildung_set_daten_kanal_3(int index, double wert) { nachbildung[7][index] = wert; }
        public double Nachbildung_get_daten_kanal_3(int index) { return nachbildung[7][index]; }
        /// <summary>The step simulated with the optimised controller; nothing in the add-in simulates it, so it stays zero.</summary>
        public double Nachbildung_getSprung_optimiert(int index) { return nachbildung[8][index]; }
        #endregion
    }
}
