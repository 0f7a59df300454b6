/*
 * Runs four calculation steps for a motor: common motor parameterization, controller settings
 * initialization, motor parameter estimation and monitoring settings initialization. Each step has
 * a GetInputParameters member, which returns the parameters it needs keyed by ParameterId. It also
 * has a calculating member, which takes the caller's values for those parameters as an IList of
 * IParameterValue and returns a result per ParameterId. parameterOffset is passed through every
 * call.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Services.Motor
{
    /// <summary>
    /// Commissions a motor by calculation: the device's strategy gives the input parameters of each
    /// step and calculates the parameter values from them and the motor description.
    /// </summary>
    [Service]
    public interface IMotorCommissioningWithCalculationService
    {
        IResult<IDictionary<ParameterId, IParameter>> GetInputParametersCommonMotorParameterization(IDevice device, int parameterOffset);

        /// <summary>
        /// Here the motor description comes before the input value list, while the other three
        /// calculating members take it last, so positional calls are not interchangeable.
        /// </summary>
        IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> GetCommonMotorParameterization(IDevice device, int parameterOffset, IMotorDescription motorDescription, IList<IParameterValue> inputParameterValueList);

        /// <summary>
        /// Takes the same InitializationFlags type as InitializeControllerSettings.
        /// </summary>
        IResult<IDictionary<ParameterId, IParameter>> GetInputParametersControllerSettingsInitialization(IDevice device, int parameterOffset, InitializationFlags initializationFlags);

        IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> InitializeControllerSettings(IDevice device, int parameterOffset, InitializationFlags initializationFlags, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription);

        IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMotorParameterEstimation(IDevice device, int parameterOffset);

        IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> EstimateMotorParameters(IDevice device, int parameterOffset, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription);

        IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMonitoringSettingsInitialization(IDevice device, int parameterOffset);

        IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> InitializeMonitoringSettings(IDevice device, int parameterOffset, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription);
    }
}
