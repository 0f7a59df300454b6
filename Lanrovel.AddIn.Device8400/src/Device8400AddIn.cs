using System;
using Lanrovel.AddIn.Device8400.FunctionExtensions;
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;

namespace Lanrovel.AddIn.Device8400
{
    /// <summary>
    /// The 8400 add-in (written for the build: the part holds its function extensions only): it has no
    /// tabs and registers the factory of the 8400 function extensions for devices whose encoded type
    /// starts with "E84".
    /// </summary>
    public class Device8400AddIn : IAddIn
    {
        public void StartUpAddIn()
        {
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new FunctionStrategyFactory(Is8400));
        }

        public void ShutDownAddIn()
        {
        }

        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            return null;
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            return null;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
        }

        private static bool Is8400(object context)
        {
            var encodedType = context is IDevice device ? SystemManager.GetService<IDescriptionManager>().GetDescription(device)?.Identity?.EncodedType : null;
            return encodedType != null && encodedType.StartsWith("E84", StringComparison.OrdinalIgnoreCase);
        }
    }
}
