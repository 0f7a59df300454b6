using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.HelpManager.Utilities;

namespace Lanrovel.Services.HelpManager
{
    /// <summary>
    /// Gives the help provider of a device, device module or parameter.
    /// </summary>
    [Service]
    public interface IHelpProviderFactory
    {
        IHelpProvider GetDeviceHelpProvider(IDevice device);

        IHelpProvider GetParameterHelpProvider(IParameter parameter);

        IHelpProvider GetDeviceModuleHelpProvider(IDeviceModule deviceModule, int topicId);
    }
}
