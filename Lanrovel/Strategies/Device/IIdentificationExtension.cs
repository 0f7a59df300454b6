using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Communication;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// The strategy that adjusts an identified device's description and module descriptions before
    /// the device is created from them.
    /// </summary>
    [Strategy]
    public interface IIdentificationExtension
    {
        IDeviceDescription GetDeviceDescription(IIdentificationResult identificationResult);

        ReadOnlyCollection<IDeviceModuleIdentificationResult> GetDeviceModuleDescriptions(IIdentificationResult identificationResult);
    }
}
