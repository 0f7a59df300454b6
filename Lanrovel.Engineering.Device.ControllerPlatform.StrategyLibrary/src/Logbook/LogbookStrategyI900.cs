/*
 * Registers a separate strategy component that inherits all logbook reading, state mapping and
 * deletion from LogbookStrategyControllerPlatform without overriding anything.
 */
using Lanrovel.Model.Device;

namespace Lanrovel.Engineering.Device.ControllerPlatform.StrategyLibrary.Logbook
{
    using Properties;
    using Lanrovel.Engineering.Device.ControllerPlatform.Logbook;
    using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
    using Lanrovel.Model.ServiceDataUpload;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Strategies.ServiceDataUpload;
    using Lanrovel.Strategies.Device;

    [StrategyComponent]
    internal class LogbookStrategyI900 : LogbookStrategyControllerPlatform
    {
    }
}
