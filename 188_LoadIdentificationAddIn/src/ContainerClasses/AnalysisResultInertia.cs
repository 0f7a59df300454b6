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
    }
}
