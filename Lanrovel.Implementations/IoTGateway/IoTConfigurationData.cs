namespace Lanrovel.Implementations.IoTGateway
{
    using Lanrovel.Engineering;
    using Lanrovel.IoTGateway.Contracts;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ProjectManager;
    using Lanrovel.Services.ProjectManager;

    /// <summary>
    /// The IoT-gateway configuration of a device, kept by the project manager as the device's data
    /// element: every page of the device edits the same one.
    /// </summary>
    public class IoTConfigurationData : IDataElement
    {
        public IIoTConfiguration IoTConfiguration { get; } = new IoTConfiguration();

        public static IoTConfigurationData GetInstance(IDevice device)
        {
            return SystemManager.GetService<IProjectManager>().GetDataElement<IoTConfigurationData>(device);
        }

        public void Initialize(IProjectElement projectElement)
        {
        }
    }
}
