namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// The scope recordings of one identification, one store per stage: the device fills a pass's
    /// channels as it reads each recording back (pass n at index n-1) and converts them to physical
    /// units before the analysis reads them. Five PRBS passes, two of each other stage.
    /// </summary>
    public class ScopeDataStorage
    {
        public PrbsScopeData PrbsData { get; set; } = new PrbsScopeData { Passes = NewPasses<PrbsPassScopeData>(5) };

        public InertiaScopeData InertiaData { get; set; } = new InertiaScopeData { Passes = NewPasses<InertiaPassScopeData>(2) };

        public CurrentScopeData CurrentData { get; set; } = new CurrentScopeData { Passes = NewPasses<CurrentPassScopeData>(2) };

        public StepResponseScopeData StepResponseData { get; set; } = new StepResponseScopeData { Passes = NewPasses<StepResponsePassScopeData>(2) };

        public CurrentCtrlScopeData CurrentCtrlData { get; set; } = new CurrentCtrlScopeData { Passes = NewPasses<CurrentCtrlPassScopeData>(2) };

        private static T[] NewPasses<T>(int count) where T : new()
        {
            var passes = new T[count];
            for (int i = 0; i < count; i++)
                passes[i] = new T();
            return passes;
        }
    }

    /// <summary>The PRBS excitation's recordings: setpoint and actual value of torque, speed or position.</summary>
    public class PrbsScopeData
    {
        public PrbsPassScopeData[] Passes { get; set; }
    }

    public class PrbsPassScopeData
    {
        public double[] TorqueSetpoint { get; set; }
        public double[] TorqueActual { get; set; }
        public double[] MotorSpeedSetpoint { get; set; }
        public double[] MotorSpeedActual { get; set; }
        public double[] MotorPositionSetpoint { get; set; }
        public double[] MotorPositionActual { get; set; }
    }

    /// <summary>The inertia stage's recordings, with the scope's sample rate in µs.</summary>
    public class InertiaScopeData
    {
        public InertiaPassScopeData[] Passes { get; set; }

        public double SampleRate { get; set; }
    }

    public class InertiaPassScopeData
    {
        public double[] MotorSpeedActual { get; set; }
        public double[] MotorTorqueActual { get; set; }
        public double[] PositionerBusy { get; set; }
    }

    public class CurrentScopeData
    {
        public CurrentPassScopeData[] Passes { get; set; }
    }

    public class CurrentPassScopeData
    {
        public double[] MotorCurrentActual { get; set; }
    }

    public class StepResponseScopeData
    {
        public StepResponsePassScopeData[] Passes { get; set; }
    }

    public class StepResponsePassScopeData
    {
        public double[] MotorSpeedActual { get; set; }
        public double[] PositionerBusy { get; set; }
    }

    /// <summary>The current controller's step response: actual and set direct current and the direct voltage.</summary>
    public class CurrentCtrlScopeData
    {
        public CurrentCtrlPassScopeData[] Passes { get; set; }
    }

    public class CurrentCtrlPassScopeData
    {
        public double[] ActualDirectCurrent { get; set; }
        public double[] DirectVoltage { get; set; }
        public double[] DirectCurrentSet { get; set; }
    }
}
