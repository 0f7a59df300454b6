using System;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// What the controller settings initialization of a motor sets.
    /// </summary>
    [Flags]
    public enum InitializationFlags
    {
        None = 0,

        /// <summary>
        /// Only the parameters that have no value yet are initialized.
        /// </summary>
        OnlyInitializeMissingParameters = 1,

        // The steps the ixxx advanced motor setup asks a motor commissioning strategy for; tuning a controller and
        // the static boost are the strategies' controller steps and fixed boost under the setup's names.
        DoNotInitializeControllerSettings = 1 << 20,
        TuneSpeedController = SpeedController,
        TuneCurrentController = CurrentController,
        CalculateOptimalRunControl = 1 << 23,
        VoltageDrop = 1 << 24,
        SearchDirection = 1 << 25,
        DecouplingSystem = 1 << 26,
        ComponentsForFlowControl = 1 << 27,
        ParametersForFlowControl = 1 << 28,
        WriteFlowControlRegister = 1 << 29,
        VoltageBoostForStaticBoost = 1 << 30,
        /// <summary>The i900 encoder wizard: the controller settings calculated from the chosen encoder.</summary>
        AutoCalc = 2,

        /// <summary>The i900 resolver wizard: the settings set again after the feedback changed.</summary>
        SetAfterChangeEncoderFeedback = 4,

        // What the i900 motor page asks its motor commissioning strategy to initialize.
        CurrentController = 1 << 3,
        SpeedController = 1 << 4,
        PolePositionIdentificationSystem = 1 << 5,
        PolePositionIdentificationVoltage = 1 << 6,
        PolePositionIdentificationCurrent = 1 << 7,
        PolePositionIdentificationEncoderAvailable = 1 << 8,
        FieldOrientedControl = 1 << 9,
        FixedFrequencyFilter = 1 << 10,
        RelativeSpeedControllerProportionalGain = 1 << 11,
        TorqueConstant = 1 << 12,

        // The steps of 160's motor commissioning strategies (i500, i700, i900) besides the current and speed
        // controllers; each strategy hands the flags on to its calculation library as its controller selection.
        FieldController = 1 << 13,
        FieldWeakController = 1 << 14,
        FlyRestartController = 1 << 15,
        IMaxController = 1 << 16,
        ImaxController = IMaxController,
        IminController = 1 << 17,
        SlvcController = 1 << 18,
        FixBoost = VoltageBoostForStaticBoost,
        ProtectionSettings = 1 << 21,
        VfcSettings = 1 << 22,

        /// <summary>The motor's main inductance is not an input of the current controller (the i500's name).</summary>
        SkipLmUpdate = 1 << 19,

        /// <summary>The i700's name of <see cref="SkipLmUpdate"/>: the inductance was identified at standstill.</summary>
        Standstill = SkipLmUpdate,

        /// <summary>The i900's name of <see cref="SkipLmUpdate"/>: the motor identification ran.</summary>
        IdentificationPerformed = SkipLmUpdate,
    }
}
