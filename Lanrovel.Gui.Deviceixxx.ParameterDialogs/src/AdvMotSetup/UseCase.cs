/*
 * Lists six use cases as enum values; AssignMotor is first and so is the default value 0.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    internal enum UseCase
    {
        AssignMotor,
        EstimateMotorParameters,
        InitializeControllerSettings,
        InitializeSpeedControllerOnly,
        InitializeMonitoringSettings,
        NonEnergized,
    }
}
