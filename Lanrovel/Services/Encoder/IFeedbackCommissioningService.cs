/*
 * Works out feedback settings for a device and a motor. GetFeedbackConfigurationData returns the
 * FeedbackConfigurationData that GetFeedbackParameterization takes, so it has to be called first.
 * FilterEncoderDescriptions returns a collection of the same type it receives, and callers pick
 * the IEncoderDescription to pass on from it. The int parameterOffset matches the one in the motor
 * commissioning services.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Encoder
{
    /// <summary>
    /// Commissions the feedback (encoder) of a device through the device's encoder strategy.
    /// </summary>
    [Service]
    public interface IFeedbackCommissioningService
    {
        bool FeedbackSupported(IDevice device);

        FeedbackConfigurationData GetFeedbackConfigurationData(IDevice device, IMotorDescription motorDescription);

        ReadOnlyCollection<IEncoderDescription> FilterEncoderDescriptions(IDevice device, ReadOnlyCollection<IEncoderDescription> encoderDescriptions);

        IResult<double, IParameterValue> GetActualSpeedFilterTime(IDevice device, int parameterOffset, IEncoderDescription encoderDescription);

        IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> GetFeedbackParameterization(IDevice device, int parameterOffset, IMotorDescription motorDescription, IEncoderDescription encoderDescription, FeedbackConfigurationData feedbackConfigurationData);
    }
}
