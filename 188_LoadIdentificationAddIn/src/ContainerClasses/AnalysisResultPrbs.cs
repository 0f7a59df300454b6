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

        public AnalysisResultPrbs() { }

        /// <summary>A copy whose curves stay as they are when the original's arrays are replaced.</summary>
        public AnalysisResultPrbs(AnalysisResultPrbs other)
        {
            Frequency = (double[])other.Frequency?.Clone();
            Amplitude = (double[])other.Amplitude?.Clone();
            Phase = (double[])other.Phase?.Clone();
            ScopeDataValue = other.ScopeDataValue;
            ScopeDataTime = other.ScopeDataTime;
        }
    }
}
