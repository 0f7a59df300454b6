/*
 * Defines, per device family, four commissioning steps that each come as a pair: a
 * GetInputParameters method returns the input parameters keyed by ParameterId, and a calculation
 * method takes the values entered for them plus the motor description and returns one result per
 * parameter id. Every method takes the device and a parameterOffset, and a separate query checks
 * the motor's control mode against the device.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Strategies.Motor
{
    /// <summary>
    /// The motor commissioning of a device family: the input parameters of each step and the
    /// calculation of the parameter values.
    /// </summary>
    [Strategy]
    public interface IMotorCommissioning
    {
        IResult<IDictionary<ParameterId, IParameter>> GetInputParametersCommonMotorParameterization(IDevice device, int parameterOffset);

        /// <summary>
        /// inputParameterValueList carries the values for the parameters that the matching
        /// GetInputParameters method reports, and the result holds one entry per computed
        /// parameter.
        /// </summary>
        IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> GetCommonMotorParameterization(IDevice device, int parameterOffset, IMotorDescription motorDescription, IList<IParameterValue> inputParameterValueList);

        IResult<IDictionary<ParameterId, IParameter>> GetInputParametersControllerSettingsInitialization(IDevice device, int parameterOffset, InitializationFlags initializationFlags);

        /// <summary>
        /// Controller initialization is the only step that also takes InitializationFlags, in both
        /// its input query and its calculation.
        /// </summary>
        IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> InitializeControllerSettings(IDevice device, int parameterOffset, InitializationFlags initializationFlags, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription);

        IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMotorParameterEstimation(IDevice device, int parameterOffset);

        IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> EstimateMotorParameters(IDevice device, int parameterOffset, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription);

        IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMonitoringSettingsInitialization(IDevice device, int parameterOffset);

        IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> InitializeMonitoringSettings(IDevice device, int parameterOffset, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription);

        /// <summary>Tells whether the device supports the control mode the motor needs.</summary>
        IResult<bool> DeviceSupportsDesignatedControlMode(IDevice device, IMotorDescription motorDescription);
    }
}
