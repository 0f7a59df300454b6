using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Encoder
{
    /// <summary>
    /// The function extension of a device family that tells whether its feedback is commissioned.
    /// </summary>
    public interface IFeedbackCommissioningExtension : IFunctionStrategy
    {
        bool FeedbackSupported(IDevice device);
    }
}
