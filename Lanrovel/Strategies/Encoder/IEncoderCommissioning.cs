/*
 * Declares the per-device-family strategy for feedback commissioning. It gives feedback
 * configuration data for a device and motor, and narrows a list of encoder descriptions to those
 * the device takes. It also computes the actual-speed filter time and the full set of feedback
 * parameter values for a motor and encoder.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Strategies.Encoder
{
    /// <summary>
    /// The feedback commissioning of a device family: the encoders it takes and their parameters.
    /// </summary>
    [Strategy]
    public interface IEncoderCommissioning
    {
        FeedbackConfigurationData GetFeedbackConfigurationData(IDevice device, IMotorDescription motorDescription);

        ReadOnlyCollection<IEncoderDescription> FilterEncoderDescriptions(IDevice device, ReadOnlyCollection<IEncoderDescription> encoderDescriptions);

        IResult<double, IParameterValue> GetActualSpeedFilterTime(IDevice device, int parameterOffset, IEncoderDescription encoderDescription);

        /// <summary>
        /// Results come back keyed by parameter id, each with its own object value and parameter
        /// value.
        /// </summary>
        IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> GetFeedbackParameterization(IDevice device, int parameterOffset, IMotorDescription motorDescription, IEncoderDescription encoderDescription, FeedbackConfigurationData feedbackConfigurationData);
    }
}
