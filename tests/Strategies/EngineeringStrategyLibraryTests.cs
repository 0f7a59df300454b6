/*
 * Checks that the engineering strategy library's DLL sits in the program folder, that registering
 * the libraries lets the strategy manager resolve IdDevNameC3SWVersionC4 from the simulated
 * drive's description, and that this strategy accepts the description and reads version 1.0.0.0.
 */
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.Device;
using IIdentification = Lanrovel.Strategies.Device.IIdentification;
using Lanrovel.Tests.Communication;
using Lanrovel.Tests.Parameters;
using Xunit;

namespace Lanrovel.Tests.Strategies
{
    [Collection("SystemManager")]
    public class EngineeringStrategyLibraryTests
    {
        [Fact]
        public void TheEngineeringLibraryIsLoadedFromItsFileAndIdentifiesTheSimulatedDrive()
        {
            Assert.Contains("Lanrovel.StrategyLibrary.Engineering.dll", Directory.GetFiles(ProgramDevice.Folder).Select(Path.GetFileName));
            LogbookStrategyTests.RegisterStrategyLibraries();
            var device = SimulatedDrive.Create();

            var description = SystemManager.GetService<IDescriptionManager>().GetDescription(device);
            var strategy = SystemManager.GetService<IDeviceStrategyManager>().GetStrategy<IIdentification>(description);

            Assert.IsType<IdDevNameC3SWVersionC4>(strategy);
            var channel = ProgramDevice.OpenChannel();
            // The connection is set only after resolution, which needed none; the compatibility
            // check and version read that follow use it.
            strategy.Connection = SystemManager.GetService<ICommunication>().CreateConnection(channel, "Device 1").ResultObject;
            Assert.True(strategy.IsCompatible(description));
            Assert.Equal(new System.Version(1, 0, 0, 0), strategy.ReadSoftwareVersion().ResultObject);
        }
    }
}
