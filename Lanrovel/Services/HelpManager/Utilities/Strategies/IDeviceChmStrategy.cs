using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.HelpManager.Utilities.Strategies
{
    /// <summary>
    /// Finds, for one product line, the encoded types whose help files hold a parameter's or an
    /// error's help, and the error's topic.
    /// </summary>
    public interface IDeviceChmStrategy
    {
        bool IsProductLineForStrategy(string encodedType);

        bool IsModuleParameter(IDevice device, IParameter parameter);

        string GetEncodedTypeForDevice(IDevice device, IParameter parameter);

        string GetEncodedTypeForDevice(IDevice device, uint errorCode);

        string GetEncodedTypeForDeviceModule(IDevice device, IParameter parameter);

        string GetEncodedTypeForDeviceModule(IDevice device, uint errorCode);

        int GetModuleOffset(IDevice device, IParameter parameter);

        int? GetTopicIdFromErrorCode(IDevice device, uint errorCode);
    }
}
