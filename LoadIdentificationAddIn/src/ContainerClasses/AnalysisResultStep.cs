namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// One speed step response (time in s, speed in rpm), its overshoot in percent, rise and
    /// settling time in s, and the speed controller's settings it was taken with.
    /// </summary>
    public class AnalysisResultStep
    {
        public double[] Time { get; set; }
        public double[] MotorSpeedActual { get; set; }

        public double PercentageOvershoot { get; set; }
        public double RiseTime { get; set; }
        public double SettlingTime { get; set; }
        /// <summary>True when the speed is still outside the tolerance band at the end of the recording.</summary>
        public bool NeverSettled { get; set; }

        public double Vp { get; set; }
        public double Tn { get; set; }
        public double Tv { get; set; }
        public double Tfilt { get; set; }
        public string Fchop { get; set; }

        public AnalysisResultStep() { }

        /// <summary>A copy kept for a chart slot.</summary>
        public AnalysisResultStep(AnalysisResultStep other)
        {
            foreach (var property in typeof(AnalysisResultStep).GetProperties())
                property.SetValue(this, property.GetValue(other));
        }
    }
}
