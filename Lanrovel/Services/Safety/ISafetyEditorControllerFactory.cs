using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Safety
{
    /// <summary>
    /// Creates the controller that starts the safety editor for a device.
    /// </summary>
    [Service]
    public interface ISafetyEditorControllerFactory
    {
        ISafetyEditorController CreateSafetyEditorController(IDevice device);
    }
}
