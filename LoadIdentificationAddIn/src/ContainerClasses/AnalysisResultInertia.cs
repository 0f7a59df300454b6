namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// The inertia stage's result: the total inertia in kg·m², the largest acceleration in 1/s², the
    /// friction torque (Nm) over speed (rpm) left once the inertia's share is taken off, and the
    /// forward and backward recordings (time in s, speed in rpm, torque in Nm).
    /// </summary>
    public class AnalysisResultInertia
    {
        public double InertiaTotal { get; set; }
        public double AccMax { get; set; }

        public double[] FrictionSpeed { get; set; }
        public double[] FrictionTorque { get; set; }

        public double[] TimeForward { get; set; }
        public double[] TimeBackward { get; set; }
        public double[] MotorSpeedActualForward { get; set; }
        public double[] MotorSpeedActualBackward { get; set; }
        public double[] MotorTorqueActualForward { get; set; }
        public double[] MotorTorqueActualBackward { get; set; }

        /// <summary>The speed controller's settings (Tn, Tv, Tfilt in ms), switching frequency and motor temperature (°C) of the run.</summary>
        public double Vp { get; set; }
        public double Tn { get; set; }
        public double Tv { get; set; }
        public double Tfilt { get; set; }
        public string Fchop { get; set; }
        public double Temperature { get; set; }

        public AnalysisResultInertia() { }

        /// <summary>A copy kept for a chart slot.</summary>
        public AnalysisResultInertia(AnalysisResultInertia other)
        {
            foreach (var property in typeof(AnalysisResultInertia).GetProperties())
                property.SetValue(this, property.GetValue(other));
        }
    }
}
