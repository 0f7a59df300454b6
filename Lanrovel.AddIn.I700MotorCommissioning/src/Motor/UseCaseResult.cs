namespace Lanrovel.AddIn.I700MotorCommissioning.Motor
{
    /// <summary>
    /// Defines all use cases that the MotorAssistant will provide.
    /// </summary>
    internal enum UseCase
    {
        /// <summary>
        /// Assigns the motor to the device.
        /// </summary>
        AssignMotor,

        /// <summary>
        /// Estimates the motor parameters.
        /// </summary>
        EstimateMotorParameters,

        /// <summary>
        /// Initializes the controller settings.
        /// </summary>
        InitializeControllerSettings,

        /// <summary>
        /// Initializes the speed controller settings only.
        /// </summary>
        InitializeSpeedControllerOnly,

        /// <summary>
        /// Initializes the monitoring settings.
        /// </summary>
        InitializeMonitoringSettings
    }

    /// <summary>
    /// Defines all result states of a use case.
    /// </summary>
    internal enum UseCaseResult
    {
        /// <summary>
        /// No information found to decide whether or not the operation has been succeeded.
        /// </summary>
        Undefined,

        /// <summary>
        /// Process finished without reporting.
        /// </summary>
        Success,

        /// <summary>
        /// Operation succeeded with information or warning messages.
        /// </summary>
        SuccessWithMessages,

        /// <summary>
        /// Operation reported one or more errors.
        /// </summary>
        WithErrors,

        /// <summary>
        /// Process was aborted by user request.
        /// </summary>
        Aborted
    }
}
