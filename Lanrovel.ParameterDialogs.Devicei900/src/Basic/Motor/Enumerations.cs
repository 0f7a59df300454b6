namespace Lanrovel.ParameterDialogs.Devicei900.Basic.Motor
{
    /// <summary> use-case that can be performed. </summary>
    internal enum UseCase
    {
        /// <summary> Use-case that assigns the motor's code. </summary>
        AssignMotor,

        /// <summary> Use-case that estimates the motor. </summary>
        EstimateMotorParameters,

        /// <summary> Use-case that initialized the controller settings. </summary>
        InitializeControllerSettings,

        /// <summary> Use-case that initialized the speed controller only. </summary>
        InitializeSpeedControllerOnly,

        /// <summary> Use-case that initialized the monitoring settings. </summary>
        InitializeMonitoringSettings,

        /// <summary> Use-case that calibrates the motor without energizing it (the ixxx advanced motor setup). </summary>
        NonEnergized,
    }

    /// <summary> result of the whole Use-case. </summary>
    internal enum UseCaseResult
    {
        /// <summary> Undefined whole Use-case result. </summary>
        Undefined,

        /// <summary> Successful execution. </summary>
        Success,

        /// <summary> Successful execution with notifications. </summary>
        SuccessWithMessages,

        /// <summary> Error during execution. </summary>
        WithErrors,

        /// <summary> User aborted execution of the tasks. </summary>
        Aborted,
    }

    /// <summary>
    /// Possible results for result
    /// </summary>
    internal enum WizardReportResult
    {
        /// <summary>
        /// Undefined value.
        /// </summary>
        Undefined,

        /// <summary>
        /// Use-case finished successfully - valuable for both, passive and direct Use-case.
        /// </summary>
        Finished,

        /// <summary>
        /// Use-case was aborted because of error(s) - valuable only for direct Use-case,
        /// in the Passive Use-case there is no context ready to be executed after an
        /// error in a previos Use-case
        /// </summary>
        AbortedAfterErrors,

        /// <summary>
        /// Use-case was aborted because user selected option to abort it - valuable
        /// for both, passive and direct Use-case.
        /// </summary>
        AbortedByUserRequest
    }
}
