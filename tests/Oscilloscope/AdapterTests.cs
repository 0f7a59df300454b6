/*
 * Checks that a tool built with the program's AdapterFactory for an "i500" device reads parameter
 * values that were written through the parameter manager, and that reading an address the device
 * does not have raises a CommunicationException.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Oscilloscope2.Adapters;
using Lanrovel.Oscilloscope2.Contracts.Exceptions;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Implementations;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.Parameters;
using Xunit;

namespace Lanrovel.Tests.Oscilloscope
{
    /// <summary>
    /// A tool created with the program's adapters (147) reads the device's parameters through the parameter manager.
    /// </summary>
    [Collection("SystemManager")]
    public class AdapterTests
    {
        [Fact]
        public void DeviceAdapterReadsTheDevicesParameterAndRefusesAnUnknownOne()
        {
            var device = SimulatedDrive.Create();
            var parameters = SystemManager.GetService<IParameterManager>();
            // Code 12 subindex 0 is given the value 1 through the parameter manager before the
            // tool exists.
            var mode = parameters.GetParameter(device, new CodeId(12, 0));
            parameters.Write(parameters.CreateParameterValue(mode, 1));

            var adapterFactory = new AdapterFactory();
            // The real AdapterFactory is passed here, so the device adapter created below talks to
            // the SimulatedDrive object.
            var tool = ToolLoader.CreateTool("i500", device, adapterFactory);
            var adapter = adapterFactory.CreateDeviceAdapter(tool, device);

            // The tool's own address for code 12/0 must reach the same parameter and read back 1.
            Assert.True(adapter.ReadParameterValue(tool.ModelFactory.CreateAddress<ICodeAddress>(12, 0)).IsEqualTo(1));
            // ThrowsAny also accepts types derived from CommunicationException; the test expects
            // code 15/0 to be unknown to this device.
            Assert.ThrowsAny<CommunicationException>(() => adapter.ReadParameterValue(tool.ModelFactory.CreateAddress<ICodeAddress>(15, 0)));
        }
    }
}
