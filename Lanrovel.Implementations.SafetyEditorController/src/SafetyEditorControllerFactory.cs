#region --- using directives ---

using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Safety;

#endregion

namespace Lanrovel.Implementations.SafetyEditorController
{
    /// <summary>
    /// Creates the safety editor controller of a device for the safety manager.
    /// </summary>
    [Component]
    public class SafetyEditorControllerFactory : ISafetyEditorControllerFactory
    {
        /// <inheritdoc />
        public ISafetyEditorController CreateSafetyEditorController(IDevice device)
        {
            return new SafetyEditorController(device);
        }
    }
}
