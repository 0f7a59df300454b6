namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// The motor current at constant speed, over time and as its spectrum; BaseFrequency is the
    /// strongest line of the spectrum (Hz).
    /// </summary>
    public class AnalysisResultCurrent
    {
        public double[] TimeDomainTime { get; set; }
        public double[] TimeDomainAmplitude { get; set; }

        public double[] FreqDomainFrequency { get; set; }
        public double[] FreqDomainAmplitude { get; set; }

        public double BaseFrequency { get; set; }

        /// <summary>The recording's sample times in µs and the switching frequency.</summary>
        public double SampleTime1 { get; set; }
        public double SampleTime2 { get; set; }
        public string Fchop { get; set; }

        public AnalysisResultCurrent() { }

        /// <summary>A copy kept for a chart slot.</summary>
        public AnalysisResultCurrent(AnalysisResultCurrent other)
        {
            foreach (var property in typeof(AnalysisResultCurrent).GetProperties())
                property.SetValue(this, property.GetValue(other));
        }
    }
}
