namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// The frequency response measured by a PRBS excitation (frequency in Hz, amplitude in dB,
    /// phase in degrees), with the recorded passes it was taken from and their time stamps in s.
    /// </summary>
    public class AnalysisResultPrbs
    {
        public double[] Frequency { get; set; }
        public double[] Amplitude { get; set; }
        public double[] Phase { get; set; }

        public PrbsScopeData ScopeDataValue { get; set; }
        public PrbsScopeData ScopeDataTime { get; set; }

        /// <summary>The drive's state the response was measured in, as the result files store it: sample time in µs, kind of analysis and of excitation, rated speed (rpm) and torque (Nm), excitation amplitude and offset (%), switching frequency, speed, current and position controller settings (Vp, Tn/Tv/Tfilt in ms).</summary>
        public double SampleTime { get; set; }
        public int KindOfPlant { get; set; }
        public int KindOfExcitation { get; set; }
        public double N_rated { get; set; }
        public double M_rated { get; set; }
        public double M_excitation { get; set; }
        public double M_offset { get; set; }
        public string Fchop { get; set; }
        public double Vp_Drz { get; set; }
        public double Tn_Drz { get; set; }
        public double Tv_Drz { get; set; }
        public double Tfilt { get; set; }
        public double Vp_Cur { get; set; }
        public double Tn_Cur { get; set; }
        public double Vp_Pos { get; set; }

        public AnalysisResultPrbs() { }

        /// <summary>A copy whose curves stay as they are when the original's arrays are replaced.</summary>
        public AnalysisResultPrbs(AnalysisResultPrbs other)
        {
            Frequency = (double[])other.Frequency?.Clone();
            Amplitude = (double[])other.Amplitude?.Clone();
            Phase = (double[])other.Phase?.Clone();
            ScopeDataValue = other.ScopeDataValue;
            ScopeDataTime = other.ScopeDataTime;
            SampleTime = other.SampleTime;
            KindOfPlant = other.KindOfPlant;
            KindOfExcitation = other.KindOfExcitation;
            N_rated = other.N_rated;
            M_rated = other.M_rated;
            M_excitation = other.M_excitation;
            M_offset = other.M_offset;
            Fchop = other.Fchop;
            Vp_Drz = other.Vp_Drz;
            Tn_Drz = other.Tn_Drz;
            Tv_Drz = other.Tv_Drz;
            Tfilt = other.Tfilt;
            Vp_Cur = other.Vp_Cur;
            Tn_Cur = other.Tn_Cur;
            Vp_Pos = other.Vp_Pos;
        }
    }
}
