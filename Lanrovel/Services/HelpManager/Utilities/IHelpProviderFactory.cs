/*
 * Hands out help providers for devices, device modules and parameters, with overloads that narrow
 * device help to a topic id or an error code. Application parameter providers live in a collection
 * that Register and UnRegister change and RegisteredHelpApplicationParameterProvider exposes.
 */
using System.Collections.ObjectModel;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.HelpManager.Utilities
{
    /// <summary>
    /// Gives the help provider of a device, device module or parameter.
    /// </summary>
    [Service]
    public interface IHelpProviderFactory
    {
        Collection<IHelpApplicationParameterProvider> RegisteredHelpApplicationParameterProvider { get; }

        void Register(IHelpApplicationParameterProvider helpApplicationParameterProvider);

        void UnRegister(IHelpApplicationParameterProvider helpApplicationParameterProvider);

        IHelpProvider GetDeviceHelpProvider(IDevice device);

        IHelpProvider GetDeviceHelpProvider(IDevice device, int topicId);

        /// <summary>
        /// Only the argument type separates this overload from the topicId one: a literal such as 5
        /// picks the int topicId overload, while 5u picks this uint one.
        /// </summary>
        IHelpProvider GetDeviceHelpProvider(IDevice device, uint errorcode);

        IHelpProvider GetParameterHelpProvider(IParameter parameter);

        IHelpProvider GetDeviceModuleHelpProvider(IDeviceModule deviceModule);

        IHelpProvider GetDeviceModuleHelpProvider(IDeviceModule deviceModule, int topicId);
    }
}
