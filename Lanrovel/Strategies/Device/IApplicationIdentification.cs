using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// The device strategy that identifies the application in its device; a device that has one supports applications.
    /// </summary>
    [Strategy]
    public interface IApplicationIdentification
    {
        IConnection Connection { get; set; }

        bool IsCompatible(IApplicationDescription applicationDescription);

        IApplicationDescription UploadDescriptionAsDefault();

        IApplicationDescription UploadDescriptionAsFallback();
    }
}
