using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// Identifies the application running on an online device.
    /// </summary>
    [Strategy]
    public interface IApplicationIdentification : IDeviceStrategy
    {
        IConnection Connection { get; set; }

        bool IsCompatible(IApplicationDescription applicationDescription);

        IApplicationDescription UploadDescriptionAsDefault();

        IApplicationDescription UploadDescriptionAsFallback();
    }
}
