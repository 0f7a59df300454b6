using System;

namespace LoadIdentificationAddIn
{
    /// <summary>
    /// Stores the type of profile to use
    /// </summary>
    public enum ProfileTypes { None = 0, SpeedAsTriangle = 1, SpeedAsTrapezoid = 2, SpeedAsStep = 3 };

    /// <summary>
    /// Stores the state of the scope (waiting for trigger, trigger recognised)
    /// </summary>
    public enum ScopeStates { WaitingForTrigger = 0x2, TriggerRecognized = 0x6 };

    /// <summary>
    /// Stages which will run from all to none
    /// </summary>
    [Flags]
    public enum Stages { None = 0, CurrentController = 0x1, Prbs = 0x2, Inertia = 0x4, CurrentAnalysis = 0x8, Step = 0x10, ProcessResults = 0x20, Step2 = 0x40, Prbs_Current = 0x80, Prbs_Speed = 0x100, Prbs_Position = 0x200, Step_neu = 0x400, Prbs_Mfe_DCBrake = 0x10000000, Prbs_Mfe_LowFreq = 0x20000000, Prbs_Mfe_Do = 0x40000000, Prbs_Mfe_Ra = unchecked((int) 0x80000000) };
}
