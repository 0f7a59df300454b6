namespace Lanrovel.Services.HelpManager.Utilities
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Makes the help providers that name the help topics of program items.
    /// </summary>
    [Service]
    public interface IHelpProviderFactory
    {
        IHelpProvider GetDeviceHelpProvider(IDevice device);

        IHelpProvider GetParameterHelpProvider(IParameter parameter);

        IHelpProvider GetDeviceModuleHelpProvider(IDeviceModule deviceModule, int topicId);
    }
}
