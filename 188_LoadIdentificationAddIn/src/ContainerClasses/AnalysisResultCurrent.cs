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
    }
}
